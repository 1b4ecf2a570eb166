/*
 * Maps an object type name read from text to the NavObjectType enum by comparing it with the
 * string value that EnumOverides.GetStringValue returns for each member.
 */
using selsanex.NavObjectEditorLibrary.Overrides;

namespace selsanex.NavObjectEditorLibrary.NavObjectClasses
{
    /// <summary>
    /// Holds static Methods to determine the Navision Object Type
    /// </summary>
    public static class NavObjectTypeClass
    {
        /// <summary>
        /// Gets the Navision Object type by the delivered string
        /// </summary>
        /// <param name="line"></param>
        /// <returns></returns>
        public static NavObjectType GetObjectTypeByString(string line)
        {
            // Each test upper-cases both sides, so matching ignores case: "codeunit" and
            // "CODEUNIT" both give Codeunit. The tests run in order and the first match wins; the
            // Record name also yields Table, and text matching none of them returns Unknown. A
            // null line throws NullReferenceException at the first ToUpper, before any comparison.
            if (line.ToUpper() == EnumOverides.GetStringValue(NavObjectType.Codeunit).ToUpper())
                return NavObjectType.Codeunit;
            else if (line.ToUpper() == EnumOverides.GetStringValue(NavObjectType.Form).ToUpper())
                return NavObjectType.Form;
            else if (line.ToUpper() == EnumOverides.GetStringValue(NavObjectType.Dataport).ToUpper())
                return NavObjectType.Dataport;
            else if (line.ToUpper() == EnumOverides.GetStringValue(NavObjectType.MenuSuite).ToUpper())
                return NavObjectType.MenuSuite;
            else if (line.ToUpper() == EnumOverides.GetStringValue(NavObjectType.Report).ToUpper())
                return NavObjectType.Report;
            else if (line.ToUpper() == EnumOverides.GetStringValue(NavObjectType.Table).ToUpper())
                return NavObjectType.Table;
            else if (line.ToUpper() == EnumOverides.GetStringValue(NavObjectType.XMLport).ToUpper())
                return NavObjectType.XMLport;
            else if (line.ToUpper() == EnumOverides.GetStringValue(NavObjectType.Query).ToUpper())
                return NavObjectType.Query;
            else if (line.ToUpper() == EnumOverides.GetStringValue(NavObjectType.Page).ToUpper())
                return NavObjectType.Page;
            else if (line.ToUpper() == EnumOverides.GetStringValue(NavObjectType.Record).ToUpper())
                return NavObjectType.Table;
            else
                return NavObjectType.Unknown;
        }
    }
}
