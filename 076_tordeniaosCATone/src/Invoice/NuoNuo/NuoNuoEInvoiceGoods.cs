namespace tordenia.os.CATone.Invoice.NuoNuo
{
}
