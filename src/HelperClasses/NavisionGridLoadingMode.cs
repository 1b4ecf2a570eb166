namespace selsanex.NavObjectEditorLibrary.HelperClasses
{
    /// <summary>
    /// Defines the Loading mode for the Navision Grid
    /// </summary>
    public enum NavisionGridLoadingMode
    {
        /// <summary>
        /// Mode is not set
        /// </summary>
        Unsetted,
        
        /// <summary>
        /// Loading grid from file
        /// </summary>
        File,

        /// <summary>
        /// Loading Grid with navision client
        /// </summary>
        NavisionClient,

        /// <summary>
        /// Loading Grid with ServiceTierWS
        /// </summary>
        ServiceTierWS
    }
}
