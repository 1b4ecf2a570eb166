/*
 * Each data type gets a fixed integer value and a StringValue attribute holding its written name,
 * so one enum member carries both the numeric and the textual form of a type.
 */
using System;
using selsanex.NavObjectEditorLibrary.HelperClasses;

namespace selsanex.NavObjectEditorLibrary.NavObjectClasses
{
    /// <summary>
    /// Every member is numbered explicitly from 1 to 37. Each number stays tied to its name even if
    /// members are reordered, so stored or compared integers keep their meaning.
    /// </summary>
    public enum NavObjectDataType
    {
        /// <summary>
        /// The attribute text matches the member name exactly here and for every member, including
        /// mixed-case spellings such as GUID, RecordID and XMLport.
        /// </summary>
        [StringValue("Automation")]
        Automation = 1,

        [StringValue("TextConst")]
        TextConst = 2,

        [StringValue("Integer")]
        Integer = 3,

        [StringValue("Date")]
        Date = 4,

        [StringValue("Time")]
        Time = 5,

        [StringValue("DateTime")]
        DateTime = 6,

        [StringValue("Boolean")]
        Boolean = 7,

        [StringValue("RecordRef")]
        RecordRef = 8,

        [StringValue("FieldRef")]
        FieldRef = 9,

        [StringValue("RecordID")]
        RecordID = 10,

        [StringValue("GUID")]
        GUID = 11,

        [StringValue("DateFormula")]
        DateFormula = 12,

        [StringValue("Binary")]
        Binary = 13,

        [StringValue("Duration")]
        Duration = 14,

        [StringValue("Code")]
        Code = 15,

        [StringValue("Text")]
        Text = 16,

        [StringValue("Char")]
        Char = 17,

        [StringValue("Option")]
        Option = 18,

        [StringValue("Decimal")]
        Decimal = 19,

        [StringValue("BigInteger")]
        BigInteger = 20,

        [StringValue("Action")]
        Action = 21,

        [StringValue("Dialog")]
        Dialog = 22,

        [StringValue("Variant")]
        Variant = 23,

        [StringValue("BigText")]
        BigText = 24,

        [StringValue("File")]
        File = 25,

        [StringValue("OCX")]
        OCX = 26,

        [StringValue("InStream")]
        InStream = 27,

        [StringValue("OutStream")]
        OutStream = 28,

        [StringValue("TransactionType")]
        TransactionType = 29,

        [StringValue("Form")]
        Form = 30,

        [StringValue("Report")]
        Report = 31,

        [StringValue("Dataport")]
        Dataport = 32,

        [StringValue("Codeunit")]
        Codeunit = 33,

        [StringValue("XMLport")]
        XMLport = 34,

        [StringValue("MenuSuite")]
        MenuSuite = 35,

        [StringValue("Page")]
        Page = 36,

        [StringValue("Record")]
        Record = 37,

        /// <summary>
        /// Unknown is -1, outside the 1 to 37 range of real types, so a negative value alone marks
        /// it.
        /// </summary>
        [StringValue("Unknown")]
        Unknown = -1
    }
}
