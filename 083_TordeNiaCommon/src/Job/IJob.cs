namespace TordeNia.Common.Job
{
    /// <summary>
    /// A background job started and stopped by JobManager.
    /// </summary>
    public interface IJob
    {
        void Run();

        void Stop();

        string GetStatus();
    }
}
