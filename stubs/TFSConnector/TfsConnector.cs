/*
 * Stand-in for the maker's connector to a source-control server, which can't be had here. It holds
 * only the members that the library uses: the comparison state of an item, its status and the
 * display text of a status.
 */
namespace selsanex.TFSConnector
{
    /// <summary>
    /// How an object compares with its version in source control.
    /// </summary>
    public enum TfsItemState
    {
        Identical,
        Newer,
        Older,
        OtherDifferent
    }

    /// <summary>
    /// The source-control status of an object.
    /// </summary>
    public enum TfsItemStatus
    {
        NotInSourceControl
    }

    public static class TfsItemStatusExtensions
    {
        /// <summary>
        /// Gives the display text of a status.
        /// </summary>
        public static string GetString(this TfsItemStatus status)
        {
            switch (status)
            {
                case TfsItemStatus.NotInSourceControl:
                    return "Not in source control";
                default:
                    return status.ToString();
            }
        }
    }
}
