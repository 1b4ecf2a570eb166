/*
 * The object types of an exported object text. Each member's StringValue holds its own name, the
 * word that an object header, a temp folder and a filter use. Unknown is 0, and Table to Query
 * carry the numbers of the Type option of the Object table, so a number read from a grid casts
 * directly; Record follows them.
 */
using selsanex.NavObjectEditorLibrary.HelperClasses;

namespace selsanex.NavObjectEditorLibrary.NavObjectClasses
{
    public enum NavObjectType
    {
        [StringValue("Unknown")]
        Unknown = 0,
        [StringValue("Table")]
        Table = 1,
        [StringValue("Form")]
        Form = 2,
        [StringValue("Report")]
        Report = 3,
        [StringValue("Dataport")]
        Dataport = 4,
        [StringValue("Codeunit")]
        Codeunit = 5,
        [StringValue("XMLport")]
        XMLport = 6,
        [StringValue("MenuSuite")]
        MenuSuite = 7,
        [StringValue("Page")]
        Page = 8,
        [StringValue("Query")]
        Query = 9,
        [StringValue("Record")]
        Record = 10
    }
}
