namespace tordenia.os.CATone.DynamicCode
{
}
