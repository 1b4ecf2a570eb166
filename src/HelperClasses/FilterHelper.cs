/*
 * Turns tab-separated text, as copied from a grid with a header row, into ID filter strings or
 * ID/type pairs, and builds WHERE clauses from object lists. The two parsers load every line into
 * a DataTable of strings, find columns by the exact header names "ID" and "Type", then read those
 * columns row by row. The filter builders join IDs with '|'. They start a new chunk once the next
 * ID would pass a length limit: 2048 for pasted text and 1024 for object lists.
 */
using System;
using System.Collections.Generic;
using System.Data;
using selsanex.NavObjectEditorLibrary.NavObjectClasses;
using selsanex.NavObjectEditorLibrary.Overrides;

namespace selsanex.NavObjectEditorLibrary.HelperClasses
{
    public static class FilterHelper
    {
        /// <summary>
        /// Returns the IDs joined by '|', with chunks separated by a blank line. Returns an empty
        /// string when there is no "ID" header.
        /// </summary>
        public static string GetFilterFromDataTableString(string dataTableString)
        {
            DataTable tableData = new DataTable();

            // Lines are split on CRLF only, after the line breaks that end a grid copy are
            // trimmed. StringSplitOptions.None keeps empty lines inside the text.
            var lines = dataTableString.TrimEnd('\r', '\n').Split(new[] { "\r\n" }, StringSplitOptions.None);

            DataColumn dataColumnToFilter = null;

            // Empty header cells are dropped, so data cells line up with the headers only when the
            // header row has no gaps.
            foreach (string headerName in lines[0].Split(new[] { '\t' }, StringSplitOptions.RemoveEmptyEntries))
            {
                var col = new DataColumn
                {
                    ColumnName = headerName,
                    DataType = Type.GetType("System.String")
                };
                if (headerName == "ID") dataColumnToFilter = col;
                tableData.Columns.Add(col);
            }

            for (int i = 1; i <= lines.GetUpperBound(0); i++)
            {
                var tableArray = lines[i].Split(new[] { '\t' });

                var dataRow = tableData.NewRow();

                // Cells are placed by position: cell j goes into column j.
                for (int j = 0; j <= tableArray.GetUpperBound(0); j++)
                    dataRow[j] = tableArray[j];

                tableData.Rows.Add(dataRow);
            }

            var stringsToReturn = string.Empty;
            string actualString = string.Empty;

            if (dataColumnToFilter == null) return stringsToReturn;

            for (int i = 0; i < tableData.Rows.Count; i++)
            {
                // actualString tracks the current chunk, including its '|' separators. Example: if
                // it holds 2046 characters and the next ID is "50000", then 2051 > 2048. The
                // output's trailing '|' becomes "\r\n\r\n" and a new chunk begins.
                if (actualString.Length + tableData.Rows[i][dataColumnToFilter].ToString().Length > 2048)
                {
                    stringsToReturn = stringsToReturn.Remove(stringsToReturn.Length - 1, 1) + "\r\n\r\n";
                    actualString = string.Empty;
                }
                stringsToReturn += tableData.Rows[i][dataColumnToFilter] + "|";
                actualString += tableData.Rows[i][dataColumnToFilter] + "|";
            }

            // Drops the last separator; for example, rows 18 and 27 give "18|27".
            if (stringsToReturn.Length > 0 && stringsToReturn[stringsToReturn.Length - 1] == '|') stringsToReturn = stringsToReturn.Remove(stringsToReturn.Length - 1, 1);

            return stringsToReturn;
        }

