namespace tordenia.WSConsole
{
    /// <summary>
    /// The other version of WSConsoler: all its members (checking ServiceMode.Single and starting and
    /// closing CatWebSocketUtil) stand in WSConsoler.cs.
    /// </summary>
    public partial class WSConsoler
    {
    }
}
