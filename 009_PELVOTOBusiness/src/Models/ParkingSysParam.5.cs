using System;

namespace PELVOTO.Business.Models
{
    /// <summary>
    /// 停车场系统参数
    /// </summary>
    public partial class ParkingSysParam: ParamsBase
    {
    }
}
