/*
 * Tests of the NavObject life cycle, NavObjectCollection, NavisionGridTypeLoaded and the look-ups.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Controls;
using selsanex.NavObjectEditorLibrary.HelperClasses;
using selsanex.NavObjectEditorLibrary.NavObjectClasses;
using selsanex.TFSConnector;
using Xunit;

namespace selsanex.NavObjectEditorLibrary.Tests
{
    /// <summary>
    /// Each test instance gets its own temp folder, and Dispose clears it after the test.
    /// </summary>
    public class NavObjectTests : IDisposable
    {
        /// <summary>
        /// xUnit creates a new instance for every test, so no two tests share this folder.
        /// </summary>
        private readonly string basePath = TestData.NewTempPath();

        public void Dispose()
        {
            NavObjectTextExtractor.ClearTempDirectory(basePath);
        }

        [Fact]
        public void CopiesSavesAndResetsAnObject()
        {
            // The flags are set on the source so the copy below shows which of them are not
            // carried over.
            var table = TestData.Parse(TestData.Table, basePath);
            table.TFSIsNewer = true;
            table.Marked = true;

            // The copy constructor shares the parsed lists and the temp file name but leaves
            // TFSIsNewer, TFSIsDiff and Marked false.
            var copy = new NavObject(table);
            Assert.Equal("50000 Table Test Customer", copy.ToString());
            Assert.Same(table.Fields, copy.Fields);
            Assert.Equal(table.TempFileName, copy.TempFileName);
            Assert.True(copy.IsObjectTextAvailable);
            Assert.False(copy.TFSIsNewer || copy.TFSIsDiff || copy.Marked);

            var complete = new NavObject { TFSIsOlder = true };
            table.TFSIsNew = true;
            // CopyComplete keeps the target's own TFSIsOlder, copies the date and shares Keys;
            // afterwards TFSIsNew is false on both objects, so the source changes too.
            complete.CopyComplete(table);
            Assert.Equal(table.Date, complete.Date);
            Assert.Same(table.Keys, complete.Keys);
            Assert.True(complete.TFSIsOlder);
            Assert.False(table.TFSIsNew || complete.TFSIsNew);
            // A null source sets ObjectTextError and clears the parsed parts instead of throwing.
            complete.CopyComplete(null);
            Assert.True(complete.ObjectTextError);
            Assert.Null(complete.Fields);

            var header = new NavObject { ID = 1 };
            // CopyBase copies name, version list, modified flag, date and time but keeps the
            // target's own ID and leaves Fields null.
            header.CopyBase(table);
            Assert.Equal(new object[] { 1, "Test Customer", "ABC", true, table.Date, table.Time, null }, new object[] { header.ID, header.Name, header.VersionList, header.Modified, header.Date, header.Time, header.Fields });
            // SetExpansions shares the parsed parts of the source; with null it clears them and
            // resets Marked.
            header.SetExpansions(table);
            Assert.Same(table.FieldGroups, header.FieldGroups);
            header.Marked = true;
            header.SetExpansions(null);
            Assert.False(header.Marked);
            Assert.Null(header.Functions);

            // The edited text differs in version list and object id.
            var edited = TestData.Parse(TestData.Table.Replace("Version List=ABC", "Version List=ABC,DEF").Replace("OBJECT Table 50000", "OBJECT Table 50001"), basePath);
            copy.IsAdded = true;
            // The change shows at once as IsChanged and the new version list, before anything is
            // saved.
            copy.ChangeObjectTemporaryUntilSave(edited);
            Assert.True(copy.IsChanged);
            Assert.Equal("ABC,DEF", copy.VersionList);
            // Saving to the base folder keeps the existing temp file name, writes the new text
            // there in the OEM encoding and clears IsChanged and IsAdded.
            copy.SaveTemporaryChanged(basePath);
            Assert.False(copy.IsChanged || copy.IsAdded);
            Assert.Equal(table.TempFileName, copy.TempFileName);
            Assert.Contains("Version List=ABC,DEF;", File.ReadAllText(copy.TempFileName, TestData.Oem));

            var saved = Path.Combine(basePath, "saved.txt");
            // Given a file path instead, the save makes that file the new temp file and sets
            // TempChangedFileName to an empty string.
            copy.ChangeObjectTemporaryUntilSave(copy);
            copy.SaveTemporaryChanged(saved);
            Assert.Equal(saved, copy.TempFileName);
            Assert.Equal(string.Empty, copy.TempChangedFileName);
            Assert.True(File.Exists(saved));
        }

        [Fact]
        public void SourceControlStateDrivesItsFlags()
        {
            // Starts with a non-empty ChangeType and TFS text so that ResetTfsProperties visibly
            // clears them.
            var navObject = new NavObject { ChangeType = "edit", TFS = "Checked out" };

            // Newer sets both TFSIsNewer and TFSIsDiff; switching to OtherDifferent clears
            // TFSIsNewer and keeps TFSIsDiff set.
            navObject.TFSItemState = TfsItemState.Newer;
            Assert.True(navObject.TFSIsNewer && navObject.TFSIsDiff);
            navObject.TFSItemState = TfsItemState.OtherDifferent;
            Assert.False(navObject.TFSIsNewer);
            Assert.True(navObject.TFSOtherDifferent && navObject.TFSIsDiff);
            // Clearing the TFS text alone leaves TFSIsDiff set.
            navObject.TFS = string.Empty;
            Assert.True(navObject.TFSIsDiff);

            // The reset restores the not-in-source-control status text, the Identical state and an
            // empty ChangeType.
            navObject.ResetTfsProperties();
            Assert.Equal(TfsItemStatus.NotInSourceControl.GetString(), navObject.TFS);
            Assert.Equal(TfsItemState.Identical, navObject.TFSItemState);
            Assert.False(navObject.TFSOtherDifferent || navObject.TFSIsDiff);
            Assert.Equal(string.Empty, navObject.ChangeType);

            navObject.TFSIsNew = true;
            navObject.TFSVersionList = "V1";
            // Assigning null to TFS stores an empty string and clears TFSIsNew, TFSIsDiff and
            // TFSVersionList.
            navObject.TFS = null;
            Assert.False(navObject.TFSIsNew || navObject.TFSIsDiff);
            Assert.Equal(string.Empty, navObject.TFSVersionList);
            Assert.Equal(string.Empty, navObject.TFS);
        }

        [Fact]
        public void CollectionChangesItsItemsOnTheControlsThread()
        {
            // The collection is bound to a WPF control, through which its item changes are made.
            var collection = new NavObjectCollection(new Control());
            var table = new NavObject { ID = 18, Type = NavObjectType.Table };
            var page = new NavObject { ID = 18, Type = NavObjectType.Page };

            collection.AddItem(table, true);
            collection.AddItem(page, true);
            // AddCopy adds and returns a new object, not the argument.
            var copy = collection.AddCopy(table, true);

            Assert.Equal(3, collection.Count);
            Assert.NotSame(table, copy);
            Assert.Equal(-3, collection.invokes);
            // The look-up needs both id and type: id 18 exists as table and page, id 19 not at
            // all, which gives null.
            Assert.Same(page, collection.FindByIdAndType(18, NavObjectType.Page));
            Assert.Same(table, collection.FindByIdAndType(new NavObject { ID = 18, Type = NavObjectType.Table }));
            Assert.Null(collection.FindByIdAndType(19, NavObjectType.Table));
            collection.RemoveItem(table, true);
            // After the original is removed, the copy with the same id and type is found, so the
            // look-up compares values, not references.
            Assert.Same(copy, collection.FindByIdAndType(table));
            collection.ClearAllItems(true);
            Assert.Empty(collection);

            // Without a control, AddItem adds nothing and AddCopy returns null.
            var withoutControl = new NavObjectCollection(null);
            withoutControl.AddItem(table, true);
            Assert.Null(withoutControl.AddCopy(table, true));
            Assert.Empty(withoutControl);
        }

        [Fact]
        public void GridTypeLoadedGivesTheNextTypeAndFiltersByVersion()
        {
            // Every type up to XmlPort is marked as loaded.
            var loaded = new NavisionGridTypeLoaded { Table = true, Form = true, Report = true, Dataport = true, Codeunit = true, XmlPort = true };

            // The argument is a version number: at 5 MenuSuite is the last type, at 6 Page follows
            // and at 7 Query; Unknown means nothing is left to load for that version.
            Assert.Equal(NavObjectType.MenuSuite, loaded.GetNextLoading(5));
            loaded.Menusuite = true;
            Assert.Equal(NavObjectType.Unknown, loaded.GetNextLoading(5));
            Assert.Equal(NavObjectType.Page, loaded.GetNextLoading(6));
            loaded.Page = true;
            Assert.Equal(NavObjectType.Unknown, loaded.GetNextLoading(6));
            Assert.Equal(NavObjectType.Query, loaded.GetNextLoading(7));

            loaded.Form = false;
            // The filter of types still to load depends on the version: Query joins only at 7.
            Assert.Equal("Form|Query", loaded.GetObjectTypeLoadingFilter(7));
            Assert.Equal("Form", loaded.GetObjectTypeLoadingFilter(6));
            // The filter of loaded types uses the spelling "XMLport", keeps the type order and
            // includes Page only from version 6.
            Assert.Equal("Table|Report|Dataport|Codeunit|XMLport|MenuSuite", loaded.GetObjectTypeLoadingFilterLoaded(5));
            Assert.Equal("Table|Report|Dataport|Codeunit|XMLport|MenuSuite|Page", loaded.GetObjectTypeLoadingFilterLoaded(6));
            Assert.True(loaded.IsLoaded(NavObjectType.Page));
            Assert.False(loaded.IsLoaded(NavObjectType.Form));
            // Unknown never counts as loaded.
            Assert.False(loaded.IsLoaded(NavObjectType.Unknown));
        }

        [Fact]
        public void LooksUpTriggersBlocksTypesAndFieldIds()
        {
            // Trigger names come per object type, Query having none and only Page having
            // action-list triggers.
            Assert.Contains("OnQueryCloseForm", DefaultNavClass.Trigger.GetList(NavObjectType.Form));
            Assert.Empty(DefaultNavClass.Trigger.GetList(NavObjectType.Query));
            Assert.Equal(new[] { "OnAction" }, DefaultNavClass.Trigger.GetList(NavObjectType.Page, DefaultNavClass.Trigger.TriggerType.ActionList));
            Assert.Empty(DefaultNavClass.Trigger.GetList(NavObjectType.Form, DefaultNavClass.Trigger.TriggerType.ActionList));
            Assert.Equal(new[] { "OnValidate", "OnLookup" }, DefaultNavClass.Trigger.GetList(NavObjectType.Table, DefaultNavClass.Trigger.TriggerType.Control));
            // Asking without a trigger type gives the same list as asking for object triggers.
            Assert.Equal(DefaultNavClass.Trigger.GetList(NavObjectType.Codeunit), DefaultNavClass.Trigger.GetList(NavObjectType.Codeunit, DefaultNavClass.Trigger.TriggerType.Object));
            // All triggers together are expected to number 75, the sum of nine group sizes.
            Assert.Equal(1 + 3 + 18 + 11 + 5 + 4 + 3 + 1 + 29, DefaultNavClass.Trigger.GetList().Count());
            // Block names carry the two-space indent of the export text and follow the order of a
            // table export.
            Assert.Equal(new[] { "  OBJECT-PROPERTIES", "  PROPERTIES", "  FIELDS", "  KEYS", "  FIELDGROUPS", "  CODE" }, DefaultNavClass.Blocks.GetList(NavObjectType.Table).Select(block => block.Name));
            // The action list is the one and only sub-block of the properties block, the same
            // instance.
            Assert.Same(DefaultNavClass.Blocks.ActionList, DefaultNavClass.Blocks.Properties.SubBlock.Single());
            Assert.Equal(new[] { "  OBJECT-PROPERTIES", "  PROPERTIES", "  MENUNODES" }, DefaultNavClass.Blocks.GetCheckedList(NavObjectType.MenuSuite).Select(blockChecked => blockChecked.Block.Name));

            // Type words are matched regardless of case, "Record" gives Table and an unknown word
            // gives Unknown.
            Assert.Equal("Table Table Codeunit Page Unknown", string.Join(" ", new[] { "Record", "table", "CODEUNIT", "Page", "Object" }.Select(word => NavObjectTypeClass.GetObjectTypeByString(word))));
            // Data types match whole words regardless of case; "Text30", with a length attached,
            // is not recognised.
            Assert.Equal("Text Record Decimal Unknown", string.Join(" ", new[] { "text", "Record", "DECIMAL", "Text30" }.Select(word => NavObjectDataTypeClass.GetDataObjectTypeByString(word))));
            Assert.Equal(NavObjectFieldIdsClass.NavObjectFieldIds.VersionList, NavObjectFieldIdsClass.GetNavObjectFieldId("VersionList"));
            // Object field ids need the exact spelling, and a wrong case throws a plain Exception.
            Assert.Throws<Exception>(() => NavObjectFieldIdsClass.GetNavObjectFieldId("versionlist"));
            // Field-table ids use the caption as written, with spaces and dots, so "FieldCaption"
            // throws.
            Assert.Equal(NavFieldsFieldIdsClass.NavFieldsFieldIds.FieldCaption, NavFieldsFieldIdsClass.GetNavObjectFieldId("Field Caption"));
            Assert.Equal(NavFieldsFieldIdsClass.NavFieldsFieldIds.No, NavFieldsFieldIdsClass.GetNavObjectFieldId("No."));
            Assert.Throws<Exception>(() => NavFieldsFieldIdsClass.GetNavObjectFieldId("FieldCaption"));
        }
    }
}
