using System.Collections.Generic;

namespace tordenia.os.CATone.LicensePlate
{
    /// <summary>
    /// 免密缴费开通数据访问类
    /// </summary>
    public interface NoPswPayOpenDao
    {
        /// <summary>
        /// 添加免密缴费开通
        /// </summary>
        /// <param name="noPswPayOpen"></param>
        /// <returns></returns>
        int AddNoPswPayOpen(NoPswPayOpenModel noPswPayOpen);

        /// <summary>
        /// 删除免密缴费开通
        /// </summary>
        /// <param name="areaId"></param>
        /// <param name="userId"></param>
        /// <param name="licensePlate"></param>
        /// <returns></returns>
        int DeleteNoPswPayOpen(int areaId, int userId, string licensePlate);

        /// <summary>
        /// 存在免密缴费开通
        /// </summary>
        /// <param name="areaId"></param>
        /// <param name="userId"></param>
        /// <param name="licensePlate"></param>
        /// <returns></returns>
        bool ExistNoPswPayOpen(int areaId, int userId, string licensePlate);

        /// <summary>
        /// 存在免密缴费开通
        /// </summary>
        /// <param name="userId"></param>
        /// <param name="licensePlate"></param>
        /// <returns></returns>
        bool ExistNoPswPayOpen(int userId, string licensePlate);

        /// <summary>
        /// 获取免密缴费开通
        /// </summary>
        /// <param name="areaId"></param>
        /// <param name="userId"></param>
        /// <param name="licensePlate"></param>
        /// <returns></returns>
        NoPswPayOpenModel GetNoPswPayOpen(int areaId, int userId, string licensePlate);

        /// <summary>
        /// 获取免密缴费开通列表
        /// </summary>
        /// <param name="userId"></param>
        /// <returns></returns>
        List<NoPswPayOpenModel> GetNoPswPayOpenList(int userId);

        /// <summary>
        /// 获取免密缴费开通列表
        /// </summary>
        /// <param name="userId"></param>
        /// <param name="licensePlate"></param>
        /// <returns></returns>
        List<NoPswPayOpenModel> GetNoPswPayOpenList(int userId, string licensePlate);
    }
}
