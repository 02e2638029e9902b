using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using Microsoft.Extensions.Logging.Abstractions;
using PelvaZo.Services;
using PelvaZo.Services.Dto;
using PelvaZo.Services.Enums.FileShredder;
using PelvaZo.Services.Interfaces;
using Xunit;

namespace PelvaZo.Tests.Services
{
    public class FileShredderServiceTests : IDisposable
    {
        private readonly string _dir = Directory.CreateTempSubdirectory("shred").FullName;
        private readonly PickedPath _dialog = new();

        public void Dispose()
        {
            if (Directory.Exists(_dir))
                Directory.Delete(_dir, true);
        }

        [Fact]
        public void Added_file_and_folder_are_shredded_and_gone()
        {
            var file = Path.Combine(_dir, "secret.txt");
            File.WriteAllText(file, "secret");
            var folder = Directory.CreateDirectory(Path.Combine(_dir, "folder", "sub")).Parent!.FullName;
            File.WriteAllText(Path.Combine(folder, "a.bin"), "aaaa");
            File.WriteAllText(Path.Combine(folder, "sub", "b.bin"), "bb");
            var service = new FileShredderService(new MbCutService(), _dialog, NullLoggerFactory.Instance);

            Add(service, ItemType.File, file);
            Add(service, ItemType.Folder, folder);
            Assert.Equal(12, service.ShredDetails.TotalSizeBytes);
            Assert.Equal(3, service.ShredDetails.TotalFileCount);

            var finished = Finished(service);
            service.Start(ShreddingMode.Basic);

            Assert.Equal(ShredderStatus.Complete, finished.Result);
            Assert.False(File.Exists(file));
            Assert.False(Directory.Exists(folder));
            Assert.Equal(3, service.ShredDetails.ShreddedFileCount);
            Assert.All(service.Items, item => Assert.Equal(ItemStatus.ShredCompleted, item.Status));

            service.Done();
            Assert.Equal(ShredderStatus.Idle, service.ShredderStatus);
            Assert.Empty(service.Items);
        }

        [Fact]
        public void Refused_path_fails_and_cancelled_dialog_adds_nothing()
        {
            var service = new FileShredderService(new MbCutService(), _dialog, NullLoggerFactory.Instance);

            _dialog.Result = new FileDialogResult { DialogResult = DialogResult.Abort };
            Assert.False(service.TryAddItem(ItemType.Folder));
            _dialog.Result = new FileDialogResult { DialogResult = DialogResult.Cancel };
            Assert.True(service.TryAddItem(ItemType.File));
            Assert.Empty(service.Items);
        }

        [Fact]
        public void A_file_that_cannot_be_shredded_ends_the_run_in_error_and_stays()
        {
            var file = Path.Combine(_dir, "gone.txt");
            File.WriteAllText(file, "x");
            var service = new FileShredderService(new MbCutService(), _dialog, NullLoggerFactory.Instance);
            Add(service, ItemType.File, file);

            var finished = Finished(service);
            service.Start(ShreddingMode.Unused);

            Assert.Equal(ShredderStatus.Error, finished.Result);
            Assert.True(File.Exists(file));
            var item = Assert.Single(service.Items);
            Assert.Equal(ItemStatus.ShredError, item.Status);
            Assert.NotEmpty(item.ErrorCodes);
        }

        private void Add(FileShredderService service, ItemType type, string path)
        {
            _dialog.Result = new FileDialogResult { DialogResult = DialogResult.OK, FileName = path, SelectedPath = path };
            Assert.True(service.TryAddItem(type));
            SpinWait.SpinUntil(() => service.Items.All(i => i.Status != ItemStatus.CalculatingSize) && service.ShredDetails.TotalFileCount > 0,
                TimeSpan.FromSeconds(10));
            SpinWait.SpinUntil(() => false, 100);
        }

        private static Task<ShredderStatus> Finished(FileShredderService service)
        {
            var done = new TaskCompletionSource<ShredderStatus>();
            service.ShredderStatusChanged += status =>
            {
                if (status is not (ShredderStatus.InProgress or ShredderStatus.Pausing or ShredderStatus.Paused))
                    done.TrySetResult(status);
            };
            return done.Task.WaitAsync(TimeSpan.FromSeconds(10));
        }

        private class PickedPath : IFileDialogService
        {
            public FileDialogResult Result { get; set; } = new();
            public FileDialogResult OpenFileDialog(string title, string filter, string defaultFolder = "") => Result;
            public FileDialogResult OpenFileDialog(string title, string filter, string folder, IReadOnlyCollection<string> excludedPaths) => Result;
            public FilesDialogResult OpenMultiselectFileDialog(string title, string filter, string defaultFolder = "") => throw new NotSupportedException();
            public FileDialogResult OpenSaveDialog(string title, string filter, string? defaultFileName = null, string? defaultSaveFolder = null) => Result;
            public FileDialogResult OpenDirectoryDialog(string defaultFolder = "") => Result;
            public FileDialogResult OpenDirectoryDialog(string folder, IReadOnlyCollection<string> excludedPaths) => Result;
            public Task SaveFileAsync(string file, string data) => Task.CompletedTask;
        }
    }
}
