// Written for the build: the result codes and special park ids that CardBusiness names and that stand nowhere in the tree.
namespace tordenia.os.CATone.Card
{
    /// <summary>
    /// ErrCode values CardBusiness sets: Success is 0 and Error 1, as every other branch of the file sets them;
    /// Warning (the amount already exists) follows on.
    /// </summary>
    public enum ResultStatus
    {
        Success = 0,
        Error = 1,
        Warning = 2
    }

    /// <summary>
    /// Parks with their own card-binding rules. The tree gives no park id for them, so they carry ids no park has
    /// (parks are numbered from 1): the generic rules apply to every park until the real ids are set here.
    /// </summary>
    public enum AreaID
    {
        LorbeNex = -1,
        HouseAcss = -2
    }
}
