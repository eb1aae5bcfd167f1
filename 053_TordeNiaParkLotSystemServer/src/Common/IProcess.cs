// TordeNia.ParkLotSystem.Common.IProcess: a packet handler the bootstrappers run (written for this build from its callers).
using TordeNia.CardSystem.Server.Packages;

namespace TordeNia.ParkLotSystem.Common
{
    public interface IProcess
    {
        void Process(Package package);
        SystemStatus Status { get; set; }
        bool IsClose { get; }
    }
}
