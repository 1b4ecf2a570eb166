/*
 * An attribute for a property that holds a fixed expansive or non-expansive flag; AllowMultiple
 * lets one property carry several instances.
 */
using System;
using selsanex.NavObjectEditorLibrary.Overrides;
using selsanex.NavObjectEditorLibrary.HelperClasses;


namespace selsanex.NavObjectEditorLibrary.NavObjectClasses
{
    [AttributeUsage(AttributeTargets.Property, AllowMultiple = true)]
    public class ExpansiveModeMenuSuiteAttribute : Attribute
    {
        public readonly bool IsExpansive;
        public ExpansiveModeMenuSuiteAttribute(bool isExpansive)
        {
            IsExpansive = isExpansive;
        }
    }

}
