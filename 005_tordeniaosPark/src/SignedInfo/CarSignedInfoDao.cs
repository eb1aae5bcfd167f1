using tordenia.os.Common;
using tordenia.os.Pub;
using tordenia.os.Util;

namespace tordenia.os.Park.SignedInfo
{
    /// <summary>
    /// 车辆签到信息操作接口
    /// 车辆备案信息接口。
    /// </summary>
    public interface CarSignedInfoDao
    {
        /// <summary>
        /// 指定车牌的签到信息是否存在
        /// </summary>
        /// <param name="plateNo">车牌（入场车牌）</param>
        /// <returns>True表示存在</returns>
        bool Exists(string plateNo);

        /// <summary>
        /// 获取指定车牌的签到信息
        /// </summary>
        /// <param name="plateNo">车牌（入场车牌）</param>
        CarSignedInfoModel Get(string plateNo);

        /// <summary>
        /// 新增签到信息
        /// </summary>
        bool Add(CarSignedInfoModel model);

        /// <summary>
        /// 修改签到信息
        /// </summary>
        bool Update(CarSignedInfoModel model);

        /// <summary>
        /// 删除指定车的签到信息
        /// </summary>
        bool Delete(string plateNo);
    }
}
