/*
 * Liveness check that reports the application alive by always returning true.
 */
namespace TordeNia.Touch.UI
{
    public class IsAliveService : IIsAliveService
    {
        public bool IsAlive()
        {
            return true;
        }
    }
}
