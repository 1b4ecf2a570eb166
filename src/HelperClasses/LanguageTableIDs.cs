namespace selsanex.NavObjectEditorLibrary.HelperClasses
{
    /// <summary>
    /// Delfines the table IDs with the Language record Information
    /// </summary>
    public enum LanguageTableIDs
    {
        /// <summary>
        /// Language ID
        /// </summary>
        [StringValue("Language ID")]
        LanguageID = 1,

        /// <summary>
        /// Primary Language ID
        /// </summary>
        [StringValue("Primary Language ID")]
        PrimaryLanguageID = 2,

        /// <summary>
        /// Name
        /// </summary>
        [StringValue("Name")]
        Name = 10,

        /// <summary>
        /// Abbreviated Name
        /// </summary>
        [StringValue("Abbreviated Name")]
        AbbreviatedName = 11,

        /// <summary>
        /// Enabled
        /// </summary>
        [StringValue("Enabled")]
        Enabled = 20,

        /// <summary>
        /// Globally Enabled
        /// </summary>
        [StringValue("Globally Enabled")]
        GloballyEnabled = 21,

        /// <summary>
        /// Form Enabled
        /// </summary>
        [StringValue("Form Enabled")]
        FormEnabled = 22,

        /// <summary>
        /// Report Enabled
        /// </summary>
        [StringValue("Report Enabled")]
        ReportEnabled = 23,

        /// <summary>
        /// Dataport Enabled
        /// </summary>
        [StringValue("Dataport Enabled")]
        DataportEnabled = 24,

        /// <summary>
        /// XMLport Enabled
        /// </summary>
        [StringValue("XMLport Enabled")]
        XMLportEnabled = 25,

        /// <summary>
        /// Primary Code Page
        /// </summary>
        [StringValue("Primary Code Page")]
        PrimaryCodePage = 30,

        /// <summary>
        /// STX File
        /// </summary>
        [StringValue("STX File")]
        STXFile = 31,

        /// <summary>
        /// ETX File
        /// </summary>
        [StringValue("ETX File")]
        ETXFile = 32,

        /// <summary>
        /// Help File
        /// </summary>
        [StringValue("Help File")]
        Help = 33
    }
}
