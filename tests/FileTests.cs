/*
 * Tests of the fact-box check, the OEM code page, temp paths, joined object texts and TemporaryFile.
 */
using System;
using System.IO;
using System.Linq;
using System.Xml;
using selsanex.NavObjectEditorLibrary.HelperClasses;
using selsanex.NavObjectEditorLibrary.NavObjectClasses;
using Xunit;

namespace selsanex.NavObjectEditorLibrary.Tests
{
    /// <summary>
    /// Each test works in its own fresh temp folder, cleared in Dispose. The tests run
    /// SetSystemFactBoxes over a TransformPages.xml and IgnorePages.xml pair and read the result
    /// back with XPath. They write and read text in the OEM code page through FileManager, build
    /// and parse the temp paths of objects, sort header lines into object types and join object
    /// texts. They also check that a TemporaryFile exists while in use and is gone after Dispose.
    /// </summary>
    public class FileTests : IDisposable
    {
        private readonly string basePath = TestData.NewTempPath();

        public void Dispose()
        {
            NavObjectTextExtractor.ClearTempDirectory(basePath);
        }

        [Fact]
        public void AddsTheSystemFactBoxesToQualifyingPagesOnce()
        {
            // Page 21 is a Card with no fact boxes, 22 is a List that already has Notes, 30 is a
            // Card listed in IgnorePages.xml, and 40 is a Dialog.
            File.WriteAllText(Path.Combine(basePath, "TransformPages.xml"), @"<TransformPages>
  <Page ID=""21""><Transformation FormType=""Card"" /></Page>
  <Page ID=""22""><Transformation FormType=""List"" />
    <Controls><FactBoxArea><Part><Properties><PartType>System</PartType><SystemPartID>Notes</SystemPartID></Properties></Part></FactBoxArea></Controls>
  </Page>
  <Page ID=""30""><Transformation FormType=""Card"" /></Page>
  <Page ID=""40""><Transformation FormType=""Dialog"" /></Page>
</TransformPages>");
            File.WriteAllText(Path.Combine(basePath, "IgnorePages.xml"), @"<IgnorePages><Page ID=""30"" /></IgnorePages>");

            // The second call reports that nothing needs updating and leaves the file identical,
            // so running the update twice adds no parts twice.
            Assert.Equal("TIF Information has been updated.", XmlFileCheck.SetSystemFactBoxes(basePath));
            var first = File.ReadAllText(Path.Combine(basePath, "TransformPages.xml"));
            Assert.Equal("TIF Information must not be updated. All informations are up to date.", XmlFileCheck.SetSystemFactBoxes(basePath));
            Assert.Equal(first, File.ReadAllText(Path.Combine(basePath, "TransformPages.xml")));

            var doc = new XmlDocument();
            doc.LoadXml(first);
            // Lists a page's SystemPartID values in document order, joined by commas; the string
            // is empty when the page has no such parts.
            string parts(string id)
            {
                return string.Join(",", doc.SelectNodes("/TransformPages/Page[@ID='" + id + "']/Controls/FactBoxArea/Part/Properties/SystemPartID").Cast<XmlNode>().Select(node => node.InnerText));
            }
            // Page 21 gets RecordLinks and Notes, and page 22 keeps its Notes and gains only
            // RecordLinks after it. Page 30 is skipped because it is ignored, and page 40 is
            // skipped as a Dialog.
            Assert.Equal("RecordLinks,Notes", parts("21"));
            Assert.Equal("Notes,RecordLinks", parts("22"));
            Assert.Equal("", parts("30"));
            Assert.Equal("", parts("40"));
            Assert.Equal("System", doc.SelectSingleNode("/TransformPages/Page[@ID='21']/Controls/FactBoxArea/Part/Properties/PartType").InnerText);

            File.Delete(Path.Combine(basePath, "IgnorePages.xml"));
            // With the folder missing, both files are absent, yet the TransformPages message is
            // returned, so that file is checked first.
            Assert.Equal("No IgnorePages.xml founded!", XmlFileCheck.SetSystemFactBoxes(basePath));
            Assert.Equal("No TransformPages.xml founded!", XmlFileCheck.SetSystemFactBoxes(Path.Combine(basePath, "missing")));
        }

        [Fact]
        public void WritesAndReadsTextInTheOemCodePage()
        {
            var file = Path.Combine(basePath, "Umlaute.txt");

            FileManager.ExportToNavRdyImportFile(file, "Öl: ÄößüÖ");

            // Nine characters give nine bytes, one per character, with no byte order mark in
            // front.
            Assert.Equal(new byte[] { 0x99, 0x6C, 0x3A, 0x20, 0x8E, 0x94, 0xE1, 0x81, 0x99 }, File.ReadAllBytes(file));
            Assert.Equal("Öl: ÄößüÖ", FileManager.ImportNavRdyImportFile(file));
            var converted = FileManager.ConvertFileToNavRdyImportFile(file);
            // The converted copy takes the source's file name in the system temp folder. Its bytes
            // match because the source is already in the OEM code page.
            Assert.Equal(Path.Combine(Path.GetTempPath(), "Umlaute.txt"), converted);
            Assert.Equal(File.ReadAllBytes(file), File.ReadAllBytes(converted));
            // The long text checks that all 40000 characters come back from the stream; an empty
            // stream gives an empty string.
            var longText = new string('ä', 40000);
            Assert.Equal(longText, FileManager.GetStringFromStream(new MemoryStream(TestData.Oem.GetBytes(longText))));
            Assert.Equal(string.Empty, FileManager.GetStringFromStream(new MemoryStream()));
        }

        [Fact]
        public void NamesTheTempFilesOfObjectsAndClearsThem()
        {
            var table = new NavObject { ID = 18, Type = NavObjectType.Table };

            // The path is the folder, the type folder, then the type and the ID padded to ten
            // digits, so ID 18 becomes "Table 0000000018.txt". The expected path is joined with
            // backslashes.
            var path = NavObjectTextExtractor.ExportObjectToTempFile(basePath, "Tabelle Öl", table);

            Assert.Equal(basePath + "\\Table\\Table 0000000018.txt", path);
            // The ID given as the string "018" pads to the same name, so leading zeros in the
            // input do not change the path.
            Assert.Equal(path, NavObjectTextExtractor.ExportObjectFilePathname(basePath, NavObjectType.Table, "018"));
            Assert.Equal(TestData.Oem.GetBytes("Tabelle Öl"), File.ReadAllBytes(Path.Combine(basePath, "Table", "Table 0000000018.txt")));
            // The type and ID are read back from the file name; an empty name gives null.
            var info = NavObjectTextExtractor.GetNavObjectInfoFromFilename(Path.Combine(basePath, "Table", "Table 0000000018.txt"));
            Assert.Equal("18 Table", info.ID + " " + info.Type);
            Assert.Null(NavObjectTextExtractor.GetNavObjectInfoFromFilename(string.Empty));
            // Both directory names end with a backslash, and the changes folder appends " Changes"
            // to the base path.
            Assert.Equal(basePath + "\\", NavObjectTextExtractor.GetTempDirectoryName(basePath));
            Assert.Equal(basePath + " Changes\\", NavObjectTextExtractor.GetTempChangedDirectoryName(basePath));

            // ClearTempDirectory deletes the folder and returns true, and it still returns true
            // when the folder is already gone.
            Assert.True(NavObjectTextExtractor.ClearTempDirectory(basePath));
            Assert.False(Directory.Exists(basePath));
            Assert.True(NavObjectTextExtractor.ClearTempDirectory(basePath));
        }

        [Fact]
        public void ClassifiesHeadersAndJoinsTheTextsOfObjects()
        {
            // Header lines are matched with or without brackets and in any letter case, and the
            // enum's own spelling comes back. A line that does not start an object gives Unknown.
            Assert.Equal("Table", NavObjectHelper.CheckNavObjectType("OBJECT [Table 18 Customer]").ToString());
            Assert.Equal("XMLport", NavObjectHelper.CheckNavObjectType("object xmlport 50000 Export").ToString());
            Assert.Equal("Unknown", NavObjectHelper.CheckNavObjectType("  OBJECT-PROPERTIES").ToString());

            var first = TestData.WriteOemFile(basePath, "first.txt", "Erster");
            var second = TestData.WriteOemFile(basePath, "second.txt", "Zweiter");
            var unchanged = new NavObject { TempFileName = first };
            var changed = new NavObject { TempFileName = first, TempChangedFileName = second };

            // For NavObjects, TempChangedFileName is read when set and TempFileName otherwise, and
            // the texts are joined with nothing between them.
            Assert.Equal("ErsterZweiter", NavObjectHelper.GetCompleteObjectText(new[] { unchanged, changed }));
            // For file paths, each file's text is followed by CRLF and null entries are skipped.
            Assert.Equal("Erster\r\nZweiter\r\n", NavObjectHelper.GetCompleteObjectText(new[] { first, null, second }));
            // With false, null entries are skipped, each object's TempFileName is read even when a
            // changed file exists, and each text is followed by CRLF.
            Assert.Equal("Erster\r\nErster\r\n", NavObjectHelper.GetCompleteObjectText(new[] { unchanged, null, changed }, false));
            // With true, only objects that have a changed file are included.
            Assert.Equal("Zweiter\r\n", NavObjectHelper.GetCompleteObjectText(new[] { unchanged, changed }, true));
            Assert.Equal(string.Empty, NavObjectHelper.GetCompleteObjectText(null, true));
        }

        [Fact]
        public void TemporaryFileIsCreatedOpenedAndDeletedOnDispose()
        {
            string path;
            // The file exists in the given folder as soon as the TemporaryFile is constructed.
            using (var temporaryFile = new TemporaryFile(basePath))
            {
                path = temporaryFile.FilePath;
                Assert.Equal(basePath, Path.GetDirectoryName(path));
                Assert.True(File.Exists(path));
                temporaryFile.Open();
                // After Open the file is held open, so a second open that asks for no sharing
                // fails with IOException.
                Assert.Throws<IOException>(() => File.Open(path, FileMode.Open, FileAccess.ReadWrite, FileShare.None));
            }
            // Leaving the using block disposes the TemporaryFile, which deletes the file.
            Assert.False(File.Exists(path));
        }
    }
}
