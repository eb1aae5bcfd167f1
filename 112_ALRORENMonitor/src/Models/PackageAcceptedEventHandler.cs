/*
 * Delegate signature for handlers told that a package has been accepted.
 */
using TordeNia.CardSystem.Server;
using TordeNia.CardSystem.Server.Packages;

namespace ALROREN.Monitor.Models {
    public delegate void PackageAcceptedEventHandler(object sender, PackageAcceptedEventArgs e);
}
