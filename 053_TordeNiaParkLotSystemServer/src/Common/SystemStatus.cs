// TordeNia.ParkLotSystem.Common.SystemStatus: run state of the bootstrappers, processes and SDK handlers (written for this build; the states they set and test).
namespace TordeNia.ParkLotSystem.Common
{
    public enum SystemStatus
    {
        Ready,
        Initializing,
        Initialized,
        Loading,
        Starting,
        BeginRun,
        Run,
        Runing,
        Running,
        HasRun,
        BeginStop,
        Stoping,
        StopPenging,
        Stop,
        Stoped,
        HasStop,
        ShutingDown,
        Shutdown,
        Closing,
        Close,
        Closed,
        CloseSystem,
        Exit
    }
}
