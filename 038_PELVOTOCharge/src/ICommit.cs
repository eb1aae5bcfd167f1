/*
 * Declares a single commit that turns parameters into a CommitResult.
 */
namespace PELVOTO.Charge
{
    public interface ICommit
    {
        CommitResult Commit(CommitParameters args);
    }
}
