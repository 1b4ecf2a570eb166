/*
 * Marks a property, possibly several times, with a flag whose value is fixed in the constructor
 * and read through IsExpansive.
 */
using System;

namespace selsanex.NavObjectEditorLibrary.NavObjectClasses
{
    //class for describing the expansivemode of an table field
    [AttributeUsage(AttributeTargets.Property, AllowMultiple = true)]
    public class ExpansiveModeTableAttribute : Attribute
    {
        public readonly bool IsExpansive;

        public ExpansiveModeTableAttribute(bool isExpansive)
        {
            IsExpansive = isExpansive;
        }
    }
}
