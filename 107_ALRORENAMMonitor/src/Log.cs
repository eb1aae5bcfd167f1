/*
 * Declares a callback that receives one log message string.
 */
namespace ALROREN.AM.Monitor
{
    public delegate void LogAction(string message);
}
