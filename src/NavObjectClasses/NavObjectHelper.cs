/*
 * Classifies an exported object from its header line and joins the text of several object files
 * into one string. CheckNavObjectType compares the line against each NavObjectType's string value,
 * which GetStringValue reads from the type's StringValue attribute. The GetCompleteObjectText
 * overloads read each file through NavObjectTextExtractor and choose between an object's original
 * and changed temporary file. The class keeps no state, so calls can come in any order.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using selsanex.NavObjectEditorLibrary.Overrides;

namespace selsanex.NavObjectEditorLibrary.NavObjectClasses {
    static public class NavObjectHelper {
        /// <summary>
        /// Checks the type of a line
        /// </summary>
        /// <param name="line">the text to check</param>
        /// <returns>the type of the line</returns>
        static public NavObjectType CheckNavObjectType(string line) {
            // Remove [
            if (line.StartsWith("OBJECT [")) {
                line = line.Replace("OBJECT [", "OBJECT ");
                line = line.Remove(line.Length - 2, 2);
            }

            // Each test is a case-insensitive prefix match on "OBJECT " plus the type's string
            // value, tried in this fixed order with the first match winning; a line that matches
            // none returns Unknown.
            if (line.ToUpper().StartsWith("OBJECT " + NavObjectType.Codeunit.GetStringValue().ToUpper()))
                return NavObjectType.Codeunit;
            if (line.ToUpper().StartsWith("OBJECT " + NavObjectType.Form.GetStringValue().ToUpper()))
                return NavObjectType.Form;
            if (line.ToUpper().StartsWith("OBJECT " + NavObjectType.Dataport.GetStringValue().ToUpper()))
                return NavObjectType.Dataport;
            if (line.ToUpper().StartsWith("OBJECT " + NavObjectType.MenuSuite.GetStringValue().ToUpper()))
                return NavObjectType.MenuSuite;
            if (line.ToUpper().StartsWith("OBJECT " + NavObjectType.Report.GetStringValue().ToUpper()))
                return NavObjectType.Report;
            if (line.ToUpper().StartsWith("OBJECT " + NavObjectType.Table.GetStringValue().ToUpper()))
                return NavObjectType.Table;
            if (line.ToUpper().StartsWith("OBJECT " + NavObjectType.XMLport.GetStringValue().ToUpper()))
                return NavObjectType.XMLport;
            if (line.ToUpper().StartsWith("OBJECT " + NavObjectType.Query.GetStringValue().ToUpper()))
                return NavObjectType.Query;
            if (line.ToUpper().StartsWith("OBJECT " + NavObjectType.Page.GetStringValue().ToUpper()))
                return NavObjectType.Page;
            return NavObjectType.Unknown;
        }

        /// <summary>
        /// Get the Complete text of all files textes for further processing
        /// </summary>
        /// <param name="navObjectList">List of all objects to load</param>
        /// <returns>the complete Text of all selected objects</returns>
        static public string GetCompleteObjectText(IEnumerable<NavObject> navObjectList) {
            string result = string.Empty;
            // Each object contributes its changed temporary file when one is set and its original
            // temporary file otherwise; the texts are appended with no separator between them.
            foreach (var navObject in navObjectList) {
                if (!string.IsNullOrEmpty(navObject.TempChangedFileName))
                    result += NavObjectTextExtractor.GetObjectTextFromFile(navObject.TempChangedFileName);
                else {
                    result += NavObjectTextExtractor.GetObjectTextFromFile(navObject.TempFileName);
                }
            }
            return result;
        }

        /// <summary>
        /// Get the Complete text of all files textes for further processing
        /// </summary>
        /// <param name="fileList">List of all files to load</param>
        /// <returns>the complete Text of all selected files</returns>
        static public string GetCompleteObjectText(IEnumerable<string> fileList) {
            // Null or empty names are skipped and a CRLF follows each file's text, so an empty
            // list gives an empty string.
            return fileList.Where(fileName => !string.IsNullOrEmpty(fileName)).Aggregate(string.Empty, (current, fileName) => current + NavObjectTextExtractor.GetObjectTextFromFile(fileName) + "\r\n");
        }

        static public string GetCompleteObjectText(IEnumerable<NavObject> navObjectList, bool changedOnly) {
            // A null list gives an empty string and null entries are skipped. With changedOnly set
            // only the changed file is read, so objects without one add nothing; otherwise only
            // the original file is read. Every text read is followed by a CRLF.
            if (navObjectList == null)
                return string.Empty;
            string result = string.Empty;
            foreach (var navObject in navObjectList) {
                if (navObject == null) continue;
                if (!changedOnly) {
                    if (!string.IsNullOrEmpty(navObject.TempFileName)) result += NavObjectTextExtractor.GetObjectTextFromFile(navObject.TempFileName) + "\r\n";
                } else if (!string.IsNullOrEmpty(navObject.TempChangedFileName)) result += NavObjectTextExtractor.GetObjectTextFromFile(navObject.TempChangedFileName) + "\r\n";
            }
            return result;
        }
    }
}
