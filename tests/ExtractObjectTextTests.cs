/*
 * Tests of parsing exported object texts through ExtractObjectText: from a file and a string,
 * objects in full, setModify, single texts, the background worker and the parse rules.
 */
using System;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Windows.Controls;
using selsanex.NavObjectEditorLibrary.HelperClasses;
using selsanex.NavObjectEditorLibrary.NavObjectClasses;
using Xunit;

namespace selsanex.NavObjectEditorLibrary.Tests
{
    /// <summary>
    /// Checks how ExtractObjectText and its related calls turn object text into NavObjects and
    /// per-object temp files. Each test gets a fresh folder from TestData.NewTempPath, and Dispose
    /// clears it through ClearTempDirectory; xUnit builds a new instance for every test and
    /// disposes it afterwards. Inputs are TestData's Table, Codeunit, Page and Form texts or inline
    /// text, parsed either directly or through TestData.Parse. The assertions cover the parsed
    /// model, the written temp files, header restamping, reloading and header reading, and progress
    /// reported through a BackgroundWorker into a NavObjectCollection. They also cover the null,
    /// empty and exception results for bad input.
    /// </summary>
    public class ExtractObjectTextTests : IDisposable
    {
        /// <summary>
        /// A separate path for each instance keeps one test's temp files out of another test's
        /// folder.
        /// </summary>
        private readonly string basePath = TestData.NewTempPath();

        public void Dispose()
        {
            NavObjectTextExtractor.ClearTempDirectory(basePath);
        }

        [Fact]
        public void ParsesEachObjectOfAFileAndAStringIntoItsOwnTempFile()
        {
            // The file starts with a line of text before the first object header; the assertions
            // show that this leading text is dropped and that each object is saved on its own.
            var file = TestData.WriteOemFile(basePath, "objects.txt", "Vorspann\r\n" + TestData.Table + TestData.Codeunit);

            // Both calls write to the same basePath, so the Page parsed from a string is saved
            // beside the Table and Codeunit parsed from the file.
            var fromFile = NavObjectTextExtractor.ExtractObjectText(ExtractMode.File, file, false, false, basePath, false);
            var fromString = NavObjectTextExtractor.ExtractObjectText(ExtractMode.String, TestData.Page, false, false, basePath, false);

            Assert.Equal(new[] { "50000 Table Test Customer", "50002 Codeunit Test Codeunit" }, fromFile.Select(navObject => navObject.ToString()));
            var table = fromFile[0];
            // Modified is read from each object's header: the table is marked modified and the
            // codeunit is not.
            Assert.True(table.Modified);
            Assert.False(fromFile[1].Modified);
            Assert.Equal("ABC", table.VersionList);
            Assert.Equal(new DateTime(2015, 2, 1), table.Date);
            // Time holds the time of day on today's date, not on the object's Date, so it is
            // compared with DateTime.Today plus the hours.
            Assert.Equal(DateTime.Today.AddHours(12), table.Time);
            Assert.Equal(new DateTime(2015, 12, 24), fromFile[1].Date);
            // The temp path is the type folder, then the type and the ID padded to ten digits: ID
            // 50000 becomes "Table 0000050000.txt".
            var tableFile = Path.Combine(basePath, "Table", "Table 0000050000.txt");
            Assert.True(File.Exists(tableFile));
            // The saved text equals the object's text plus one trailing CRLF and is read back in
            // the OEM code page it was written in.
            Assert.Equal(TestData.Table + "\r\n", File.ReadAllText(tableFile, TestData.Oem));
            Assert.Equal(TestData.Codeunit + "\r\n", File.ReadAllText(Path.Combine(basePath, "Codeunit", "Codeunit 0000050002.txt"), TestData.Oem));
            Assert.Equal("50020 Page Test Page", fromString.Single().ToString());
            Assert.True(File.Exists(Path.Combine(basePath, "Page", "Page 0000050020.txt")));
            // With both flags false, only the header values and the temp file are produced and
            // Fields stays empty; ReadsATableInFull gets three fields from the same text.
            Assert.Empty(table.Fields);
        }

