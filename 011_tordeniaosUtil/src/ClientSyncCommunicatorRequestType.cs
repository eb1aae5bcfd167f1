namespace tordenia.os.Util
{
    public enum ClientSyncCommunicatorRequestType
    {
        Undefined=0,
         /// <summary>
         /// Numbering follows Undefined=0, so OutCharge 1, CenterCharge 2, OriginalData 3.
         /// </summary>
         OutCharge,
        CenterCharge,
        OriginalData
    }
}
