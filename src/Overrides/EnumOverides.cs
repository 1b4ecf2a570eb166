/*
 * Extension method that maps an enum value to the text in its StringValue attribute, found by
 * reflection on the enum field named by value.ToString(); the first such attribute wins, and a
 * member without one, or a value that names no member, gives null.
 */
using System;
using selsanex.NavObjectEditorLibrary.HelperClasses;

namespace selsanex.NavObjectEditorLibrary.Overrides {
    static public class EnumOverides {
        /// <summary>
        /// Wandelt eine Enum in ein String um
        /// </summary>
        /// <param name="value">Die Enum</param>
        /// <returns>Ein String zu einer Enum</returns>
        static public string GetStringValue(this Enum value) {
            // Get the type
            var type = value.GetType();
            // Get fieldinfo for this type
            var fieldInfo = type.GetField(value.ToString());
            // Get the stringvalue attributes
            var attribs = fieldInfo?.GetCustomAttributes(
                typeof(StringValueAttribute), false) as StringValueAttribute[];
            // Return the first if there was a match.
            return attribs != null && attribs.Length > 0 ? attribs[0].StringValue : null;
        }
    }
}