        [Fact]
        public void ReadsATableInFull()
        {
            var table = TestData.Parse(TestData.Table, basePath);

            // A type such as Code20 is split into DataType Code and Length 20; Decimal has no
            // length, so its string ends in a space.
            Assert.Equal(new[] { "1 No. Code 20", "2 Name Text 50", "3 Groß Decimal " },
                table.Fields.Select(field => field.FieldNo + " " + field.FieldName + " " + field.DataType + " " + field.Length));
            var onValidate = table.Fields[0].Trigger.Single();
            Assert.Equal("OnValidate", onValidate.Name);
            // Trigger code keeps comment lines and the relative indentation of inner lines, shown
            // by the two spaces before Name.
            Assert.Equal(new[] { "//#DOC Nummer geprüft", "IF \"No.\" <> xRec.\"No.\" THEN", "  Name := '';", "//#END" }, onValidate.CodeLines.Select(code => code.CodeLine));
            // The property value keeps its quotes and the WHERE clause exactly as written.
            Assert.Equal("\"Sales Header\".\"No.\" WHERE (Document Type=CONST(Order))", table.Fields[1].Properties.Single().PropertyValue);
            Assert.Equal(new[] { "No.", "Name" }, table.Keys.Select(key => key.Key));
            var fieldGroup = table.FieldGroups.Single();
            Assert.Equal(new[] { "1", "DropDown", "No.,Name" }, new[] { fieldGroup.No, fieldGroup.Type, fieldGroup.Fields });
            Assert.Equal(new[] { "DataPerCompany=No", "LookupFormID=Form" }, table.Properties.Select(property => property.PropertyName + "=" + property.PropertyValue));
            // IsArray and Length, which is "10" for Amounts, are held apart from DataType, so an
            // array's element type and size do not end up in the type name.
            Assert.Equal(new[] { "Cust Record 18 False", "Amounts Code 1001 True" }, table.Variables.Select(variable => variable.Name + " " + variable.DataType + " " + variable.ID + " " + variable.IsArray));
            Assert.Equal("10", table.Variables[1].Length);
            Assert.Equal(new[] { "OnInsert", "CalcTotal" }, table.Functions.Select(function => function.Name));
            Assert.Equal("\"No.\" := 'X';", table.Functions[0].CodeLines.Single().CodeLine);
            var calcTotal = table.Functions[1];
            // A parameter declared with VAR has IsVar true; a plain parameter has IsVar false.
            Assert.Equal(new[] { "Amount Decimal False", "Qty Integer True" }, calcTotal.Parameter.Select(parameter => parameter.Name + " " + parameter.DataType + " " + parameter.IsVar));
            Assert.Equal("Total", calcTotal.Variables.Single().Name);
            // Variables declared inside a function are marked IsLocal, which tells them apart from
            // the object's global Variables.
            Assert.True(calcTotal.Variables[0].IsLocal);
            Assert.Equal(new[] { "Total := Amount * Qty;", "EXIT(Total);" }, calcTotal.CodeLines.Select(code => code.CodeLine));
            // The documentation line keeps its leading spaces, and its umlaut is decoded from the
            // OEM code page.
            Assert.Equal("      Änderung 1", table.Documentation.Single().DocumentationLine);
            // A relation by name gives an empty ID and a name, as in "Table  Sales Header". A
            // relation by number gives an ID and an empty name, for tables, forms and pages alike.
            Assert.Equal(new[] { "Table  Sales Header", "Table 18 ", "Form 22 ", "Page 22 " },
                table.ObjectReferences.Select(reference => reference.ObjectType + " " + reference.ObjectID + " " + reference.ObjectName));
            // The relation written as Table18 is the one flagged: it matches the numbered-table
            // rule that HasTableRelationError tests below.
            Assert.Equal("TableRelation=Table18", table.NavObjectCheckingLists.TableRelationErrors.Select(error => error.PropertyName + "=" + error.PropertyValue).Single());
        }

