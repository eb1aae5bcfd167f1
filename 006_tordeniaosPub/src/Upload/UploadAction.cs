// Written for the build: the kinds of change an upload queue row (UploadModel.Action, a plain int) carries, as
// ClientCommunicatorZenvoVan2 (017) and Bravovex's camera upload (075) name them; the numbers are those
// ClientCommunicatorZenvoVan's switch gives them (0 submits a new record, 1 modifies it, 2 deletes it). Int constants:
// ZenvoVan2 casts them to int, Bravovex compares UploadModel.Action with them as they stand.
namespace tordenia.os.Pub.Upload
{
    public static class UploadAction
    {
        public const int 新增 = 0;
        public const int 更新 = 1;
        public const int 删除 = 2;
        public const int DELETE = 删除;
    }
}
