/*
 * Holds the fixed vocabulary of an exported object text: trigger names for each object type, the
 * section blocks each type is built from, and property line prefixes. Callers pick a list by
 * NavObjectType and, for triggers, also by TriggerType. GetList(type, triggerType) dispatches to
 * the object, control or action lists. Every trigger list is a new List on each call. Block
 * instances are built once and cached in static fields, so all block lists share the same objects.
 * A type with no matching case gets an empty list, never null.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace selsanex.NavObjectEditorLibrary.NavObjectClasses
{
  /// <summary>
  /// Class stores default strings of Navision Object
  /// </summary>
  public static class DefaultNavClass
  {
    /// <summary>
    /// Contains strings of default trigger functions
    /// </summary>
    public static class Trigger
    {

      /// <summary>
      /// Contains method to join all rigger functions
      /// </summary>
      /// <returns>list of strings of universal trigger functions</returns>
      public static IEnumerable<string> GetList()
      {
        // Appends the lists in this fixed order: the seven object-level lists, then the action
        // list, then the merged control lists. AddRange keeps duplicates, so a name shared by
        // several types appears more than once. For example, OnInit appears once from Form and
        // once from Page.
        var joinStrings =
          new List<string>();
        joinStrings.AddRange(Codeunit.GetList());
        joinStrings.AddRange(Dataport.GetList());
        joinStrings.AddRange(Form.GetList());
        joinStrings.AddRange(Page.GetList());
        joinStrings.AddRange(Report.GetList());
        joinStrings.AddRange(Table.GetList());
        joinStrings.AddRange(XMLport.GetList());
        joinStrings.AddRange(ActionList.GetList());
        // The parameterless Control.GetList already merges six control lists. Its names therefore
        // arrive here as one run, with their own duplicates such as OnValidate kept.
        joinStrings.AddRange(Control.GetList());
        return joinStrings;
      }

      /// <summary>
      /// Contains method to join trigger functions by nav object type
      /// </summary>
      /// <param name="type">Type of NavObject</param>
      /// <returns>list of strings of universal trigger functions of certain type</returns>
      public static IEnumerable<string> GetList(NavObjectType type)
      {
        // Starts as an empty list, so a type with no case returns zero names instead of null.
        // MenuSuite has no case here and yields an empty sequence.
        IEnumerable<string> joinStrings =
          new List<string>();
        switch(type)
        {
          case NavObjectType.Codeunit:
            joinStrings = Codeunit.GetList();
            break;
          case NavObjectType.Dataport:
            joinStrings = Dataport.GetList();
            break;
          case NavObjectType.Form:
            joinStrings = Form.GetList();
            break;
          case NavObjectType.Page:
            joinStrings = Page.GetList();
            break;
          case NavObjectType.Table:
            joinStrings = Table.GetList();
            break;
          case NavObjectType.XMLport:
            joinStrings = XMLport.GetList();
            break;
          case NavObjectType.Report:
            joinStrings = Report.GetList();
            break;
          // Query matches but assigns nothing, so it keeps the empty list set above.
          case NavObjectType.Query:
            break;
        }
        return joinStrings;
      }

      /// <summary>
      /// Contains method to join trigger functions by nav object property type
      /// </summary>
      /// <param name="type">Type of NavObject</param>
      /// <param name="triggerType">Type of NavObject property</param>
      /// <returns>list of strings of universal trigger functions of certain type of nav object property</returns>
      public static IEnumerable<string> GetList(NavObjectType type, TriggerType triggerType)
      {
        // Chooses the trigger family first and the object type second. Object delegates to
        // GetList(type) and Control to Control.GetList(type). ActionList gives OnAction only for
        // Page. Any other pairing, such as Form with ActionList, returns the initial empty list.
        IEnumerable<string> joinStrings =
          new List<string>();
        switch (triggerType)
        {
          case TriggerType.Object:
            joinStrings = GetList(type);
            break;
          case TriggerType.Control:
            joinStrings = Control.GetList(type);
            break;
          case TriggerType.ActionList:
            // Only Page has a case in this inner switch. For every other type nothing matches, and
            // the outer empty list is returned.
            switch (type)
            {
              case NavObjectType.Page:
                // Calls the parameterless ActionList.GetList directly.
                // ActionList.GetList(NavObjectType.Page) would give the same single name.
                joinStrings = ActionList.GetList();
                break;
            }
            break;
        }
        return joinStrings;
      }

      #region Table
      /// <summary>
      /// Contains strings of trigger functions of NavObject type of Table
      /// </summary>
      public static class Table
      {
        /// <summary>
        /// Each value equals its constant's name. GetList returns the four names in this
        /// declaration order.
        /// </summary>
        public const string OnInsert = "OnInsert";
        public const string OnModify = "OnModify";
        public const string OnDelete = "OnDelete";
        public const string OnRename = "OnRename";
        /// <summary>
        /// Contains method to join trigger functions of NavObject type of Table
        /// </summary>
        /// <returns>List of strings of trigger functions of NavObject type of Table</returns>
        public static IEnumerable<string> GetList()
        {
          // A new List is built on each call, so a caller may add to or remove from the result
          // without affecting later calls or other callers.
          return new List<string>
          {
            OnInsert,
            OnModify,
            OnDelete,
            OnRename
          };
        }
      }
      #endregion

      #region Dataport
      /// <summary>
      /// Contains strings of trigger functions of NavObject type of Dataport
      /// </summary>
      public static class Dataport
      {
        /// <summary>
        /// Object-level Dataport triggers only. The per-data-item triggers such as OnPreDataItem
        /// sit in Control.Dataport.
        /// </summary>
        public const string OnInitDataport = "OnInitDataport";
        public const string OnPreDataport = "OnPreDataport";
        public const string OnPostDataport = "OnPostDataport";
        /// <summary>
        /// Contains method to join trigger functions of NavObject type of Dataport
        /// </summary>
        /// <returns>List of strings of trigger functions of NavObject type of Dataport</returns>
        public static IEnumerable<string> GetList()
        {
          // Three names, in declaration order, in a fresh list on each call.
          return new List<string>
                   {
                     OnInitDataport,
                     OnPreDataport,
                     OnPostDataport
                   };
        }
      }
      #endregion

      #region XMLport
      /// <summary>
      /// Contains strings of trigger functions of NavObject type of Xmlport
      /// </summary>
      public static class XMLport
      {
        /// <summary>
        /// Object-level XMLport triggers. The element-level names with Import:: and Export::
        /// prefixes sit in Control.XMLport.
        /// </summary>
        public const string OnInitXMLport = "OnInitXMLport";
        public const string OnPreXMLport = "OnPreXMLport";
        public const string OnPostXMLport = "OnPostXMLport";
        /// <summary>
        /// Contains method to join trigger functions of NavObject type of Xmlport
        /// </summary>
        /// <returns>List of strings of trigger functions of NavObject type of Xmlport</returns>
        public static IEnumerable<string> GetList()
        {
          // Returns the three object triggers in declaration order.
          return new List<string>
                   {
                     OnInitXMLport,
                     OnPreXMLport,
                     OnPostXMLport
                   };
        }
      }
      #endregion

      #region Codeunit
      /// <summary>
      /// Contains strings of trigger functions of NavObject type of Codeunit
      /// </summary>
      public static class Codeunit
      {
        /// <summary>
        /// A codeunit has this single object trigger and no control list.
        /// Control.GetList(NavObjectType.Codeunit) therefore matches no case and yields an empty
        /// sequence.
        /// </summary>
        public const string OnRun = "OnRun";
        /// <summary>
        /// Contains method to join trigger functions of NavObject type of Codeunit
        /// </summary>
        /// <returns>List of strings of trigger functions of NavObject type of Codeunit</returns>
        public static IEnumerable<string> GetList()
        {
          // A one-element list, so Trigger.GetList(NavObjectType.Codeunit) always yields exactly
          // one name.
          return new List<string>
          {
            OnRun
          };
        }
      }
      #endregion

      #region Report
      /// <summary>
      /// Contains strings of trigger functions of NavObject type of Report
      /// </summary>
      public static class Report
      {
        /// <summary>
        /// OnCreateHyperlink and OnHyperlink hold the same values as the Form constants of those
        /// names. The combined Trigger.GetList therefore contains each of them twice.
        /// </summary>
        public const string OnInitReport = "OnInitReport";
        public const string OnPreReport = "OnPreReport";
        public const string OnPostReport = "OnPostReport";
        public const string OnCreateHyperlink = "OnCreateHyperlink";
        public const string OnHyperlink = "OnHyperlink";
        /// <summary>
        /// Contains method to join trigger functions of NavObject type of Report
        /// </summary>
        /// <returns>List of strings of trigger functions of NavObject type of Report</returns>
        public static IEnumerable<string> GetList()
        {
          // Five names. The two hyperlink triggers come last, after the init, pre and post
          // triggers.
          return new List<string>
                   {
                     OnInitReport,
                     OnPreReport,
                     OnPostReport,
                     OnCreateHyperlink,
                     OnHyperlink
                   };
        }
      }
      #endregion

      #region Page
      /// <summary>
      /// Contains strings of trigger functions of NavObject type of Page
      /// </summary>
      public static class Page
      {
        /// <summary>
        /// Page shares eight values with Form: OnInit, OnFindRecord, OnNextRecord,
        /// OnAfterGetRecord, OnNewRecord, OnInsertRecord, OnModifyRecord and OnDeleteRecord. The
        /// open, close and query-close names differ.
        /// </summary>
        public const string OnInit = "OnInit";
        public const string OnOpenPage = "OnOpenPage";
        public const string OnClosePage = "OnClosePage";
        public const string OnFindRecord = "OnFindRecord";
        public const string OnNextRecord = "OnNextRecord";
        public const string OnAfterGetRecord = "OnAfterGetRecord";
        public const string OnNewRecord = "OnNewRecord";
        public const string OnInsertRecord = "OnInsertRecord";
        public const string OnModifyRecord = "OnModifyRecord";
        public const string OnDeleteRecord = "OnDeleteRecord";
        public const string OnQueryClosePage = "OnQueryClosePage";
        /// <summary>
        /// Contains method to join trigger functions of NavObject type of Page
        /// </summary>
        /// <returns>List of strings of trigger functions of NavObject type of Page</returns>
        public static IEnumerable<string> GetList()
        {
          // Eleven names, in the order declared above.
          return new List<string>
                   {
                     OnInit,OnOpenPage,OnClosePage,OnFindRecord,OnNextRecord,OnAfterGetRecord
                     ,OnNewRecord,OnInsertRecord,OnModifyRecord,OnDeleteRecord,OnQueryClosePage
                   };
        }
      }
      #endregion

      #region Form
      /// <summary>
      /// Contains strings of trigger functions of NavObject type of Form
      /// </summary>
      public static class Form
      {
        /// <summary>
        /// Form has the largest object-level set, eighteen constants.
        /// </summary>
        public const string OnInit = "OnInit";
        public const string OnOpenForm = "OnOpenForm";
        public const string OnCloseForm = "OnCloseForm";
        public const string OnQueryCloseForm = "OnQueryCloseForm";
        public const string OnActivateForm = "OnActivateForm";
        public const string OnDectivateForm = "OnDeactivateForm";
        public const string OnFindRecord = "OnFindRecord";
        public const string OnNextRecord = "OnNextRecord";
        public const string OnAfterGetRecord = "OnAfterGetRecord";
        public const string OnAfterGetCurrRecord = "OnAfterGetCurrRecord";
        public const string OnBeforePutRecord = "OnBeforePutRecord";
        public const string OnNewRecord = "OnNewRecord";
        public const string OnInsertRecord = "OnInsertRecord";
        public const string OnModifyRecord = "OnModifyRecord";
        public const string OnDeleteRecord = "OnDeleteRecord";
        public const string OnTimer = "OnTimer";
        public const string OnCreateHyperlink = "OnCreateHyperlink";
        public const string OnHyperlink = "OnHyperlink";
        /// <summary>
        /// Contains method to join trigger functions of NavObject type of Form
        /// </summary>
        /// <returns>List of strings of trigger functions of NavObject type of Form</returns>
        public static IEnumerable<string> GetList()
        {
          // Eighteen names in declaration order. Trigger.GetList places this whole run right after
          // the Dataport names.
          return new List<string>
                   {
                     OnInit,OnOpenForm,OnCloseForm,OnQueryCloseForm,OnActivateForm,OnDectivateForm,OnFindRecord,
                     OnNextRecord,OnAfterGetRecord,OnAfterGetCurrRecord,OnBeforePutRecord,OnNewRecord,OnInsertRecord,
                     OnModifyRecord,OnDeleteRecord,OnTimer,OnCreateHyperlink,OnHyperlink
                   };
        }
      }
      #endregion

      #region ActionList
      /// <summary>
      /// Contains strings of actions functions
      /// </summary>
      public static class ActionList
      {
        /// <summary>
        /// OnAction is the only action trigger. It is the single name any action list returns.
        /// </summary>
        public const string OnAction = "OnAction";
        /// <summary>
        /// Contains method to join actions functions
        /// </summary>
        /// <returns>List of strings of actions functions</returns>
        public static IEnumerable<string> GetList()
        {
          // Used by Trigger.GetList() and by the Page branch of Trigger.GetList(type,
          // TriggerType.ActionList).
          return new List<string>
          {
            OnAction
          };
        }
        /// <summary>
        /// Contains method to join actions functions
        /// </summary>
        /// <returns>List of strings of actions functions whith Menusuite type</returns>
        public static IEnumerable<string> GetList(NavObjectType type)
        {
          // Only Page fills the list. Every other case listed below, and any type not listed,
          // leaves the empty list. For example, GetList(NavObjectType.MenuSuite) yields zero
          // names.
          IEnumerable<string> joinStrings =
             new List<string>();
          switch (type)
          {
            case NavObjectType.Page:
              joinStrings = GetList();
              break;
            case NavObjectType.Table:
              break;
            case NavObjectType.Form:
              break;
            case NavObjectType.Report:
              break;
            case NavObjectType.Dataport:
              break;
            case NavObjectType.Codeunit:
              break;
            case NavObjectType.XMLport:
              break;
            case NavObjectType.MenuSuite:
              break;
            case NavObjectType.Query:
              break;
          }
          // Always returns a list object, either the shared result of GetList() for Page or the
          // empty list created above.
          return joinStrings;
        }
      }
      #endregion

      #region Control trigger
      /// <summary>
      /// Contains strings of control trigger functions
      /// </summary>
      public static class Control
      {
        /// <summary>
        /// Contains method to join control trigger functions
        /// </summary>
        /// <returns>List of strings of control trigger functions</returns>
        public static IEnumerable<string> GetList()
        {
          // Inside Control, the names Dataport, Form, Page, Report, Table and XMLport refer to
          // Control's own nested classes, not to the object-level classes of Trigger, because the
          // innermost enclosing class is searched first. The result therefore holds control
          // triggers only. Duplicates are kept; OnValidate appears once each from Table, Form and
          // Page.
          var joinStrings =
            new List<string>();
          joinStrings.AddRange(Dataport.GetList());
          joinStrings.AddRange(Form.GetList());
          joinStrings.AddRange(Page.GetList());
          joinStrings.AddRange(Report.GetList());
          joinStrings.AddRange(Table.GetList());
          joinStrings.AddRange(XMLport.GetList());
          return joinStrings;
        }
        /// <summary>
        /// Contains method to join control trigger functions of certain type
        /// </summary>
        /// <returns>List of strings of control trigger functions of certain type</returns>
        public static IEnumerable<string> GetList(NavObjectType type)
        {
          // Same dispatch as Trigger.GetList(type), but over the control classes. Codeunit and
          // MenuSuite have no case, and Query assigns nothing, so all three return an empty list.
          IEnumerable<string> joinStrings =
              new List<string>();
          switch (type)
          {
            case NavObjectType.Dataport:
              joinStrings = Dataport.GetList();
              break;
            case NavObjectType.Form:
              joinStrings = Form.GetList();
              break;
            case NavObjectType.Page:
              joinStrings = Page.GetList();
              break;
            case NavObjectType.Table:
              joinStrings = Table.GetList();
              break;
            case NavObjectType.XMLport:
              joinStrings = XMLport.GetList();
              break;
            case NavObjectType.Report:
              joinStrings = Report.GetList();
              break;
            case NavObjectType.Query:
              break;
          }
          // The returned sequence is a new list from the chosen class or the empty default, never
          // null.
          return joinStrings;
        }

        #region Table
        /// <summary>
        /// Contains strings of control trigger functions of NavObject type of Table
        /// </summary>
        public static class Table
        {
          /// <summary>
          /// Field-level table triggers. OnValidate and OnLookup share their values with the Form
          /// and Page control constants of the same names.
          /// </summary>
          public const string OnValidate = "OnValidate";
          public const string OnLookup = "OnLookup";
          /// <summary>
          /// Contains method to join control trigger functions of NavObject type of Table
          /// </summary>
          /// <returns>List of strings of control trigger functions of NavObject type of Table</returns>
          public static IEnumerable<string> GetList()
          {
            // Two names, OnValidate first and OnLookup second.
            return new List<string>
          {
            OnValidate,
            OnLookup
          };
          }
        }
        #endregion

        #region Form
        /// <summary>
        /// Contains strings of control trigger functions of NavObject type of Form
        /// </summary>
        public static class Form
        {
          /// <summary>
          /// Control triggers of a form, eleven in all. They cover activation, formatting, input,
          /// validation, lookup, drill-down and assist-edit.
          /// </summary>
          public const string OnActivate = "OnActivate";
          public const string OnDeactivate = "OnDeactivate";
          public const string OnFormat = "OnFormat";
          public const string OnBeforeInput = "OnBeforeInput";
          public const string OnInputChange = "OnInputChange";
          public const string OnAfterInput = "OnAfterInput";
          public const string OnValidate = "OnValidate";
          public const string OnAfterValidate = "OnAfterValidate";
          public const string OnLookup = "OnLookup";
          public const string OnDrillDown = "OnDrillDown";
          public const string OnAssistEdit = "OnAssistEdit";
          /// <summary>
          /// Contains method to join control trigger functions of NavObject type of Form
          /// </summary>
          /// <returns>List of strings of control trigger functions of NavObject type of Form</returns>
          public static IEnumerable<string> GetList()
          {
            // Returns the eleven names in the order declared above.
            return new List<string>
          {
            OnActivate,
            OnDeactivate,
            OnFormat,
            OnBeforeInput,
            OnInputChange,
            OnAfterInput,
            OnValidate,
            OnAfterValidate,
            OnLookup,
            OnDrillDown,
            OnAssistEdit
          };
          }
        }
        #endregion

        #region Page
        /// <summary>
        /// Contains strings of control trigger functions of NavObject type of Page
        /// </summary>
        public static class Page
        {
          public const string OnValidate = "OnValidate";
          public const string OnLookup = "OnLookup";
          public const string OnDrillDown = "OnDrillDown";
          public const string OnAssistEdit = "OnAssistEdit";
          /// <summary>
          /// OnControlAddIn appears only in the Page control list, not in any other list in this
          /// class.
          /// </summary>
          public const string OnControlAddIn = "OnControlAddIn";
          /// <summary>
          /// Contains method to join control trigger functions of NavObject type of Page
          /// </summary>
          /// <returns>List of strings of control trigger functions of NavObject type of Page</returns>
          public static IEnumerable<string> GetList()
          {
            // Five names. The first four share their values with Form control triggers.
            return new List<string>
          {
            OnValidate,
            OnLookup,
            OnDrillDown,
            OnAssistEdit,
            OnControlAddIn
          };
          }
        }
        #endregion

        #region XMLport
        /// <summary>
        /// Contains strings of control trigger functions of NavObject type of XMLport
        /// </summary>
        public static class XMLport
        {
          /// <summary>
          /// The Import:: and Export:: prefixes are part of the stored values, unlike every other
          /// trigger name in this class.
          /// </summary>
          public const string Import_OnAfterAssignVariable = "Import::OnAfterAssignVariable";
          public const string Export_OnBeforePassVariable = "Export::OnBeforePassVariable";
          /// <summary>
          /// Contains method to join control trigger functions of NavObject type of XMLport
          /// </summary>
          /// <returns>List of strings of control trigger functions of NavObject type of XMLport</returns>
          public static IEnumerable<string> GetList()
          {
            // Two names, import before export.
            return new List<string>
          {
            Import_OnAfterAssignVariable,
            Export_OnBeforePassVariable
          };
          }
        }
        #endregion

        #region Dataport
        /// <summary>
        /// Contains strings of control trigger functions of NavObject type of Dataport
        /// </summary>
        public static class Dataport
        {
          /// <summary>
          /// Per-data-item Dataport triggers. OnPreDataItem and OnPostDataItem have the same values
          /// as in Control.Report, so Control.GetList() lists each of them twice.
          /// </summary>
          public const string OnPreDataItem = "OnPreDataItem";
          public const string OnBeforeExportRecord = "OnBeforeExportRecord";
          public const string OnAfterExportRecord = "OnAfterExportRecord";
          public const string OnBeforeImportRecord = "OnBeforeImportRecord";
          public const string OnAfterImportRecord = "OnAfterImportRecord";
          public const string OnPostDataItem = "OnPostDataItem";
          /// <summary>
          /// Contains method to join control trigger functions of NavObject type of Dataport
          /// </summary>
          /// <returns>List of strings of control trigger functions of NavObject type of Dataport</returns>
          public static IEnumerable<string> GetList()
          {
            // Six names, ordered pre, export pair, import pair, post.
            return new List<string>
          {
            OnPreDataItem,
            OnBeforeExportRecord,
            OnAfterExportRecord,
            OnBeforeImportRecord,
            OnAfterImportRecord,
            OnPostDataItem
          };
          }
        }
        #endregion

        #region Report
        /// <summary>
        /// Contains strings of control trigger functions of NavObject type of Report
        /// </summary>
        public static class Report
        {
          /// <summary>
          /// OnAfterGetRecord here has the same value as the object-level Form and Page constants.
          /// Trigger.GetList() therefore repeats it across families.
          /// </summary>
          public const string OnPreDataItem = "OnPreDataItem";
          public const string OnAfterGetRecord = "OnAfterGetRecord";
          public const string OnPostDataItem = "OnPostDataItem";
          /// <summary>
          /// Contains method to join control trigger functions of NavObject type of Report
          /// </summary>
          /// <returns>List of strings of control trigger functions of NavObject type of Report</returns>
          public static IEnumerable<string> GetList()
          {
            // Three names: pre, after-get and post data item.
            return new List<string>
          {
            OnPreDataItem,
            OnAfterGetRecord,
            OnPostDataItem
          };
          }
        }
        #endregion
      }
      #endregion

      /// <summary>
      /// Selects the family that GetList(type, triggerType) draws from. Object gives object-level
      /// triggers, Control gives control triggers, and ActionList gives OnAction for pages.
      /// </summary>
      public enum TriggerType
      {
        Object,
        Control,
        ActionList
      }
    }

    /// <summary>
    /// Contains strings of blocks of Navision Object
    /// </summary>
    public static class Blocks
    {
      /// <summary>
      /// Backing fields for the lazily built blocks below. Each stays null until its property is
      /// first read, then holds the one instance returned from then on.
      /// </summary>
      private static Block _fieldGroups;
      private static Block _actionList;
      private static Block _controls;
      private static Block _objectProperties;
      private static Block _properties;
      private static Block _fields;
      private static Block _keys;
      private static Block _code;
      private static Block _events;
      private static Block _elements;
      private static Block _requestForm;
      private static Block _requestPage;
      private static Block _dataItems;
      private static Block _menuNodes;

      /// <summary>
      /// Concatenates the block lists of seven object types, in the same order as
      /// Trigger.GetList(). The same cached Block objects recur; ObjectProperties, for instance,
      /// appears seven times. The Menusuite and Query lists are not included.
      /// </summary>
      public static IEnumerable<Block> GetList()
      {
        var joinBlocks =
           new List<Block>();
        joinBlocks.AddRange(Codeunit.GetList());
        joinBlocks.AddRange(Dataport.GetList());
        joinBlocks.AddRange(Form.GetList());
        joinBlocks.AddRange(Page.GetList());
        joinBlocks.AddRange(Report.GetList());
        joinBlocks.AddRange(Table.GetList());
        joinBlocks.AddRange(XMLport.GetList());
        return joinBlocks;
      }

      /// <summary>
      /// Unlike the trigger switches, this one also covers MenuSuite and Query. A type with no case
      /// returns the empty list created above.
      /// </summary>
      public static IEnumerable<Block> GetList(NavObjectType type)
      {
        IEnumerable<Block> joinBlocks =
            new List<Block>();
        switch (type)
        {
          case NavObjectType.Codeunit:
            joinBlocks = Codeunit.GetList();
            break;
          case NavObjectType.Dataport:
            joinBlocks = Dataport.GetList();
            break;
          case NavObjectType.Form:
            joinBlocks = Form.GetList();
            break;
          case NavObjectType.MenuSuite:
            joinBlocks = Menusuite.GetList();
            break;
          case NavObjectType.Page:
            joinBlocks = Page.GetList();
            break;
          case NavObjectType.Table:
            joinBlocks = Table.GetList();
            break;
          case NavObjectType.XMLport:
            joinBlocks = XMLport.GetList();
            break;
          case NavObjectType.Query:
            joinBlocks = Query.GetList();
            break;
          case NavObjectType.Report:
            joinBlocks = Report.GetList();
            break;
        }
        return joinBlocks;
      }

      /// <summary>
      /// Wraps each block of the type in a new BlockChecked with IsChecked set to false. Select is
      /// deferred, so every enumeration of the result creates fresh wrappers. IsChecked changes
      /// persist only on a materialized copy, such as one made with ToList.
      /// </summary>
      public static IEnumerable<BlockChecked> GetCheckedList(NavObjectType type)
      {
        return GetList(type).Select(block => new BlockChecked(block));
      }

      public static Block FieldGroups
      {
        get
        {
          // Returns the cached block when already built; otherwise it creates the block and stores
          // it. Every later read returns that same object, so a change to its properties shows up
          // in every list that contains it. All the block properties below follow this pattern.
          if (_fieldGroups != null)
            return _fieldGroups;
          // StartPosition 2 matches the two leading spaces in the name and brace strings. SubBlock
          // stays null for every block except Properties, so any walk over sub-blocks needs a null
          // check.
          _fieldGroups = new Block { Name = "  FIELDGROUPS",
            BlockBeginString = "  {",
            BlockEndString = "  }",
            StartPosition = 2
          };
          return _fieldGroups;
        }
      }

      public static Block ActionList
      {
        get
        {
          if (_actionList != null)
            return _actionList;
          // Nested one level deeper than the other blocks: each string has four leading spaces,
          // hence StartPosition 4. The Name is the same text as
          // SpecificProperties.ObjectSpecificProperty.ActionList.
          _actionList = new Block
          {
            Name = "    ActionList=ACTIONS",
            BlockBeginString = "    {",
            BlockEndString = "    }",
            StartPosition = 4
          };
          return _actionList;
        }
      }

      public static Block Controls
      {
        get
        {
          if (_controls != null)
            return _controls;
          _controls = new Block
          {
            Name = "  CONTROLS",
            BlockBeginString = "  {",
            BlockEndString = "  }",
            StartPosition = 2
          };
          return _controls;
        }
      }

      public static Block ObjectProperties
      {
        get
        {
          if (_objectProperties != null)
            return _objectProperties;
          _objectProperties = new Block
          {
            Name = "  OBJECT-PROPERTIES",
            BlockBeginString = "  {",
            BlockEndString = "  }",
            StartPosition = 2
          };
          return _objectProperties;
        }
      }

      public static Block Properties
      {
        get 
        { 
          if (_properties != null)
            return _properties;
          // The only block with sub-blocks. Building Properties first reads the ActionList
          // property, so Properties.SubBlock[0] and Blocks.ActionList are always the same object.
          _properties = new Block
          {
            Name = "  PROPERTIES",
            BlockBeginString = "  {",
            BlockEndString = "  }",
            StartPosition = 2,
            SubBlock = new List<Block>{ActionList}
          };
          return _properties; 
        }
      }

      public static Block Fields
      {
        get
        {
          if (_fields != null)
            return _fields;
          _fields = new Block
          {
            Name = "  FIELDS",
            BlockBeginString = "  {",
            BlockEndString = "  }",
            StartPosition = 2
          };
          return _fields;
        }
      }

      public static Block Keys
      {
        get
        {
          if (_keys != null)
            return _keys;
          _keys = new Block
          {
            Name = "  KEYS",
            BlockBeginString = "  {",
            BlockEndString = "  }",
            StartPosition = 2
          };
          return _keys;
        }
      }

      public static Block Code
      {
        get
        {
          if (_code != null)
            return _code;
          _code = new Block
          {
            Name = "  CODE",
            BlockBeginString = "  {",
            BlockEndString = "  }",
            StartPosition = 2
          };
          return _code;
        }
      }

      public static Block Events
      {
        get
        {
          if (_events != null)
            return _events;
          _events = new Block
          {
            Name = "  EVENTS",
            BlockBeginString = "  {",
            BlockEndString = "  }",
            StartPosition = 2
          };
          return _events;
        }
      }

      public static Block Elements
      {
        get
        {
          if (_elements != null)
            return _elements;
          _elements = new Block
          {
            Name = "  ELEMENTS",
            BlockBeginString = "  {",
            BlockEndString = "  }",
            StartPosition = 2
          };
          return _elements;
        }
      }

      public static Block RequestForm
      {
        get
        {
          if (_requestForm != null)
            return _requestForm;
          _requestForm = new Block
          {
            Name = "  REQUESTFORM",
            BlockBeginString = "  {",
            BlockEndString = "  }",
            StartPosition = 2
          };
          return _requestForm;
        }
      }

      public static Block RequestPage
      {
        get
        {
          if (_requestPage != null)
            return _requestPage;
          _requestPage = new Block
          {
            Name = "  REQUESTPAGE",
            BlockBeginString = "  {",
            BlockEndString = "  }",
            StartPosition = 2
          };
          return _requestPage;
        }
      }

      public static Block DataItems
      {
        get
        {
          if (_dataItems != null)
            return _dataItems;
          _dataItems = new Block
          {
            Name = "  DATAITEMS",
            BlockBeginString = "  {",
            BlockEndString = "  }",
            StartPosition = 2
          };
          return _dataItems;
        }
      }

      public static Block MenuNodes
      {
        get
        {
          if (_menuNodes != null)
            return _menuNodes;
          _menuNodes = new Block
          {
            Name = "  MENUNODES",
            BlockBeginString = "  {",
            BlockEndString = "  }",
            StartPosition = 2
          };
          return _menuNodes;
        }
      }

      #region Table

      public static class Table
      {
        public static IEnumerable<Block> GetList()
        {
          // Lists a table's blocks in this order: object properties, properties, fields, keys,
          // field groups, then code.
          return new List<Block>
          {
            ObjectProperties,
            Properties,
            Fields,
            Keys,
            FieldGroups,
            Code
          };
        }
      }

      #endregion

      #region Form

      public static class Form
      {
        public static IEnumerable<Block> GetList()
        {
          // A form has a CONTROLS block but no action list or data items.
          return new List<Block>
          {
            ObjectProperties,
            Properties,
            Controls,
            Code
          };
        }
      }

      #endregion

      #region Menusuite

      public static class Menusuite
      {
        public static IEnumerable<Block> GetList()
        {
          // The only list with MenuNodes, and the only one with no Code block.
          return new List<Block>
          {
            ObjectProperties,
            Properties,
            MenuNodes
          };
        }
      }

      #endregion

      #region Page

      public static class Page
      {
        public static IEnumerable<Block> GetList()
        {
          // Page lists ActionList as a top-level block and also reaches it as the sub-block of
          // Properties. Both entries are the same cached object.
          return new List<Block>
          {
            ObjectProperties,
            Properties,
            ActionList,
            Controls,
            Code
          };
        }
      }

      #endregion

      #region Dataport

      public static class Dataport
      {
        public static IEnumerable<Block> GetList()
        {
          // Dataport uses RequestForm, XMLport uses RequestPage, and Report lists both.
          return new List<Block>
          {
            ObjectProperties,
            Properties,
            DataItems,
            RequestForm,
            Code
          };
        }
      }

      #endregion

      #region XMLport

      public static class XMLport
      {
        public static IEnumerable<Block> GetList()
        {
          // XMLport is the only type with an EVENTS block. It shares the Elements block with
          // Query.
          return new List<Block>
          {
            ObjectProperties,
             Properties,
             Elements,
             Events,
             RequestPage,
             Code
          };
        }
      }

      #endregion

      #region Query

      public static class Query
      {
        public static IEnumerable<Block> GetList()
        {
          // Query has blocks here, but the trigger lists above return no names for Query.
          return new List<Block>
          {
            ObjectProperties,
             Properties,
             Elements
          };
        }
      }

      #endregion

      #region Report

      public static class Report
      {
        public static IEnumerable<Block> GetList()
        {
          // Six blocks. RequestForm comes before RequestPage, and both sit between DataItems and
          // Code.
          return new List<Block>
          {
            ObjectProperties,
             Properties,
             DataItems,
             RequestForm,
             RequestPage,
             Code
          };
        }
      }

      #endregion

      #region Codeunit

      public static class Codeunit
      {
        public static IEnumerable<Block> GetList()
        {
          // The smallest set: object properties, properties and code, with no controls or data
          // items.
          return new List<Block>
          {
            ObjectProperties,
            Properties,
            Code
          };
        }
      }

      #endregion
    }

    public static class SpecificProperties
    {
      public static class ObjectProperties
      {
        /// <summary>
        /// These values include the four-space indent and the trailing equals sign, so each is a
        /// whole line prefix to which only the value is appended.
        /// </summary>
        public const string Modified = "    Modified=";
        public const string Date = "    Date=";
        public const string Time = "    Time=";
        public const string VersionList = "    Version List=";
        /// <summary>
        /// Returns the four prefixes in declaration order, in a new list on each call.
        /// </summary>
        public static IEnumerable<string> GetList()
        {
          return new List<string>
          {
            Modified,
            Date,
            Time,
            VersionList
          };
        }
      }

      public static class ObjectReferenceProperties
      {
        /// <summary>
        /// Unlike the ObjectProperties prefixes, these names carry no indent and no equals sign.
        /// </summary>
        public const string LookupFormID = @"LookupFormID";
        public const string DrillDownFormID = @"DrillDownFormID";
        public const string SourceTable = @"SourceTable";
        public const string DataItemTable = @"DataItemTable";
        public const string TableRelation = @"TableRelation";
        public const string RunObject = @"RunObject";
        public static IEnumerable<string> GetList()
        {
          // Six property names, in declaration order.
          return new List<string>
                   {
                     LookupFormID,
                     DrillDownFormID,
                     SourceTable,
                     DataItemTable,
                     TableRelation,
                     RunObject
                   };
        }
      }

      public static class ObjectSpecificProperty
      {
        /// <summary>
        /// Same text, indent included, as the Name of Blocks.ActionList.
        /// </summary>
        public const string ActionList = "    ActionList=ACTIONS";
      }
    }

    public enum TypeOfLineEnd
    {
      Comma,
      Semicolon,
      End,
      Trigger
    }
  }

}
