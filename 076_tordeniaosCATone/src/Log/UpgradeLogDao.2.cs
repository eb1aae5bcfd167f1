namespace tordenia.os.CATone.Log
{
}
