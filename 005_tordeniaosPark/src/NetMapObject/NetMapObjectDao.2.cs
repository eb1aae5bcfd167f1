namespace tordenia.os.Park.NetMapObject
{
    /// <summary>
    /// Data access for NetMapObject, keyed by a string number.
    /// </summary>
    public interface NetMapObjectDao
    {
        /// <summary>
        /// Returns the model directly. The service layer wraps it in ResResult.
        /// </summary>
        NetMapObjectModel GetNetMapObject(string no);
    }
}
