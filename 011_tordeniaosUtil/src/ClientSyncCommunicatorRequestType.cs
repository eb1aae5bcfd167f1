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
        OriginalData,
        // request types the console's sync communicator raises and the customers' communicators test; no number stands for them anywhere, so they follow on
        InOutCharge,
        DoorSet,
        CarOutDetail,
        // the same request (a car-out detail with its charge) under another name
        InOutChargeInfo = CarOutDetail
    }
}
