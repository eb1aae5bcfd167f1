namespace tordenia.os.Pub.Sync
{
    /// <summary>
    /// Common shape for failed upload rows, exposing only the in/out flag.
    /// </summary>
    public partial interface HstUploadFailedModel
    {
    }
}
