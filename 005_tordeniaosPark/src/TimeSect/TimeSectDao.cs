using System.Collections.Generic;

namespace tordenia.os.Park.TimeSect
{
    /// <summary>
    /// 免费时长DAO接口
    /// </summary>
    public interface TimeSectDao
    {
        /// <summary>
        /// 根据组编号，获得免费时长组信息
        /// </summary>
        /// <param name="groupID"></param>
        /// <returns></returns>
        TimeSectModel GetTimeSectMaster(int groupID);

        /// <summary>
        /// 根据组编号，获得免费时长细节集合
        /// </summary>
        /// <param name="groupID"></param>
        /// <returns></returns>
        List<TimeSectDetailModel> GetTimeSectDetailList(int groupID);

        /// <summary>
        /// 新增配置
        /// </summary>
        /// <param name="mo"></param>
        /// <returns></returns>
        int InsertParkYCDiscount(ParkYCDiscountModel mo);

        /// <summary>
        /// 判断是否有重复数据
        /// </summary>
        /// <param name="carNo"></param>
        /// <param name="start"></param>
        /// <param name="end"></param>
        /// <returns></returns>
        bool ExistsParkYCDiscount(string carNo, string start, string end);
    }
}
