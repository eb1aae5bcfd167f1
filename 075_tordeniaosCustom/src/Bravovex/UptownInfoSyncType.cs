namespace tordenia.os.Custom.Bravovex
{
    /// <summary>
    /// The room sync kind BravovexHouseInfo compares RoomModel.SyncType (a plain int) with (the class was missing). The
    /// number is not in the tree: ClientSyncCommunicator sets 1, 2, 3 for a new, changed and deleted room, so the
    /// household-leave update takes the next one.
    /// </summary>
    public static class UptownInfoSyncType
    {
        public const int HouseLeaveUpdate = 4;
    }
}
