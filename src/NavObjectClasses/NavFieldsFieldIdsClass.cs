/*
 * Turns a column label from table field metadata into a NavFieldsFieldIds value by comparing it
 * with the StringValue text on each enum member, which it reads through
 * EnumOverides.GetStringValue. The labels are tested one by one in declaration order, and the
 * first exact match wins. A label that matches no member throws, so a caller must pass only labels
 * defined in the enum.
 */
using System;
using selsanex.NavObjectEditorLibrary.HelperClasses;

using selsanex.NavObjectEditorLibrary.Overrides;

namespace selsanex.NavObjectEditorLibrary.NavObjectClasses
{
    public static class NavFieldsFieldIdsClass
    {
        /// <summary>
        /// Each test uses C# string equality, which is ordinal and case-sensitive, so "no." or
        /// "Type name" will not match; labels are compared exactly as written, with any spaces and
        /// periods.
        /// </summary>
        public static NavFieldsFieldIds GetNavObjectFieldId(string stringIdName)
        {
            if (stringIdName == EnumOverides.GetStringValue(NavFieldsFieldIds.TableNo))
                return NavFieldsFieldIds.TableNo;
            if (stringIdName == EnumOverides.GetStringValue(NavFieldsFieldIds.No))
                return NavFieldsFieldIds.No;
            if (stringIdName == EnumOverides.GetStringValue(NavFieldsFieldIds.TableName))
                return NavFieldsFieldIds.TableName;
            if (stringIdName == EnumOverides.GetStringValue(NavFieldsFieldIds.FieldName))
                return NavFieldsFieldIds.FieldName;
            if (stringIdName == EnumOverides.GetStringValue(NavFieldsFieldIds.Type))
                return NavFieldsFieldIds.Type;
            if (stringIdName == EnumOverides.GetStringValue(NavFieldsFieldIds.Len))
                return NavFieldsFieldIds.Len;
            if (stringIdName == EnumOverides.GetStringValue(NavFieldsFieldIds.Class))
                return NavFieldsFieldIds.Class;
            if (stringIdName == EnumOverides.GetStringValue(NavFieldsFieldIds.Enabled))
                return NavFieldsFieldIds.Enabled;
            if (stringIdName == EnumOverides.GetStringValue(NavFieldsFieldIds.TypeName))
                return NavFieldsFieldIds.TypeName;
            if (stringIdName == EnumOverides.GetStringValue(NavFieldsFieldIds.FieldCaption))
                return NavFieldsFieldIds.FieldCaption;
            if (stringIdName == EnumOverides.GetStringValue(NavFieldsFieldIds.RelationTableNo))
                return NavFieldsFieldIds.RelationTableNo;
            if (stringIdName == EnumOverides.GetStringValue(NavFieldsFieldIds.RelationFieldNo))
                return NavFieldsFieldIds.RelationFieldNo;
            if (stringIdName == EnumOverides.GetStringValue(NavFieldsFieldIds.SQLDataType))
                return NavFieldsFieldIds.SQLDataType;

            // The message does not include the rejected label.
            throw new Exception(" GetNavObjectFieldId: Checked parameter invalid");
        }
        /// <summary>
        /// Numbering starts at 1 and then counts up: No is 2, Len is 6 and SQLDataType is 13, so 0
        /// is not a named member.
        /// </summary>
        public enum NavFieldsFieldIds
        {
            [StringValue("TableNo")]
            TableNo = 1,
            /// <summary>
            /// Several labels differ from the member names, such as "No." here and the spaced "Type
            /// Name" and "Field Caption". A new member also needs its own branch above, or its
            /// label will throw.
            /// </summary>
            [StringValue("No.")]
            No,
            [StringValue("TableName")]
            TableName,
            [StringValue("FieldName")]
            FieldName,
            [StringValue("Type")]
            Type,
            [StringValue("Len")]
            Len,
            [StringValue("Class")]
            Class,
            [StringValue("Enabled")]
            Enabled,
            [StringValue("Type Name")]
            TypeName,
            [StringValue("Field Caption")]
            FieldCaption,
            [StringValue("RelationTableNo")]
            RelationTableNo,
            [StringValue("RelationFieldNo")]
            RelationFieldNo,
            [StringValue("SQLDataType")]
            SQLDataType,
        }
    }
}
