// Written for the build: the kinds of change an upload queue row (UploadModel.Action, a plain int) carries, as
// ClientCommunicatorZenvoVan2 names them; the numbers are those ClientCommunicatorZenvoVan's switch gives them
// (0 submits a new record, 1 modifies it, 2 deletes it).
namespace tordenia.os.Pub.Upload
{
    public enum UploadAction
    {
        新增 = 0,
        更新 = 1,
        删除 = 2,
    }
}