        [Fact]
        public void ReadsAPageAndAFormInFull()
        {
            var page = TestData.Parse(TestData.Page, basePath);
            var form = TestData.Parse(TestData.Form, basePath);

            // Page controls are read with their IDs and names in file order.
            Assert.Equal(new[] { "1 Container", "2 Field" }, page.Controls.Select(control => control.ControlID + " " + control.ControlName));
            Assert.Equal("ContainerType=ContentArea", page.Controls[0].Properties.Select(property => property.PropertyName + "=" + property.PropertyValue).Single());
            // Picking the trigger by name lets the control carry other triggers besides
            // OnValidate.
            Assert.Equal("CheckNo;", page.Controls[1].Trigger.Single(trigger => trigger.Name == "OnValidate").CodeLines.Single().CodeLine);
            Assert.Equal(new[] { "1 ActionContainer", "2 Action" }, page.Actions.Select(action => action.ActionID + " " + action.ActionName));
            Assert.Contains(page.Actions[1].Properties, property => property.PropertyName == "CaptionML" && property.PropertyValue == "ENU=Post");
            Assert.Equal("MESSAGE('x');", page.Actions[1].Trigger.Single().CodeLines.Single().CodeLine);
            // Trim makes the comparison independent of any spaces around the run object's ID.
            Assert.Equal("Codeunit 80", page.NavObjectCheckingLists.RunObjectID.Select(reference => reference.ObjectType + " " + reference.ObjectID.Trim()).Single());
            Assert.Equal("Table 18", page.ObjectReferences.Select(reference => reference.ObjectType + " " + reference.ObjectID).Single());

            // In a form, OnQueryCloseForm is parsed as a function with its code; the next
            // assertion shows it is not also kept as a property.
            Assert.Equal("EXIT(TRUE);", form.Functions.Single(function => function.Name == "OnQueryCloseForm").CodeLines.Single().CodeLine);
            Assert.DoesNotContain(form.Properties, property => property.PropertyName == "OnQueryCloseForm");
            Assert.Equal("CheckNo;", form.Controls[0].Trigger.Single().CodeLines.Single().CodeLine);
            // The menu item belongs to the form's second control and keeps its own ID, properties
            // and triggers.
            var menuItem = form.Controls[1].MenuItems.Single();
            Assert.Equal("3", menuItem.MenuItemID);
            Assert.Equal(new[] { "CaptionML=ENU=Post", "RunObject=Report 50005" }, menuItem.Properties.Select(property => property.PropertyName + "=" + property.PropertyValue));
            Assert.Equal("Post;", menuItem.Trigger.Single(trigger => trigger.Name == "OnPush").CodeLines.Single().CodeLine);
            // A RunObject property on a form's menu item also lands in RunObjectID, just as the
            // page action's run object does.
            Assert.Equal("Report 50005", form.NavObjectCheckingLists.RunObjectID.Select(reference => reference.ObjectType + " " + reference.ObjectID.Trim()).Single());
        }

        [Fact]
        public void SetModifyRestampsTheObjectAndMarksItModified()
        {
            // before is taken ahead of parsing, so the restamped Date must equal today and Time
            // must fall between one second before it and the moment of the check.
            var before = DateTime.Now;
            var codeunit = TestData.Parse(TestData.Codeunit, basePath, true);
            var form = TestData.Parse(TestData.Form, basePath, true);

            Assert.True(codeunit.Modified);
            Assert.True(form.Modified);
            Assert.Equal(before.Date, codeunit.Date);
            Assert.InRange(codeunit.Time, before.AddSeconds(-1), DateTime.Now);
            var codeunitText = File.ReadAllText(codeunit.TempFileName, TestData.Oem);
            // The rewritten header carries Date as dd.MM.yy and Time as HH:mm:ss, matching the
            // values on the parsed object.
            Assert.Contains("    Date=" + codeunit.Date.ToString("dd.MM.yy") + ";\r\n    Time=" + codeunit.Time.ToString("HH:mm:ss") + ";\r\n", codeunitText);
            // For the codeunit, Modified=Yes is written after its Version List line. The text from
            // PROPERTIES onward is kept unchanged, as the next assertion shows.
            Assert.Contains("    Version List=CU;\r\n    Modified=Yes;\r\n  }\r\n", codeunitText);
            Assert.Contains(TestData.Codeunit.Substring(TestData.Codeunit.IndexOf("  PROPERTIES")), codeunitText);
            var formText = File.ReadAllText(form.TempFileName, TestData.Oem);
            // In the form, Modified=Yes sits before Version List and no Modified=No remains, so
            // the existing Modified line is replaced rather than added again.
            Assert.Contains("    Modified=Yes;\r\n    Version List=XYZ;", formText);
            Assert.DoesNotContain("Modified=No", formText);
        }

