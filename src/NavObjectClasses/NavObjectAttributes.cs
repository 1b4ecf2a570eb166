/*
 * Declares one attribute per object kind plus a general ExpansiveMode. Each holds a single
 * IsExpansive flag set in its constructor and may be placed only on properties, more than once.
 * NavObject stacks them on its properties so that, for each object kind, a property states whether
 * its collection applies.
 */
using System;

namespace selsanex.NavObjectEditorLibrary.NavObjectClasses
{
    [AttributeUsage(AttributeTargets.Property, AllowMultiple = true)]
    public class ExpansiveModeTableAttribute : Attribute
    {
        /// <summary>
        /// Readonly, so the flag is fixed once the attribute is constructed. The same holds for
        /// every attribute below.
        /// </summary>
        public readonly bool IsExpansive;

        public ExpansiveModeTableAttribute(bool isExpansive)
        {
            IsExpansive = isExpansive;
        }
    }

    [AttributeUsage(AttributeTargets.Property, AllowMultiple = true)]
    public class ExpansiveModeReportAttribute : Attribute
    {
        public readonly bool IsExpansive;

        public ExpansiveModeReportAttribute(bool isExpansive)
        {
            IsExpansive = isExpansive;
        }
    }

    [AttributeUsage(AttributeTargets.Property, AllowMultiple = true)]
    public class ExpansiveModeFormAttribute : Attribute
    {
        public readonly bool IsExpansive;

        public ExpansiveModeFormAttribute(bool isExpansive)
        {
            IsExpansive = isExpansive;
        }
    }

    [AttributeUsage(AttributeTargets.Property, AllowMultiple = true)]
    public class ExpansiveModePageAttribute : Attribute
    {
        public readonly bool IsExpansive;

        public ExpansiveModePageAttribute(bool isExpansive)
        {
            IsExpansive = isExpansive;
        }
    }

    [AttributeUsage(AttributeTargets.Property, AllowMultiple = true)]
    public class ExpansiveModeCodeunitAttribute : Attribute
    {
        public readonly bool IsExpansive;

        public ExpansiveModeCodeunitAttribute(bool isExpansive)
        {
            IsExpansive = isExpansive;
        }
    }

    [AttributeUsage(AttributeTargets.Property, AllowMultiple = true)]
    public class ExpansiveModeXMLportAttribute : Attribute
    {
        public readonly bool IsExpansive;

        public ExpansiveModeXMLportAttribute(bool isExpansive)
        {
            IsExpansive = isExpansive;
        }
    }

    [AttributeUsage(AttributeTargets.Property, AllowMultiple = true)]
    public class ExpansiveModeDataportAttribute : Attribute
    {
        public readonly bool IsExpansive;

        public ExpansiveModeDataportAttribute(bool isExpansive)
        {
            IsExpansive = isExpansive;
        }
    }

    [AttributeUsage(AttributeTargets.Property, AllowMultiple = true)]
    public class ExpansiveModeMenuSuiteAttribute : Attribute
    {
        public readonly bool IsExpansive;

        public ExpansiveModeMenuSuiteAttribute(bool isExpansive)
        {
            IsExpansive = isExpansive;
        }
    }

    /// <summary>
    /// General flag, not tied to any one object kind. NavObject sets it true on every collection
    /// property and false on scalar ones such as FilterType and Name.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property, AllowMultiple = true)]
    public class ExpansiveModeAttribute : Attribute
    {
        public readonly bool IsExpansive;

        public ExpansiveModeAttribute(bool isExpansive)
        {
            IsExpansive = isExpansive;
        }
    }
}
