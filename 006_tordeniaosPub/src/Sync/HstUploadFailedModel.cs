namespace tordenia.os.Pub.Sync
{
    /// <summary>
    /// Declared as an interface, and GetUploadFailedList returns items of this type.
    /// Common shape for failed upload rows, exposing only the in/out flag.
    /// </summary>
    public interface HstUploadFailedModel
    {
        /// <summary>
        /// 1 来 2 去
        /// </summary>
        int InOutFlag { get; set; }
    }
}