        [Fact]
        public void ReadsASingleTextReloadsItAndReadsItsHeader()
        {
            // With the last argument true, two objects in the input give a single object named
            // after the first header. Its temp file holds the whole input unchanged, with no CRLF
            // added.
            var single = NavObjectTextExtractor.ExtractObjectText(ExtractMode.String, TestData.Codeunit + TestData.Page, false, false, basePath, true).Single();
            Assert.Equal("50002 Codeunit Test Codeunit", single.ToString());
            Assert.Equal(TestData.Codeunit + TestData.Page, File.ReadAllText(single.TempFileName, TestData.Oem));

            var table = TestData.Parse(TestData.Table, basePath);
            // ReloadObjectText parses the object again from its temp file; with these flags the
            // reload has all three fields and a Date of today.
            var reloaded = NavObjectTextExtractor.ReloadObjectText(table, true, true, basePath);
            Assert.Equal(3, reloaded.Fields.Count);
            Assert.Equal(DateTime.Today, reloaded.Date);

            DateTime date = DateTime.MinValue, time = DateTime.MinValue;
            var version = string.Empty;
            // ExtractObjectTextHeader fills the ref values from the header of the file, which here
            // is the one the reload restamped.
            NavObjectTextExtractor.ExtractObjectTextHeader(reloaded.TempFileName, ref date, ref time, ref version);
            Assert.Equal(DateTime.Today, date);
            Assert.Equal(reloaded.Time, time);
            Assert.Equal("ABC", version);

            // For a file that does not exist, the ref values are left as they were, so version
            // still holds "ABC" from the previous call.
            NavObjectTextExtractor.ExtractObjectTextHeader(Path.Combine(basePath, "missing.txt"), ref date, ref time, ref version);
            Assert.Equal("ABC", version);
            Assert.Null(NavObjectTextExtractor.ReloadObjectText(new NavObject { TempFileName = Path.Combine(basePath, "missing.txt") }, false, false, basePath));
        }

        [Fact]
        public void HandsObjectsToTheCollectionWithProgressFromABackgroundWorker()
        {
            // The collection is built around a Control created on the test's thread.
            var collection = new NavObjectCollection(new Control());
            var worker = new BackgroundWorker { WorkerReportsProgress = true, WorkerSupportsCancellation = true };
            var progress = 0;
            worker.ProgressChanged += (sender, e) => progress = Math.Max(progress, e.ProgressPercentage);

            // When a worker and a collection are passed, parsed objects are added to the
            // collection and the returned list stays empty.
            var returned = NavObjectTextExtractor.ExtractObjectText(ExtractMode.String, TestData.Table + TestData.Codeunit, false, true, basePath, false, worker, collection);

            Assert.Empty(returned);
            Assert.Equal(new[] { "50000 Table", "50002 Codeunit" }, collection.Select(navObject => navObject.ToString2()));
            // The highest reported progress lies between 90 and 99, so the call does not report
            // 100 itself.
            Assert.InRange(progress, 90, 99);
            worker.CancelAsync();
            // Once cancellation is pending, the call returns null and adds no object; the
            // collection still holds the two objects from before.
            Assert.Null(NavObjectTextExtractor.ExtractObjectText(ExtractMode.String, TestData.Table, false, true, basePath, false, worker, collection));
            Assert.Equal(2, collection.Count);
        }

        [Fact]
        public void RefusesTextWithControlCharactersAndObjectsWithoutDate()
        {
            // A tab in place of the header's indentation makes the text be refused with null.
            Assert.Null(NavObjectTextExtractor.ExtractObjectText(ExtractMode.String, TestData.Table.Replace("    Date", "\tDate"), false, true, basePath, false));
            Assert.Null(NavObjectTextExtractor.ExtractObjectText(ExtractMode.String, null, false, true, basePath, false));
            // A missing file gives an empty list, whereas a null string above gives null.
            Assert.Empty(NavObjectTextExtractor.ExtractObjectText(ExtractMode.File, Path.Combine(basePath, "missing.txt"), false, true, basePath, false));
            // Removing the Date line from the codeunit's header makes parsing throw
            // FormatException rather than return null.
            Assert.Throws<FormatException>(() => NavObjectTextExtractor.ExtractObjectText(ExtractMode.String, TestData.Codeunit.Replace("    Date=24.12.15;\r\n", ""), false, true, basePath, false));
        }

