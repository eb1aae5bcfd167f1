namespace tordenia.os.Custom.RalraVia.Person
{
}
