/*
 * Checks how MwacNotificationGroupingService, built with MwacNotificationWhitelistService, treats
 * process paths. An executable under the user's local Programs folder is whitelisted and grouped
 * by its file name. An executable in the temp folder, or a non-executable file beside an installed
 * app, is not whitelisted. The same grouped app gets Level1 for its first detection domain and
 * Level2 for a second, different domain.
 */
using System;
using System.IO;
using PelvaZo.Services.Enums;
using PelvaZo.Services.Services;
using Xunit;

namespace PelvaZo.Tests.Services
{
    public class MwacNotificationWhitelistServiceTests
    {
        [Fact]
        public void Installed_apps_are_grouped_by_file_name_and_other_processes_are_not_whitelisted()
        {
            var grouping = new MwacNotificationGroupingService(new DateTimeService(), new MwacNotificationWhitelistService());
            var installed = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "Programs", "Chat", "Chat.exe");

            Assert.True(grouping.IsWhitelisted(installed));
            Assert.Equal("Chat.exe", grouping.GetProcessFileName(installed));
            // The file name is taken whether or not the path is whitelisted.
            Assert.Equal("tool.exe", grouping.GetProcessFileName(@"C:\Users\me\Downloads\tool.exe"));
            Assert.False(grouping.IsWhitelisted(Path.Combine(Path.GetTempPath(), "tool.exe")));
            Assert.False(grouping.IsWhitelisted(Path.Combine(Path.GetDirectoryName(installed)!, "readme.txt")));
            // A null path yields an empty name rather than an exception.
            Assert.Equal(string.Empty, grouping.GetProcessFileName(null!));

            var app = grouping.GetProcessFileName(installed);
            Assert.Equal(MwacNotificationLevel.Level1, grouping.GetNotificationLevelForDetection(app, "a.example"));
            Assert.Equal(MwacNotificationLevel.Level2, grouping.GetNotificationLevelForDetection(app, "b.example"));
        }
    }
}
