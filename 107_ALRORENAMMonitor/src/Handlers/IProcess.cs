/*
 * Declares a handler given a raw package, which it filters by command itself.
 */
using TordeNia.CardSystem.Server.Packages;

namespace ALROREN.AM.Monitor.Handlers
{
    public interface IProcess
    {
        void Process(Package package);
    }
}
