using System.Collections.Generic;
using PELVOTO.Entity;
namespace PELVOTO.Interface
{
	/// <summary>
	/// 接口层Park_CarInfo 的摘要说明。
	/// </summary>
	public interface IPark_CarInfo
	{
		#region  成员方法
		/// <summary>
		/// 是否存在该记录
        /// 强催校验
        /// 模式1：相同/相似车牌
        /// 模式2，判断车牌倒置
        /// </summary>
        bool Exists(string LicensePlateNo, string LicensePlateNo2, int CarID);

		/// <summary>
		/// 增加一条数据
		/// </summary>
		int Add(Park_CarInfo model);
		/// <summary>
		/// 更新一条数据
		/// </summary>
		bool Update(Park_CarInfo model);
        /// <summary>
        /// 根据车牌号更新注册车辆表的卡号
        /// </summary>
        bool UpdateCardNoByLicensePlateNo(string CardNo, string LicensePlateNo);

		/// <summary>
		/// 删除一条数据
		/// </summary>
		bool Delete(int CarID);
		/// <summary>
		/// 得到一个对象实体
		/// </summary>
		Park_CarInfo GetModel(int CarID);

        /// <summary>
        /// 通过卡号读取车册注册表中的车牌号
        /// </summary>
        Park_CarInfo GetModelByCardNo(string CardNo);

        #endregion  成员方法
        #region  绑定列表到GridView
        /// <summary>
        /// 得到一个对象实体
        /// </summary>
        IList<Park_CarInfo> GetList();

        /// <summary>
        /// 获得列表数据
        /// </summary>
        IList<VW_Park_CarInfo> GetList(int PageSize, int PageIndex, string Where, string OrderBy, ref int RecordCount);
        #endregion  绑定列表到GridView
    }
}
