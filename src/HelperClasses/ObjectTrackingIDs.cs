namespace selsanex.NavObjectEditorLibrary.HelperClasses
{
    /// <summary>
    /// Holds the key = value for a object
    /// </summary>
    public enum ObjectTrackingIDs
    {
        /// <summary>
        /// Object Type
        /// </summary>
        [StringValue("Object Type")]
        ObjectType = 3,
        /// <summary>
        /// Object ID
        /// </summary>
        [StringValue("Object ID")]
        ObjectID = 6,

        /// <summary>
        /// Object Key
        /// </summary>
        [StringValue("Object Key")]
        ObjectKey = 9,

        /// <summary>
        /// Object Timestamp
        /// </summary>
        [StringValue("Object Timestamp")]
        ObjectTimestamp = 12
    }
}
