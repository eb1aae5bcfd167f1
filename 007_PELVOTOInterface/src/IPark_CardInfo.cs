using System;
using System.Collections.Generic;
using PELVOTO.Entity;
namespace PELVOTO.Interface
{
	/// <summary>
	/// 接口层Park_CardInfo 的摘要说明。
	/// </summary>
	public interface IPark_CardInfo
	{
		#region  成员方法
		/// <summary>
		/// 是否存在该记录
		/// </summary>
		bool Exists(string CardNo,int AutoID);
        /// <summary>
        /// Overload that takes a licence plate rather than a card number and AutoID.
        /// </summary>
        bool Exists(string licensePlate);


		/// <summary>
		/// 增加一条数据
		/// </summary>
		int Add(Park_CardInfo model);
		/// <summary>
		/// 更新一条数据
		/// </summary>
		bool Update(Park_CardInfo model);

		/// <summary>
		/// 删除一条数据
		/// </summary>
		bool Delete(int AutoID);
        /// <summary>
        /// Fetches by AutoID. Use GetModelByCardNo when you hold only the card number.
        /// </summary>
        Park_CardInfo GetModel(int AutoID);

        /// <summary>
        /// 通过卡号获取对象
        /// </summary>
        Park_CardInfo GetModelByCardNo(string CardNo);
        /// <summary>
        /// 更新对象的月租时长
        /// </summary>
        bool UpdateMonthTariff(String cardNo, int monthTariff);
        #endregion  成员方法
        #region  绑定列表到GridView
        /// <summary>
        /// 得到一个对象实体
        /// </summary>
        IList<Park_CardInfo> GetList();

        /// <summary>
        /// 获得列表数据
        /// </summary>
        IList<Park_CardInfo> GetList(int PageSize, int PageIndex, string Where, string OrderBy, ref int RecordCount);
        #endregion  绑定列表到GridView
    }
}
