using tordenia.os.Util;
using tordenia.os.WSModel;

namespace tordenia.os.CATone.Toll
{
    /// <summary>
    /// 优惠管理
    /// </summary>
    public partial class TollBusiness : TollService
    {

#region 实现TollService接口

        #endregion
    }
}
