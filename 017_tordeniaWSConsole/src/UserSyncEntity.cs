namespace tordenia.WSConsole
{
    /// <summary>
    /// Written for the build: the person sync kind ClientCommunicatorBravovex compares UserModel.SyncType (a plain int)
    /// with. The number is not in the tree: ClientSyncCommunicator sets 1, 2, 3 for a new, changed and deleted person,
    /// so a card-info sync takes the next one.
    /// </summary>
    public static class UserSyncEntity
    {
        public enum SyncTypeEnum
        {
            CardInfo = 4,
        }
    }
}
