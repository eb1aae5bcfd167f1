using System;

namespace PELVOTO.Business.Models
{
    /// <summary>
    /// 停车场系统参数
    /// </summary>
    [Obsolete("废弃的类,请用CA.AB.Parameters.ParkParameters", true)]
    public partial class ParkingSysParam: ParamsBase
    {
    }
}
