/*
 * Declares an attribute that may be placed, several times, on properties to record a fixed
 * IsExpansive flag; the flag is set once from the constructor argument and read through the public
 * readonly field.
 */
namespace selsanex.NavObjectEditorLibrary.NavObjectClasses
{
    /// <summary>
    /// Custom attribute to mark NavObjectCodeunit Expansive Mode Property
    /// </summary>
    [System.AttributeUsage(System.AttributeTargets.Property, AllowMultiple = true)]
    public class ExpansiveModeCodeunitAttribute : System.Attribute
    {
        /// <summary>
        /// Flag is Expansive enabled
        /// </summary>
        public readonly bool IsExpansive;
        /// <summary>
        /// Constructor
        /// </summary>
        public ExpansiveModeCodeunitAttribute(bool isExpansive)
        {
            IsExpansive = isExpansive;
        }
    }
}
