namespace selsanex.NavObjectEditorLibrary.HelperClasses
{
    /// <summary>
    /// Defines if the source is a file or a string
    /// </summary>
    public enum ExtractMode
    {
        /// <summary>
        /// if we want to serialize a file
        /// </summary>
        File,
        
        /// <summary>
        /// if we want to serialize a string
        /// </summary>
        String
    }

}
