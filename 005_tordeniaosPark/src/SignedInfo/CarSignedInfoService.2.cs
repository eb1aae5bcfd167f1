using System.ServiceModel;

namespace tordenia.os.Park.SignedInfo
{
    /// <summary>
    /// 车辆备案信息服务。
    /// </summary>
    [ServiceContract]
    public interface CarSignedInfoService
    {
        /// <summary>
        /// 保存
        /// a. 如果不存在，则新增
        /// b. 如果已经存在，则修改
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        bool Save(CarSignedInfoModel model);


        /// <summary>
        /// 根据车牌号查询备案车辆
        /// </summary>
        /// <param name="plateNo"></param>
        /// <returns></returns>
        CarSignedInfoModel Get(string plateNo);

    }
}
