/*
 * Marks a property as shown or hidden in the editor's grids. The flag is set once in the
 * constructor and read through the public readonly field.
 */
using System;

namespace selsanex.NavObjectEditorLibrary.NavObjectClasses
{
    [AttributeUsage(AttributeTargets.Property, AllowMultiple = true)]
    public class ShowInGridAttribute : Attribute
    {
        public readonly bool IsShown;

        public ShowInGridAttribute(bool isShown)
        {
            IsShown = isShown;
        }
    }
}
