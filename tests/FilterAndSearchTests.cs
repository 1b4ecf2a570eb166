/*
 * Tests of the filters, the pasted grid text, search and replace and the documentation extraction.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using selsanex.NavObjectEditorLibrary.HelperClasses;
using selsanex.NavObjectEditorLibrary.NavObjectClasses;
using Xunit;

namespace selsanex.NavObjectEditorLibrary.Tests
{
    public class FilterAndSearchTests
    {
        /// <summary>
        /// Builds one NavObject per id, all of the given type and named "Object " plus the id, so
        /// expected listings can be written from the ids alone; the ids keep their input order.
        /// </summary>
        private static List<NavObject> objects(NavObjectType type, IEnumerable<int> ids)
        {
            return ids.Select(id => new NavObject { ID = id, Type = type, Name = "Object " + id }).ToList();
        }

        [Fact]
        public void BuildsFiltersAndListingsOfObjects()
        {
            // Pages 50001 and 50003 come before codeunit 50002, so list[2] is the codeunit; the ID
            // filter below keeps this list order (50001|50003|50002) instead of sorting.
            var list = objects(NavObjectType.Page, new[] { 50001, 50003 }).Concat(objects(NavObjectType.Codeunit, new[] { 50002 })).ToList();

            Assert.Equal("50001|50003", NavObjectTextExtractor.GetFilterOfNavObjectsByType(list, NavObjectType.Page));
            // The by-type text puts each group under a "Type:" heading with CRLF line ends and a
            // blank line after each group, Codeunit before Page here; null input gives an empty
            // string instead of an exception.
            Assert.Equal("Codeunit:\r\n50002\r\n\r\nPage:\r\n50001|50003\r\n\r\n", NavObjectTextExtractor.GetFilterOfNavObjectsSortByType(list));
            Assert.Equal(string.Empty, NavObjectTextExtractor.GetFilterOfNavObjectsSortByType(null));
            // The tab-separated listing starts with a header row and ends its lines with LF only,
            // unlike the CRLF of the filter texts.
            Assert.Equal("ID\tType\tName\n50001\tPage\tObject 50001\n50002\tCodeunit\tObject 50002\n", NavObjectTextExtractor.GetNavObjectsAsString(new[] { list[0], list[2] }));
            Assert.Equal("OBJECT Codeunit 50002 Object 50002", NavObjectTextExtractor.GetNavObjectAsString(list[2]));
            Assert.Equal(new[] { "WHERE(ID=FILTER(50001|50003|50002))" }, FilterHelper.GetIDFilterFromNavObjectList(list));
            Assert.Equal(new[] { "WHERE(Type=CONST(Page),ID=FILTER(50001|50003|50002))" }, FilterHelper.GetIDFilterFromNavObjectListbyType(list, NavObjectType.Page));
            // An empty list yields no filter strings at all, not a single empty WHERE clause.
            Assert.Empty(FilterHelper.GetIDFilterFromNavObjectList(new List<NavObject>()));
        }

        [Fact]
        public void SplitsLongFiltersIntoChunks()
        {
            // Four hundred consecutive five-digit ids, 50000 to 50399, enough to force every
            // filter builder below to split its output.
            var list = objects(NavObjectType.Table, Enumerable.Range(50000, 400));

            // Chunks of the pipe filter are separated by an empty CRLF line.
            var chunks = NavObjectTextExtractor.GetFilterOfNavObjectsByType(list, NavObjectType.Table).Split(new[] { "\r\n\r\n" }, StringSplitOptions.None);
            Assert.Equal(2, chunks.Length);
            // The first chunk is expected at 341 * 6 = 2046 characters, six for each five-digit id
            // once its separator is counted.
            Assert.Equal(341 * 6, chunks[0].Length);
            // The second chunk holds the rest and ends with the last id, 50399.
            Assert.EndsWith("|50399", chunks[1]);

            var filters = FilterHelper.GetIDFilterFromNavObjectList(list);
            // The WHERE filters hold 170 ids each, so 400 ids give three filters of 170, 170 and
            // 60 ids.
            Assert.Equal(3, filters.Count);
            Assert.Equal("WHERE(ID=FILTER(" + string.Join("|", Enumerable.Range(50000, 170)) + "))", filters[0]);
            // Substring(16, Length - 18) strips the 16-character prefix "WHERE(ID=FILTER(" and the
            // closing "))", so the joined inner parts must give back all 400 ids in order, with
            // none lost or repeated at chunk borders.
            Assert.Equal(string.Join("|", Enumerable.Range(50000, 400)), string.Join("|", filters.Select(filter => filter.Substring(16, filter.Length - 18))));
            Assert.Equal(3, FilterHelper.GetIDFilterFromNavObjectListbyType(list, NavObjectType.Table).Count);
        }

        [Fact]
        public void ReadsFiltersAndObjectsFromPastedGridText()
        {
            // Tab-separated rows with a header line, as pasted from a grid; ID is the second
            // column and the types are numeric codes.
            const string grid = "Type\tID\tName\r\n1\t18\tCustomer\r\n2\t21\tCustomer Card\r\n8\t22\tCustomer List\r\n";

            // The filter comes from the column headed "ID", wherever that column stands.
            Assert.Equal("18|21|22", FilterHelper.GetFilterFromDataTableString(grid));
            // The numeric codes map to types: 1 to Table, 2 to Form, 8 to Page.
            Assert.Equal(new[] { "18 Table", "21 Form", "22 Page" }, FilterHelper.GetSimpleNavObjectFromDataTableString(grid).Select(simple => simple.ID + " " + simple.Type));
            // A grid without an "ID" header gives an empty filter; "No." is not taken as the id
            // column.
            Assert.Equal(string.Empty, FilterHelper.GetFilterFromDataTableString("No.\tName\r\n18\tCustomer"));
            // Without a Type column no objects come back.
            Assert.Empty(FilterHelper.GetSimpleNavObjectFromDataTableString("ID\tName\r\n18\tCustomer"));
            // A type given as a word instead of a number makes the parse throw FormatException, so
            // callers must paste numeric type codes.
            Assert.Throws<FormatException>(() => FilterHelper.GetSimpleNavObjectFromDataTableString("ID\tType\r\n18\tTable"));

            var chunks = FilterHelper.GetFilterFromDataTableString("ID\r\n" + string.Join("\r\n", Enumerable.Range(50000, 400))).Split(new[] { "\r\n\r\n" }, StringSplitOptions.None);
            Assert.Equal(2, chunks.Length);
            // Here the first chunk is exactly the first 341 ids joined by pipes.
            Assert.Equal(string.Join("|", Enumerable.Range(50000, 341)), chunks[0]);
        }

        /// <summary>
        /// Parses the table 50000, codeunit 50002 and form 50010 samples from one string into a new
        /// temp folder; each call returns fresh objects, so a test that changes them does not
        /// affect another.
        /// </summary>
        private static List<NavObject> parsedObjects()
        {
            return NavObjectTextExtractor.ExtractObjectText(ExtractMode.String, TestData.Table + TestData.Codeunit + TestData.Form, false, true, TestData.NewTempPath(), false);
        }

        /// <summary>
        /// Joins the ids with commas for compact comparison; an empty result gives "".
        /// </summary>
        private static string ids(IEnumerable<NavObject> list)
        {
            return string.Join(",", list.Select(navObject => navObject.ID));
        }

        [Fact]
        public void SearchesAndReplacesInTheObjectTexts()
        {
            var list = parsedObjects();
            // The first argument decides whether the text must be present (true) or absent
            // (false); cust matches "Cust" in table and codeunit regardless of case.
            var cust = new SearchObject(true, "cust", StringComparison.OrdinalIgnoreCase);
            var noExit = new SearchObject(false, "EXIT(TRUE)", StringComparison.Ordinal);
            var exit = new SearchObject(true, "EXIT(TRUE)", StringComparison.Ordinal);

            // With And, objects containing "cust" but not "EXIT(TRUE)" are the table and the
            // codeunit; only the form holds "EXIT(TRUE)".
            Assert.Equal("50000,50002", ids(Searches.SearchObjects(list, new[] { cust, noExit }, ModifiedStatus.NoProve, Expression.And, 0)));
            // No object holds both texts, so And gives nothing while Or below gives all three.
            Assert.Equal("", ids(Searches.SearchObjects(list, new[] { cust, exit }, ModifiedStatus.NoProve, Expression.And, 0)));
            Assert.Equal("50000,50002,50010", ids(Searches.SearchObjects(list, new[] { cust, exit }, ModifiedStatus.NoProve, Expression.Or, 0)));
            // ModifiedTrue keeps only the table, the one sample with Modified=Yes.
            Assert.Equal("50000", ids(Searches.SearchObjects(list, new[] { cust }, ModifiedStatus.ModifiedTrue, Expression.And, 0)));
            // ModifiedFalse keeps the codeunit, which has no Modified line, and the form with
            // Modified=No.
            Assert.Equal("50002,50010", ids(Searches.SearchObjects(list, new[] { cust, exit }, ModifiedStatus.ModifiedFalse, Expression.Or, 0)));
            Assert.Equal("50000,50010", ids(Searches.SearchObjects(list, new[] { noExit }, ModifiedStatus.ModifiedTrue, Expression.Or, 0).Concat(Searches.SearchObjects(list, new[] { exit }, ModifiedStatus.ModifiedFalse, Expression.And, 0))));
            // The last argument restricts the search to one type; 0 leaves every type in.
            Assert.Equal("50002", ids(Searches.SearchObjects(list, new[] { cust }, ModifiedStatus.NoProve, Expression.And, NavObjectType.Codeunit)));
            // An empty list of search terms matches nothing, even with And.
            Assert.Equal("", ids(Searches.SearchObjects(list, new SearchObject[0], ModifiedStatus.NoProve, Expression.And, 0)));
            // Objects with a read error or without a temp file are skipped, which leaves only the
            // form.
            list[0].ReadError = true;
            list[1].TempFileName = null;
            Assert.Equal("50010", ids(Searches.SearchObjects(list, new[] { cust, exit }, ModifiedStatus.NoProve, Expression.Or, 0)));

            // Replacing "EXIT(TRUE)" by "EXIT(FALSE);" keeps the source's own semicolon, hence the
            // doubled ";;" expected below.
            var replaced = Searches.ReplaceObjects(list, new[] { new SearchObject(true, "EXIT(TRUE)", StringComparison.Ordinal), new SearchObject(true, "Post;", StringComparison.Ordinal) }, "EXIT(FALSE);", NavObjectType.Form);
            var texts = replaced.Split(new[] { "OBJECT Form" }, StringSplitOptions.RemoveEmptyEntries);
            Assert.Equal(2, texts.Length);
            Assert.Contains("EXIT(FALSE);;", texts[0]);
            Assert.Contains("Post;", texts[0]);
            Assert.DoesNotContain("Post;", texts[1]);
            // With no object of the requested type the result is an empty string, not null.
            Assert.Equal(string.Empty, Searches.ReplaceObjects(list, new[] { cust }, "X", NavObjectType.Page));
            // A case-insensitive term still finds the upper-case source text, and the replacement
            // is inserted as given.
            replaced = Searches.ReplaceObjects(list, new[] { new SearchObject(true, "exit(true)", StringComparison.OrdinalIgnoreCase) }, "EXIT(FALSE)", NavObjectType.Form);
            Assert.Contains("EXIT(FALSE);", replaced);
            Assert.DoesNotContain("EXIT(TRUE)", replaced);

            // Cancellation is pending before the calls, so both return null, which callers can
            // tell apart from an empty result.
            var worker = new BackgroundWorker { WorkerSupportsCancellation = true };
            worker.CancelAsync();
            Assert.Null(Searches.SearchObjects(list, new[] { cust }, ModifiedStatus.NoProve, Expression.And, 0, worker));
            Assert.Null(Searches.ReplaceObjects(list, new[] { cust }, "X", 0, worker));
        }

        [Fact]
        public void CollectsTheDocumentationBetweenTagsFromTriggersAndFunctions()
        {
            // Collects the lines between the two tags, tags included, under a heading for the
            // object and one for the field trigger; the codeunit and form have no tags and add
            // nothing.
            var documentation = DocumentationHelper.GetAllDocumentationFromObjects(parsedObjects(), "//#DOC", "//#END");

            // The code lines lose the field-column indentation of the export but keep their
            // relative indent.
            Assert.Equal("---Table 50000---\r\n---1 - No. - OnValidate---\r\n//#DOC Nummer geprüft\r\nIF \"No.\" <> xRec.\"No.\" THEN\r\n  Name := '';\r\n//#END\r\n\r\n", documentation);
            // Tags found in no object give an empty string with no headings.
            Assert.Equal(string.Empty, DocumentationHelper.GetAllDocumentationFromObjects(parsedObjects(), "//#NONE", "//#NONE2"));
        }
    }
}
