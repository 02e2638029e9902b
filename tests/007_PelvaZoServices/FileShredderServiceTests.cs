using System.IO;
using PelvaZo.Services;
using PelvaZo.Services.Enums.FileShredder;
using Xunit;

namespace PelvaZo.Tests.Services
{
    // The shredder service shreds each file through MbCutService.ShredFile; its dialog path carries a
    // Windows Forms type that does not load on Linux, so the shredding step is tested on its own.
    public class FileShredderServiceTests
    {
        [Fact]
        public void A_shredded_file_is_gone_and_a_failure_reports_its_error()
        {
            var file = Path.GetTempFileName();
            File.WriteAllText(file, "secret");
            var mbCut = new MbCutService();

            Assert.False(mbCut.ShredFile(file, ShreddingMode.Unused, out var unusedError));
            Assert.NotEqual(0, unusedError);
            Assert.True(File.Exists(file));

            Assert.True(mbCut.ShredFile(file, ShreddingMode.Thorough, out var error));
            Assert.Equal(0, error);
            Assert.False(File.Exists(file));

            Assert.False(mbCut.ShredFile(file, ShreddingMode.Thorough, out var missingError));
            Assert.NotEqual(0, missingError);
        }
    }
}
