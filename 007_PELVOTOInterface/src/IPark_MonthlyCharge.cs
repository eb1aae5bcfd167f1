using System.Collections.Generic;
using PELVOTO.Entity;
namespace PELVOTO.Interface
{
	/// <summary>
	/// 接口层Park_MonthlyCharge 的摘要说明。
	/// </summary>
	public interface IPark_MonthlyCharge
	{
		#region  成员方法
		/// <summary>
		/// 是否存在该记录
		/// </summary>
		bool Exists();


		/// <summary>
		/// 增加一条数据
		/// </summary>
		int Add(Park_MonthlyCharge model);
		/// <summary>
		/// 更新一条数据
		/// </summary>
		bool Update(Park_MonthlyCharge model);

		/// <summary>
		/// 删除一条数据
		/// </summary>
		bool Delete(int MonthlyChargeID);
		/// <summary>
		/// 得到一个对象实体
		/// </summary>
		Park_MonthlyCharge GetModel(int MonthlyChargeID);

        #endregion  成员方法
        #region  绑定列表到GridView
        /// <summary>
        /// 得到一个对象实体
        /// </summary>
        IList<Park_MonthlyCharge> GetList();

        /// <summary>
        /// 获得列表数据
        /// </summary>
        IList<Park_MonthlyCharge> GetList(int PageSize, int PageIndex, string Where, string OrderBy, ref int RecordCount);
        #endregion  绑定列表到GridView
    }
}
