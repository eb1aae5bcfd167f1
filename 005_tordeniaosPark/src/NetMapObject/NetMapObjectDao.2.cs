namespace tordenia.os.Park.NetMapObject
{
    /// <summary>
    /// Data access for NetMapObject, keyed by a string number.
    /// </summary>
    public partial interface NetMapObjectDao
    {
    }
}
