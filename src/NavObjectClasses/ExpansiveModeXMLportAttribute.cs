/*
 * Property attribute, allowed more than once per property, that carries a read-only flag set once
 * in its constructor.
 */
using System;

namespace selsanex.NavObjectEditorLibrary.NavObjectClasses {
    [AttributeUsage(AttributeTargets.Property, AllowMultiple = true)]
    public class ExpansiveModeXMLportAttribute : Attribute {
        public readonly bool IsExpansive;

        public ExpansiveModeXMLportAttribute(bool isExpansive) { IsExpansive = isExpansive; }
    }
}
