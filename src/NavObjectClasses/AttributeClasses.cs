/*
 * Two property attributes, each carrying one IsExpansive flag, one for reports and one for pages.
 * AllowMultiple lets a single property carry several instances.
 */
using System;

namespace selsanex.NavObjectEditorLibrary.NavObjectClasses
{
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
    public class ExpansiveModePageAttribute : Attribute
    {
        public readonly bool IsExpansive;

        public ExpansiveModePageAttribute(bool isExpansive)
        {
            IsExpansive = isExpansive;
        }
    }
}
