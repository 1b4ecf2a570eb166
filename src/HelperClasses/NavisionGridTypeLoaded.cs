/*
 * Tracks which object types are already loaded into a grid, one flag per type, and turns those
 * flags into the next type to load or into pipe-separated filters of type names. Page counts only
 * for version 6 and above and Query only for version 7 and above, while IsLoaded ignores the
 * version. Callers set a flag after loading a type and ask again, working through Table, Form,
 * Report, Dataport, Codeunit, XMLport, MenuSuite, Page and Query in that order.
 */
using selsanex.NavObjectEditorLibrary.NavObjectClasses;
using selsanex.NavObjectEditorLibrary.Overrides;

namespace selsanex.NavObjectEditorLibrary.HelperClasses {
    public class NavisionGridTypeLoaded {
        public bool Table { get; set; }
        public bool Form { get; set; }
        public bool Report { get; set; }
        public bool Dataport { get; set; }
        public bool Codeunit { get; set; }
        public bool XmlPort { get; set; }
        public bool Menusuite { get; set; }
        public bool Page { get; set; }
        public bool Query { get; set; }

        /// <summary>
        /// Returns the first unloaded type in that order, or Unknown once nothing remains. For
        /// example, with Table and Form loaded it returns Report; with everything but Page loaded
        /// and version 5 it returns Unknown, because Page is out of range.
        /// </summary>
        public NavObjectType GetNextLoading(float version) {
            if (!Table) return NavObjectType.Table;
            if (!Form) return NavObjectType.Form;
            if (!Report) return NavObjectType.Report;
            if (!Dataport) return NavObjectType.Dataport;
            if (!Codeunit) return NavObjectType.Codeunit;
            if (!XmlPort) return NavObjectType.XMLport;
            if (!Menusuite) return NavObjectType.MenuSuite;
            if (!Page && version >= 6) return NavObjectType.Page;
            if (!Query && version >= 7) return NavObjectType.Query;
            return NavObjectType.Unknown;
        }

        /// <summary>
        /// Joins the string values of every unloaded type in range with '|' and then drops the
        /// trailing separator. With only Table and Report unloaded the result is Table's value, a
        /// bar, then Report's value; with nothing left it is an empty string.
        /// </summary>
        public string GetObjectTypeLoadingFilter(float version) {
            string filter = string.Empty;
            if (!Table) filter += NavObjectType.Table.GetStringValue() + "|";
            if (!Form) filter += NavObjectType.Form.GetStringValue() + "|";
            if (!Report) filter += NavObjectType.Report.GetStringValue() + "|";
            if (!Dataport) filter += NavObjectType.Dataport.GetStringValue() + "|";
            if (!Codeunit) filter += NavObjectType.Codeunit.GetStringValue() + "|";
            if (!XmlPort) filter += NavObjectType.XMLport.GetStringValue() + "|";
            if (!Menusuite) filter += NavObjectType.MenuSuite.GetStringValue() + "|";
            if (!Page && version >= 6) filter += NavObjectType.Page.GetStringValue() + "|";
            if (!Query && version >= 7) filter += NavObjectType.Query.GetStringValue() + "|";
            if (filter.Length > 0 && filter[filter.Length - 1] == '|') filter = filter.Remove(filter.Length - 1);
            return filter;
        }

        /// <summary>
        /// Works like the filter above but lists loaded types instead; a Page or Query flag that is
        /// set still stays out when the version is below its threshold.
        /// </summary>
        public string GetObjectTypeLoadingFilterLoaded(float version) {
            string filter = string.Empty;
            if (Table) filter += NavObjectType.Table.GetStringValue() + "|";
            if (Form) filter += NavObjectType.Form.GetStringValue() + "|";
            if (Report) filter += NavObjectType.Report.GetStringValue() + "|";
            if (Dataport) filter += NavObjectType.Dataport.GetStringValue() + "|";
            if (Codeunit) filter += NavObjectType.Codeunit.GetStringValue() + "|";
            if (XmlPort) filter += NavObjectType.XMLport.GetStringValue() + "|";
            if (Menusuite) filter += NavObjectType.MenuSuite.GetStringValue() + "|";
            if (Page && version >= 6) filter += NavObjectType.Page.GetStringValue() + "|";
            if (Query && version >= 7) filter += NavObjectType.Query.GetStringValue() + "|";
            if (filter.Length > 0 && filter[filter.Length - 1] == '|') filter = filter.Remove(filter.Length - 1);
            return filter;
        }

        public bool IsLoaded(NavObjectType type) {
            switch (type) {
                case NavObjectType.Codeunit:
                    return Codeunit;
                case NavObjectType.Dataport:
                    return Dataport;
                case NavObjectType.Form:
                    return Form;
                case NavObjectType.MenuSuite:
                    return Menusuite;
                case NavObjectType.Page:
                    return Page;
                case NavObjectType.Query:
                    return Query;
                case NavObjectType.Table:
                    return Table;
                case NavObjectType.XMLport:
                    return XmlPort;
                case NavObjectType.Report:
                    return Report;
                default:
                    return false;
            }

        }
    }
}
