namespace tordenia.os.Common
{
    /// <summary>
    /// Pub_CardInfo.CardStatus (CardModel.Status), the one state the RalraVia card upload (017) names: 3 is the card in use,
    /// as the card queries of the tree take it (4 lost, 6 returned).
    /// </summary>
    public enum CardStatus
    {
        Valid = 3
    }
}
