namespace tordenia.os.Pub.Sync
{
    /// <summary>
    /// Common shape for failed upload rows, exposing only the in/out flag.
    /// </summary>
    public interface HstUploadFailedModel
    {
        /// <summary>
        /// Tells whether a failed row is an entry or an exit.
        /// </summary>
        int InOutFlag { get; set; }
    }
}
