namespace tordenia.WSConsole
{
    /// <summary>
    /// What ClientConnectionOnsMq.SendOnce returns (through ClientCommunicatorMQ.SendOnce): 0 all sent;
    /// 2 the MQ connection is not up or the send threw (its other code, 1, is a send the broker refused).
    /// </summary>
    public enum SendProcessResult
    {
        Succeed = 0,
        SendIntterupt = 2
    }
}
