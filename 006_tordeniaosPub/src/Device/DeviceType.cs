namespace tordenia.os.Pub.Device
{
    /// <summary>
    /// Device type ids (Pub_DeviceType.DeviceTypeID), as 017's ClientCommunicatorSELSAREX names them when it
    /// reads the serial AIC lane controllers. The tree gives no number for AICSerial: it is numbered first
    /// from 1, since a DeviceTypeID of 0 means "any type" to the controller query.
    /// </summary>
    public enum DeviceType
    {
        AICSerial = 1,
    }
}
