namespace tordenia.os.Util.ONSMQ
{
    /// <summary>
    /// ONS_FOUND is 0, so a default value reads as found.
    /// </summary>
    public enum ONSPullStatus
    {
        /**found new messages*/
        ONS_FOUND,
        /** without any new messages*/
        ONS_NO_NEW_MSG,
        /**messages filtered by tags*/
        ONS_NO_MATCHED_MSG,
        /**message offset invalid*/
        ONS_OFFSET_ILLEGAL,
        /**message pull timeout*/
        ONS_BROKER_TIMEOUT
    }
}
