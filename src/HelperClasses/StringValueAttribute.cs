/*
 * Internal attribute holding the text that GetStringValue returns for an enum member; only the
 * constructor sets the value.
 */
using System;

namespace selsanex.NavObjectEditorLibrary.HelperClasses {
    internal class StringValueAttribute : Attribute {
        #region Properties

        public string StringValue { get; private set; }

        #endregion

        #region Constructor

        public StringValueAttribute(string value) { StringValue = value; }

        #endregion
    }
}
