namespace TordeNia.CardSystem.Server.Packages.YF
{
}
