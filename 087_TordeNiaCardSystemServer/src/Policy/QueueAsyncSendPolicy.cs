/*
 * Declares a class with no members in the server's Policy namespace.
 */
namespace TordeNia.CardSystem.Server.Policy
{
    public class QueueAsyncSendPolicy
    {
    }
}
