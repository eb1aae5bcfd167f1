#region
#endregion

namespace PELVOTO.Business.Models
{
    public partial class ParkingSysParam : ParamsBase
    {
    }
}
