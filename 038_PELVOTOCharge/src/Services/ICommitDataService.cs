/*
 * Declares logging of a request context with its commit result.
 */
namespace PELVOTO.Charge.Services
{
    public interface ICommitDataService
    {
        void Log(RequestContext context, CommitResult commitResult);
    }
}
