namespace selsanex.NavObjectEditorLibrary.HelperClasses
{
    /// <summary>
    /// Defines the possibilities how to filer the Filter
    /// </summary>
    public enum FilterConditions
    {
        /// <summary>
        /// Filter is not set
        /// </summary>
        NotSet,
        /// <summary>
        /// Filter And 
        /// </summary>
        And,
        /// <summary>
        /// Filter Or
        /// </summary>
        Or,
        /// <summary>
        /// Filter from value to value
        /// </summary>
        FromTo,
        /// <summary>
        /// Filter searchtext between filtertext
        /// </summary>
        SearchTextBetween,
        /// <summary>
        /// Filter search if searchtext begin with given text
        /// </summary>
        SearchTextBeginWith,
        /// <summary>
        /// Filter search if searchtext end with given text
        /// </summary>
        SearchTextEndWith,
        /// <summary>
        /// Filter search Words not unequal given text
        /// </summary>
        Unequal,


        #region Expansive

        /// <summary>
        /// Filter search if searchvalue is bigger then given value
        /// </summary>
        BiggerThen,

        /// <summary>
        /// Filter search if searchvalue is smaller then given value
        /// </summary>
        SmallerThen,

        /// <summary>
        /// Filter search if searchvalue is bigger or equal to  given value
        /// </summary>
        BiggerThenEqual,

        /// <summary>
        /// Filter search if searchvalue is smaller or equal to  given value
        /// </summary>
        SmallerThenEqual,

        #endregion Expansive
    }
}
