/*
 * Two-value direction flag with In as 0 and Out as 1.
 */
namespace ALROREN.Monitor.CaCenter
{
    public enum AcssIOType
    {
        In,
        Out,
    }
}
