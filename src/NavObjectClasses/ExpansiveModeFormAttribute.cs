/*
 * Marks a property, possibly several times, with a flag whose value is fixed in the constructor
 * and read through IsExpansive.
 */
using System;

namespace selsanex.NavObjectEditorLibrary.NavObjectClasses
{
    //class representing the extension mode of a form for an object
    [AttributeUsage(AttributeTargets.Property, AllowMultiple = true)]
    public class ExpansiveModeFormAttribute : Attribute
    {
        public readonly bool IsExpansive;

        public ExpansiveModeFormAttribute(bool isExpansive)
        {
            IsExpansive = isExpansive;
        }
    }
}
