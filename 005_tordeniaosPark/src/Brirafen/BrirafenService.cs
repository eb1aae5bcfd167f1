using tordenia.os.Park.Payment;
using tordenia.os.Util;
using System.Collections.Generic;
using System.ServiceModel;
using tordenia.os.Common;

namespace tordenia.os.Park.Brirafen
{
    /// <summary>
    /// 通行数据WCF服务接口
    /// </summary>
    [ServiceContract]
    public interface BrirafenService
    {        
        /// <summary>
        /// 获取出口通行记录
        /// </summary>
        /// <param name="day">要获取的数据日期</param>
        /// <returns></returns>
        [OperationContract]
        List<BrirafenUserinfo> GetBrirafenUserinfos(string day);

        /// <summary>
        /// 调取抬杆/通道开启状态
        /// </summary>
        /// <returns></returns>
        [OperationContract]
        List<BrirafenOpendate> GetBrirafenOpendate();
    }
}
