namespace ALROREN.Monitor.Models.Acss
{
    /// <summary>
    /// Registered by DefaultBootstrapper.Init, but held nowhere in the tree and nothing else
    /// names what it does: the smallest work the registration needs, ending at once like
    /// AcssCloseDoorWork with no doors to watch.
    /// </summary>
    public class AcssOpenTimeoutWork : WorkBase
    {
        public override void Work()
        {
        }
    }
}
