/*
 * Maps a data-type name read from object text to its NavObjectDataType member by comparing it with
 * each member's string value from EnumOverides.GetStringValue. Both sides are upper-cased before
 * comparing, so letter case is ignored, but the whole text must be equal and nothing is trimmed.
 * The members are tried in a fixed order and the first equal one wins. Text that equals none of
 * them yields Unknown instead of an exception.
 */
using selsanex.NavObjectEditorLibrary.Overrides;

namespace selsanex.NavObjectEditorLibrary.NavObjectClasses
{
    //helper class for analysing the type of an data object
    public static class NavObjectDataTypeClass
    {
        /// <summary>
        /// Returns the member whose string value equals line, ignoring case. A null line throws at
        /// the first ToUpper call, because nothing checks it beforehand. Surrounding whitespace is
        /// kept, so a type name followed by a space matches nothing and falls through to Unknown.
        /// </summary>
        public static NavObjectDataType GetDataObjectTypeByString(string line)
        {
            // Each row upper-cases both the input and the member's string value and compares them
            // with ordinal string equality. For input "automation", a member whose string value
            // upper-cases to "AUTOMATION" matches here and the method returns at once.
            if (line.ToUpper() == EnumOverides.GetStringValue(NavObjectDataType.Automation).ToUpper()) return NavObjectDataType.Automation;
            if (line.ToUpper() == EnumOverides.GetStringValue(NavObjectDataType.TextConst).ToUpper()) return NavObjectDataType.TextConst;
            if (line.ToUpper() == EnumOverides.GetStringValue(NavObjectDataType.Integer).ToUpper()) return NavObjectDataType.Integer;
            if (line.ToUpper() == EnumOverides.GetStringValue(NavObjectDataType.Date).ToUpper()) return NavObjectDataType.Date;
            if (line.ToUpper() == EnumOverides.GetStringValue(NavObjectDataType.Time).ToUpper()) return NavObjectDataType.Time;
            if (line.ToUpper() == EnumOverides.GetStringValue(NavObjectDataType.DateTime).ToUpper()) return NavObjectDataType.DateTime;
            if (line.ToUpper() == EnumOverides.GetStringValue(NavObjectDataType.Boolean).ToUpper()) return NavObjectDataType.Boolean;
            if (line.ToUpper() == EnumOverides.GetStringValue(NavObjectDataType.RecordRef).ToUpper()) return NavObjectDataType.RecordRef;
            if (line.ToUpper() == EnumOverides.GetStringValue(NavObjectDataType.FieldRef).ToUpper()) return NavObjectDataType.FieldRef;
            if (line.ToUpper() == EnumOverides.GetStringValue(NavObjectDataType.RecordID).ToUpper()) return NavObjectDataType.RecordID;
            if (line.ToUpper() == EnumOverides.GetStringValue(NavObjectDataType.GUID).ToUpper()) return NavObjectDataType.GUID;
            if (line.ToUpper() == EnumOverides.GetStringValue(NavObjectDataType.DateFormula).ToUpper()) return NavObjectDataType.DateFormula;
            if (line.ToUpper() == EnumOverides.GetStringValue(NavObjectDataType.Binary).ToUpper()) return NavObjectDataType.Binary;
            if (line.ToUpper() == EnumOverides.GetStringValue(NavObjectDataType.Duration).ToUpper()) return NavObjectDataType.Duration;
            if (line.ToUpper() == EnumOverides.GetStringValue(NavObjectDataType.Code).ToUpper()) return NavObjectDataType.Code;
            // The first match returns, so if two members' string values upper-case to the same
            // text, only the one listed higher can ever be returned.
            if (line.ToUpper() == EnumOverides.GetStringValue(NavObjectDataType.Text).ToUpper()) return NavObjectDataType.Text;
            if (line.ToUpper() == EnumOverides.GetStringValue(NavObjectDataType.Char).ToUpper()) return NavObjectDataType.Char;
            if (line.ToUpper() == EnumOverides.GetStringValue(NavObjectDataType.Option).ToUpper()) return NavObjectDataType.Option;
            if (line.ToUpper() == EnumOverides.GetStringValue(NavObjectDataType.Decimal).ToUpper()) return NavObjectDataType.Decimal;
            if (line.ToUpper() == EnumOverides.GetStringValue(NavObjectDataType.BigInteger).ToUpper()) return NavObjectDataType.BigInteger;
            if (line.ToUpper() == EnumOverides.GetStringValue(NavObjectDataType.Action).ToUpper()) return NavObjectDataType.Action;
            if (line.ToUpper() == EnumOverides.GetStringValue(NavObjectDataType.Dialog).ToUpper()) return NavObjectDataType.Dialog;
            if (line.ToUpper() == EnumOverides.GetStringValue(NavObjectDataType.Variant).ToUpper()) return NavObjectDataType.Variant;
            if (line.ToUpper() == EnumOverides.GetStringValue(NavObjectDataType.BigText).ToUpper()) return NavObjectDataType.BigText;
            if (line.ToUpper() == EnumOverides.GetStringValue(NavObjectDataType.File).ToUpper()) return NavObjectDataType.File;
            if (line.ToUpper() == EnumOverides.GetStringValue(NavObjectDataType.OCX).ToUpper()) return NavObjectDataType.OCX;
            if (line.ToUpper() == EnumOverides.GetStringValue(NavObjectDataType.InStream).ToUpper()) return NavObjectDataType.InStream;
            if (line.ToUpper() == EnumOverides.GetStringValue(NavObjectDataType.OutStream).ToUpper()) return NavObjectDataType.OutStream;
            if (line.ToUpper() == EnumOverides.GetStringValue(NavObjectDataType.TransactionType).ToUpper()) return NavObjectDataType.TransactionType;
            if (line.ToUpper() == EnumOverides.GetStringValue(NavObjectDataType.Form).ToUpper()) return NavObjectDataType.Form;
            if (line.ToUpper() == EnumOverides.GetStringValue(NavObjectDataType.Report).ToUpper()) return NavObjectDataType.Report;
            // Object kinds such as Form, Report and Record are matched by the same rule as the
            // scalar types above.
            if (line.ToUpper() == EnumOverides.GetStringValue(NavObjectDataType.Record).ToUpper()) return NavObjectDataType.Record;
            if (line.ToUpper() == EnumOverides.GetStringValue(NavObjectDataType.Dataport).ToUpper()) return NavObjectDataType.Dataport;
            if (line.ToUpper() == EnumOverides.GetStringValue(NavObjectDataType.Codeunit).ToUpper()) return NavObjectDataType.Codeunit;
            if (line.ToUpper() == EnumOverides.GetStringValue(NavObjectDataType.XMLport).ToUpper()) return NavObjectDataType.XMLport;
            if (line.ToUpper() == EnumOverides.GetStringValue(NavObjectDataType.MenuSuite).ToUpper()) return NavObjectDataType.MenuSuite;
            if (line.ToUpper() == EnumOverides.GetStringValue(NavObjectDataType.Page).ToUpper()) return NavObjectDataType.Page;
            // Reached only when no row matched, so an unrecognised name gives Unknown rather than
            // an exception.
            return NavObjectDataType.Unknown;
        }
    }
}
