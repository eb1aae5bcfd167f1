using System.ServiceModel;
using tordenia.os.Common;
using tordenia.os.Util;
using tordenia.os.Pub;

namespace tordenia.os.Park.SignedInfo
{
    /// <summary>
    /// 车辆签到信息相关操作接口
    /// </summary>
    [ServiceContract]
    public interface CarSignedInfoService
    {
        /// <summary>
        /// 保存签到信息
        /// </summary>
        [OperationContract]
        bool Save(CarSignedInfoModel model);

        /// <summary>
        /// 获取指定车牌的签到信息
        /// </summary>
        /// <param name="plateNo">车牌（入场车牌）</param>
        [OperationContract]
        CarSignedInfoModel Get(string plateNo); 
    }
}
