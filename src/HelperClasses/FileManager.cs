/*
 * Moves object text between disk and memory in two encodings. The OEM form is read and written as
 * raw bytes through EncodingNavisionHelper, while the plain export, import and view methods use
 * the system's default ANSI code page. The class also maps bytes through a caller-supplied
 * 256-entry table and reads a whole stream into an array of exact size. No state is kept between
 * calls.
 */
using System.IO;
using System.Reflection;
using System.Text;
using selsanex.NavObjectEditorLibrary.NavObjectClasses;

namespace selsanex.NavObjectEditorLibrary.HelperClasses {
    static public class FileManager {

        static public string GetFileName(string gridName) {
            return Assembly.GetExecutingAssembly().Location;
        }

        /// <summary>
        /// Reads the object text, converts it to OEM bytes and writes them under the same file name
        /// in the user's temp folder, overwriting any file of that name there. It returns the temp
        /// path, or an empty string when no file name can be taken from the input.
        /// </summary>
        static public string ConvertFileToNavRdyImportFile(string fileName) {
            string fileContent = NavObjectTextExtractor.GetObjectTextFromFile(fileName);
            var oem = EncodingNavisionHelper.UnicodeToOem(fileContent);
            var shortFileName = Path.GetFileName(fileName);
            if (shortFileName == null) return string.Empty;
            string tempFileName = Path.Combine(Path.GetTempPath(), shortFileName);
            File.WriteAllBytes(tempFileName, oem);
            return tempFileName;
        }

        static public void ExportToNavRdyImportFile(string fileName, string content) {
            var oem = EncodingNavisionHelper.UnicodeToOem(content);
            File.WriteAllBytes(fileName, oem);
        }

        static public string ImportNavRdyImportFile(string fileName) {
            var file = File.ReadAllBytes(fileName);
            return EncodingNavisionHelper.OemToUnicode(file);
        }

        static public void ExportToFile(string fileName, string content) {
            File.WriteAllText(fileName, content, Encoding.Default);
        }

        static public string ImportFromFile(string fileName) {
            return File.ReadAllText(fileName, Encoding.Default);
        }

        static public void ExportToFileToView(string fileName, string content) {
            File.WriteAllText(fileName, content, Encoding.Default);
        }

        static public string ImportFromFileAfterView(string fileName) {
            return File.ReadAllText(fileName, Encoding.Default);
        }

        /// <summary>
        /// Each byte of the default-code-page encoding is replaced by the table entry at its value,
        /// so the table needs at least 256 entries.
        /// </summary>
        static public byte[] GetByteFromString(string value, byte[] _oem2AnsiTable) {
            byte[] result = Encoding.Default.GetBytes(value);

            for (var index = 0; index < result.Length; index++) {
                result[index] = _oem2AnsiTable[result[index]];
            }

            return result;
        }

        /// <summary>
        /// The mapping writes back into the caller's array, so its contents are changed after the
        /// call.
        /// </summary>
        static public string GetStringFromByte(byte[] oem, byte[] _oem2AnsiTable) {
            for (int index = 0; index < oem.Length; index++) {
                oem[index] = _oem2AnsiTable[oem[index]];
            }

            return Encoding.Default.GetString(oem);
        }

        static public string GetStringFromStream(Stream stream) {
            var file = ReadFully(stream, 0);
            stream.Read(file, 0, file.Length);
            return EncodingNavisionHelper.OemToUnicode(file);
        }

        /// <summary>
        /// Example: initialLength 0 becomes 32768. A 40000-byte stream fills that buffer, ReadByte
        /// finds more data, and the buffer doubles to 65536 with that byte at index 32768. The
        /// remaining bytes are then read and the result is trimmed to 40000. A stream of exactly
        /// the buffer size returns the buffer itself, and an empty stream gives a zero-length
        /// array.
        /// </summary>
        static public byte[] ReadFully(Stream stream, int initialLength) {
            // If we've been passed an unhelpful initial length, just
            // use 32K.
            if (initialLength < 1) {
                initialLength = 32768;
            }

            var buffer = new byte[initialLength];
            int read = 0;

            int chunk;
            while ((chunk = stream.Read(buffer, read, buffer.Length - read)) > 0) {
                read += chunk;

                // If we've reached the end of our buffer, check to see if there's
                // any more information
                if (read == buffer.Length) {
                    int nextByte = stream.ReadByte();

                    // End of stream? If so, we're done
                    if (nextByte == -1) {
                        return buffer;
                    }

                    // Nope. Resize the buffer, put in the byte we've just
                    // read, and continue
                    var newBuffer = new byte[buffer.Length*2];
                    System.Array.Copy(buffer, newBuffer, buffer.Length);
                    newBuffer[read] = (byte) nextByte;
                    buffer = newBuffer;
                    read++;
                }
            }
            // Buffer is now too big. Shrink it.
            var returnBuffer = new byte[read];
            System.Array.Copy(buffer, returnBuffer, read);
            return returnBuffer;
        }
    }
}
