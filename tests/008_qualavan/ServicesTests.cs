using System;
using System.Globalization;
using System.IO;
using System.Threading;
using qualavan.Services;
using Uninstaller.Converters;
using Xunit;

namespace PelvaZo.Tests.Qualavan
{
    [Collection("qualavan")]
    public class LicenseServiceTests : IDisposable
    {
        private readonly string _path = Path.Combine(Path.GetTempPath(), $"licenseConfig-{Guid.NewGuid():N}.json");
        private readonly LicenseService _license = LicenseService.Current;

        public LicenseServiceTests()
        {
            _license.LicenseState = LicenseState.Uninitialized;
            _license.AutoRenewal = false;
            _license.ExpirationDate = DateTime.MinValue;
        }

        public void Dispose() => File.Delete(_path);

        /// <summary>
        /// The file's first line is not JSON; the modules are JSON held in strings.
        /// </summary>
        private void WriteConfig(string premiumModule)
        {
            var premium = System.Text.Json.JsonSerializer.Serialize(premiumModule);
            File.WriteAllText(_path, "signature\n{ \"productCode\": \"P1\", \"premiumModule\": " + premium + ", \"privacyModule\": \"{\\\"licenseState\\\":\\\"free\\\"}\" }");
        }

        [Fact]
        public void Free_has_no_expiry()
        {
            WriteConfig("{\"licenseState\":\"free\"}");
            _license.Initialize(_path);
            Assert.Equal(LicenseState.Free, _license.LicenseState);
            Assert.Equal("P1", _license.ProductCode);
            Assert.Equal(14, _license.GetDaysRemainingInTrial(DateTime.UtcNow));
        }

        [Fact]
        public void Trial_counts_days_left_up_to_fourteen()
        {
            var now = new DateTime(2026, 3, 1, 12, 0, 0, DateTimeKind.Utc);
            WriteConfig("{\"licenseState\":\"Trial\",\"trialEndDate\":\"2026-03-03T15:00:00Z\"}");
            _license.Initialize(_path);

            Assert.Equal(LicenseState.Trial, _license.LicenseState);
            Assert.Equal(3, _license.GetDaysRemainingInTrial(now));
            Assert.Equal(14, _license.GetDaysRemainingInTrial(now.AddDays(-30)));
            Assert.Equal(0, _license.GetDaysRemainingInTrial(now.AddDays(5)));
        }

        [Theory]
        [InlineData("yes", true)]
        [InlineData("failed", true)]
        [InlineData("no", false)]
        public void Paid_reads_auto_renewal(string autoRenew, bool expected)
        {
            WriteConfig("{\"licenseState\":\"licensed\",\"entitlementEndDate\":\"2027-01-01T00:00:00Z\",\"entitlementAutoRenew\":\"" + autoRenew + "\"}");
            _license.Initialize(_path);
            Assert.Equal(LicenseState.Paid, _license.LicenseState);
            Assert.Equal(expected, _license.AutoRenewal);
        }

        [Fact]
        public void Unreadable_trial_date_falls_back_to_free()
        {
            WriteConfig("{\"licenseState\":\"trial\",\"trialEndDate\":\"soon\"}");
            _license.Initialize(_path);
            Assert.Equal(LicenseState.Free, _license.LicenseState);
        }

        [Fact]
        public void Missing_or_broken_file_keeps_the_state()
        {
            _license.Initialize(_path);
            Assert.Equal(LicenseState.Uninitialized, _license.LicenseState);

            File.WriteAllText(_path, "signature\n{ \"productCode\": ");
            _license.Initialize(_path);
            Assert.Equal(LicenseState.Uninitialized, _license.LicenseState);
        }
    }

    [Collection("qualavan")]
    public class TranslationServiceTests
    {
        [Fact]
        public void Language_change_sets_culture_and_falls_back_to_english()
        {
            var culture = Thread.CurrentThread.CurrentCulture;
            var refreshed = 0;
            Translator.Instance.PropertyChanged += (_, e) => refreshed += e.PropertyName == "Item[]" ? 1 : 0;
            try
            {
                TranslationService.LanguageCode = "DE";
                Assert.Equal("de-DE", TranslationService.LanguageCode);
                Assert.Equal("de-DE", Thread.CurrentThread.CurrentCulture.Name);
                Assert.Equal("Back", Translator.Instance["Back"]);
                Assert.Equal(1, refreshed);

                TranslationService.LanguageCode = "xx";
                Assert.Equal("de-DE", TranslationService.LanguageCode);
                Assert.Equal("STRING-NOT-ADDED", TranslationService.GetValue("NoSuchKey"));
            }
            finally
            {
                TranslationService.LanguageCode = "en-US";
                Thread.CurrentThread.CurrentCulture = culture;
            }
        }
    }
}
