// Written for the build: the codes 017's ClientCommunicatorBravotra names (members as it uses them).
namespace tordenia.os.Custom.Bravotra
{
    /// <summary>the platform's result code (BravotraResult.STATUS_SUCCESS)</summary>
    public enum BravotraResultType
    {
        请求成功 = BravotraResult.STATUS_SUCCESS,
    }

    /// <summary>Park_LockCar.Upload after an upload: GetUnLockCars takes upload=1 (locked, sent), GetLockCars takes upload=2 again once unlocked</summary>
    public enum LockCarActionType
    {
        上锁 = 1,
        解锁 = 2,
    }

    /// <summary>the kind of change of an upload queue row (UploadModel.Action) whose record is gone and travels in its Data; the number is not in the tree (2, as UploadAction.删除)</summary>
    public enum UploadActionType
    {
        解除等待上传 = 2,
    }

    /// <summary>how a car came in (manual or normal gate opening); the numbers are not in the tree (order of first appearance)</summary>
    public enum OperMode
    {
        HandOpen = 0,
        AUTO = 1,
    }

    /// <summary>a card's status; the number is not in the tree (order of first appearance)</summary>
    public enum CardStatus
    {
        月租卡未过期 = 0,
    }
}
