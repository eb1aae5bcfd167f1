using tordenia.os.Util;

namespace tordenia.os.Park.DiscountBind
{
    /// <summary>
    /// Passes saves straight to the DAO with no checks of its own.
    /// </summary>
    public partial class DiscountBindBusiness : DiscountBindService
    {
    }
}