        [Fact]
        public void ParseRulesForRelationsVariablesAndProcedures()
        {
            // The inline object covers an IF/ELSE IF table relation, one conditional relation to a
            // numbered table, option, text, page and record variables, a local procedure with a
            // nested BEGIN/END, and an event procedure.
            var text = TestData.Crlf(@"OBJECT Table 50001 Rules
{
  OBJECT-PROPERTIES
  {
    Date=01.02.15;
    Time=12:00:00;
  }
  PROPERTIES
  {
  }
  FIELDS
  {
    { 1   ;   ;Type                ;Option        ;OptionString=Item,Resource }
    { 2   ;   ;No.                 ;Code20        ;TableRelation=IF (Type=CONST(Item)) Item WHERE (Blocked=CONST(No))
                                                                 ELSE IF (Type=CONST(Resource)) Resource }
    { 3   ;   ;Bad                 ;Code20        ;TableRelation=IF (Type=CONST(Item)) Table27 }
  }
  CODE
  {
    VAR
      Status@1000 : Open,Closed;
      Name@1001 : Text[30];
      Page@1002 : Page 21;
      Item@1003 : Record 27;

    LOCAL PROCEDURE Check@2();
    BEGIN
      IF TRUE THEN BEGIN
        EXIT;
      END;
    END;

    EVENT Sender@1000::OnAfterPost@3(VAR Rec@1000 : Record 36);
    BEGIN
    END;

    BEGIN
    END.
  }
}
");
            var table = TestData.Parse(text, basePath);

            // Each branch of the IF/ELSE IF relation gives a named reference, Item and Resource;
            // the conditions and the WHERE clause are not part of the names.
            Assert.Equal(new[] { "Item", "Resource" }, table.ObjectReferences.Where(reference => reference.ObjectName != null).Select(reference => reference.ObjectName));
            // Only field Bad, whose conditional relation targets Table27, is reported as a table
            // relation error.
            Assert.Equal("TableRelation", table.NavObjectCheckingLists.TableRelationErrors.Single().PropertyName);
            // An option list as type gives DataType Option with no length, Text[30] gives Length
            // 30, and Page 21 gives ID 21; the ID is appended only when positive.
            Assert.Equal(new[] { "Status Option ", "Name Text 30", "Page Page 21", "Item Record 27" }, table.Variables.Select(variable => variable.Name + " " + variable.DataType + " " + variable.Length + (variable.ID > 0 ? variable.ID.ToString() : "")));
            // References by number come from the variables and from the event's parameter, and a
            // Record type is reported as Table, so Record 27 and Record 36 become Table 27 and
            // Table 36.
            Assert.Equal(new[] { "Page 21", "Table 27", "Table 36" }, table.ObjectReferences.Where(reference => reference.ObjectID != null).Select(reference => reference.ObjectType + " " + reference.ObjectID));
            var check = table.Functions[0];
            Assert.Equal("Check", check.Name);
            Assert.True(check.IsLocal);
            // The nested BEGIN/END stays in the code with its relative indentation, while the
            // procedure's own BEGIN and END are not kept as code lines.
            Assert.Equal(new[] { "IF TRUE THEN BEGIN", "  EXIT;", "END;" }, check.CodeLines.Select(code => code.CodeLine));
            var onAfterPost = table.Functions[1];
            // The @ numbers are removed from the event's name: "Sender@1000::OnAfterPost@3"
            // becomes "Sender ::OnAfterPost". The procedure is not local because it lacks the
            // LOCAL keyword.
            Assert.Equal("Sender ::OnAfterPost", onAfterPost.Name);
            Assert.False(onAfterPost.IsLocal);
            // The VAR record parameter gives DataType Record and ID 36, the number of the record
            // it names.
            Assert.Equal("Rec Record 36", onAfterPost.Parameter.Select(parameter => parameter.Name + " " + parameter.DataType + " " + parameter.ID).Single());
        }

        [Fact]
        public void HasTableRelationErrorFindsRelationsToANumberedTable()
        {
            // A relation to TableNN is an error wherever it appears, even in an ELSE IF branch on
            // a continuation line. Named relations are not errors, even with a WHERE clause.
            Assert.True(NavObjectTextExtractor.HasTableRelationError(TestData.Table));
            Assert.False(NavObjectTextExtractor.HasTableRelationError(TestData.Table.Replace("TableRelation=Table18", "TableRelation=Customer")));
            Assert.True(NavObjectTextExtractor.HasTableRelationError("TableRelation=IF (Type=CONST(Item)) Item\r\nELSE IF (Type=CONST(G/L)) Table15;\r\n"));
            Assert.False(NavObjectTextExtractor.HasTableRelationError("TableRelation=IF (Type=CONST(Item)) Item WHERE (No.=FIELD(No.));\r\n"));
        }
    }
}
