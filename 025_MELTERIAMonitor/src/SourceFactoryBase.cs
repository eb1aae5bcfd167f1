/*
 * Declares the two map sources every module factory builds: chart (map) and device type.
 */
namespace MELTERIA.Monitor
{
    /// <summary>
    /// Source工厂
    /// </summary>
    public abstract  class SourceFactoryBase
    {
        public abstract MapSource CreateChartSource();
        public abstract MapSource CreateDeviceTypeSource();
    }
}
