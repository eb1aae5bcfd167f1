using tordenia.os.Pub.Upload;

namespace tordenia.WSConsole
{
    /// <summary>
    /// Written for the build: ClientCommunicatorBravovex names the upload queue's change kinds (UploadModel.Action) as
    /// CollectionUtil.ModelAction; they are the kinds UploadAction (006) holds, so they take its numbers.
    /// </summary>
    public static class CollectionUtil
    {
        public enum ModelAction
        {
            Add = UploadAction.新增,
            Update = UploadAction.更新,
            Delete = UploadAction.删除,
        }
    }
}