        /// <summary>
        /// Needs both the "ID" and "Type" headers and otherwise returns an empty list. Both cells
        /// go through Int32.Parse, so Type must be numeric text; an empty or non-numeric cell
        /// throws FormatException.
        /// </summary>
        public static List<SimpleNavObject> GetSimpleNavObjectFromDataTableString(string dataTableString)
        {
            DataTable tableData = new DataTable();
            
            var lines = dataTableString.TrimEnd('\r', '\n').Split(new[] { "\r\n" }, StringSplitOptions.None);

            DataColumn dataColumn = null;
            DataColumn dataColumnType = null;

            var simpleNavObject = new List<SimpleNavObject>();

            foreach (string headerName in lines[0].Split(new[] { '\t' }, StringSplitOptions.RemoveEmptyEntries))
            {
                var col = new DataColumn
                              {
                                  ColumnName = headerName,
                                  DataType = Type.GetType("System.String")
                              };
                if (headerName == "ID") dataColumn = col;
                if (headerName == "Type") dataColumnType = col;
                tableData.Columns.Add(col);
            }

            for (int i = 1; i <= lines.GetUpperBound(0); i++)
            {
                var tableArray = lines[i].Split(new[] { '\t' });

                var dataRow = tableData.NewRow();

                for (int j = 0; j <= tableArray.GetUpperBound(0); j++)
                    dataRow[j] = tableArray[j];

                tableData.Rows.Add(dataRow);
            }

            if (dataColumn != null && dataColumnType != null)
                for (int i = 0; i < tableData.Rows.Count; i++)
                {
                    var simpleNavObjectItem = new SimpleNavObject(Int32.Parse(tableData.Rows[i][dataColumn].ToString()), Int32.Parse(tableData.Rows[i][dataColumnType].ToString()));
                    simpleNavObject.Add(simpleNavObjectItem);
                }
            return simpleNavObject;
        }
        /// <summary>
        /// Each returned string is one WHERE(ID=FILTER(...)) clause, and an empty input list gives
        /// an empty result. Example: IDs 18 and 27 give the single string
        /// "WHERE(ID=FILTER(18|27))".
        /// </summary>
        public static List<string> GetIDFilterFromNavObjectList(List<NavObject> navObjectList)
        {
            string actualString = string.Empty;
            var filterList = new List<string>();
            for (int i = 0; i < navObjectList.Count; i++)
            {
                
                // The limit counts only the IDs and pipes of the current chunk, not the WHERE
                // wrapper around them.
                if (actualString.Length + navObjectList[i].ID.ToString().Length > 1024)
                {
                    // Removes the trailing '|' left by the previous ID before the chunk is closed.
                    if (actualString[actualString.Length - 1] == '|')
                        actualString = actualString.Remove(actualString.Length - 1, 1);
                    actualString = "WHERE(ID=FILTER(" + actualString + "))";
                    filterList.Add(actualString);
                    actualString = string.Empty;
                }
                // Only the very last ID gets no pipe, so the closing chunk needs no trimming.
                actualString += (i == navObjectList.Count - 1) ? navObjectList[i].ID.ToString() : navObjectList[i].ID + "|";
            }
            if (actualString != string.Empty)
                filterList.Add("WHERE(ID=FILTER(" + actualString + "))");

            return filterList;
        }

        /// <summary>
        /// Uses the same chunking, adding Type=CONST of the given type's string value to each
        /// clause. The list is not filtered by type, so every object's ID is included whatever its
        /// own Type is.
        /// </summary>
        public static List<string> GetIDFilterFromNavObjectListbyType(List<NavObject> navObjectList, NavObjectType navObjectType)
        {
            string actualString = string.Empty;
            var filterList = new List<string>();
            for (int i = 0; i < navObjectList.Count; i++)
            {
                if (actualString.Length + navObjectList[i].ID.ToString().Length > 1024)
                {
                    if (actualString[actualString.Length - 1] == '|')
                        actualString = actualString.Remove(actualString.Length - 1, 1);
                    actualString = "WHERE(Type=CONST(" + EnumOverides.GetStringValue(navObjectType) + "),ID=FILTER(" + actualString + "))";
                    filterList.Add(actualString);
                    actualString = string.Empty;
                }
                actualString += (i == navObjectList.Count - 1) ? navObjectList[i].ID.ToString() : navObjectList[i].ID + "|";
            }
            if (actualString != string.Empty)
                filterList.Add("WHERE(Type=CONST(" + EnumOverides.GetStringValue(navObjectType) + "),ID=FILTER(" + actualString + "))");

            return filterList;
        }
    }
}
