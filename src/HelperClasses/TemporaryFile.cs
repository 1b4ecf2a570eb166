/*
 * Creates an empty file with a random name in a given folder, or in the temp folder by default.
 * The file is deleted on Dispose or, if Dispose is never called, in the finalizer. The stream that
 * creates the file is closed at once, so Open must be called to hold the file open, and each Open
 * closes the previous stream first.
 */
using System;
using System.IO;

namespace selsanex.NavObjectEditorLibrary.HelperClasses {
    public class TemporaryFile : IDisposable {
        public string FileContent { get; set; }

        public TemporaryFile() : this(Path.GetTempPath()) {     }

        public TemporaryFile(string directory) {
            create(Path.Combine(directory, Path.GetRandomFileName()));
        }

        ~TemporaryFile() {
            delete();
        }

        public void Dispose() {
            delete();
            GC.SuppressFinalize(this);
        }

        public string FilePath { get; private set; }

        private void create(string path) {
            using (fileStream = File.Create(path)) {
            }
            FilePath = path;
        }

        private void delete() {
            Close();
            if (FilePath != null) File.Delete(FilePath);
            FilePath = null;
        }

        private FileStream fileStream;

        public void Close() {
            if (fileStream != null) {
                fileStream.Close();
            }
        }

        public void Open() {
            Close();
            fileStream = new FileStream(FilePath, FileMode.Open);
        }
    }
}
