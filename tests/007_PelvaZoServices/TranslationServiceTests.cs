using PelvaZo.Services;
using Xunit;

namespace PelvaZo.Tests.Services
{
    [Collection("TranslationService")]
    public class TranslationServiceTests
    {
        [Fact]
        public void English_strings_are_looked_up_by_key_and_unknown_keys_are_marked()
        {
            TranslationService.LanguageCode = "en-US";

            Assert.Equal("en-US", TranslationService.LanguageCode);
            Assert.Equal("Close", TranslationService.GetValue("Close"));
            Assert.Equal("File Shredder", TranslationService.GetValue("FileShredder"));
            Assert.Equal("STRING-NOT-ADDED", TranslationService.GetValue("NoSuchKeyAnywhere"));
        }

        [Fact]
        public void A_language_without_a_translation_leaves_the_language_unchanged()
        {
            TranslationService.LanguageCode = "en-US";
            TranslationService.LanguageCode = "xx-YY";

            Assert.Equal("en-US", TranslationService.LanguageCode);
            Assert.Contains("en-US", TranslationService.SupportedLanguages);
        }
    }
}
