namespace tordenia.os.Custom.PELDEDEX
{
    /// <summary>
    /// Run state of a Pub_MQCommandGetTask row (its Status column). Written from its callers: a new task is added
    /// 未运行, and the console's SELSAREX communicator takes a task in Status 0 as not yet run (it marks it 1 when it starts).
    /// </summary>
    public enum RunStatusType
    {
        未运行 = 0,
    }
}
