namespace selsanex.NavObjectEditorLibrary.NavObjectClasses
{
    /// <summary>
    /// Defines the Expression in a filter ruleset
    /// </summary>
    public enum Expression
    {
        /// <summary>
        /// And expression
        /// </summary>
        And = 0,
        /// <summary>
        /// Or expression
        /// </summary>
        Or =1
    }

    /// <summary>
    /// If object is modified with Navision
    /// </summary>
    public enum ModifiedStatus
    {
        /// <summary>
        /// Object is modified
        /// </summary>
        ModifiedTrue,

        /// <summary>
        /// Object is not modified
        /// </summary>
        ModifiedFalse,

        /// <summary>
        /// Modified flag not set in object
        /// </summary>
        NoProve
    }
}
