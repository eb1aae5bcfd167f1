/*
 * Delegate signature for handlers that receive card-open event arguments from a sender.
 */
using TordeNia.CardSystem.Server.Packages;

namespace ALROREN.Monitor.Models.Acss
{
    public delegate void CardOpenEventHandler(object sender, CardOpenEventArgs args);
}
