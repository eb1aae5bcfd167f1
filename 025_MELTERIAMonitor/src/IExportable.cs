/*
 * Contract for objects that run an export through Export.
 */
namespace MELTERIA.Monitor
{
    public interface IExportable
    {
        void Export();
    }
}
