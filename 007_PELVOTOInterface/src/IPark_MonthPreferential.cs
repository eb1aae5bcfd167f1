using System.Collections.Generic;
using PELVOTO.Entity;
namespace PELVOTO.Interface
{
	/// <summary>
	/// Contract for Park_MonthPreferential. The keyless Exists cannot check for one particular row.
	/// </summary>
	public interface IPark_MonthPreferential
	{
		#region  成员方法
		/// <summary>
		/// 是否存在该记录
		/// </summary>
		bool Exists();


		/// <summary>
		/// 增加一条数据
		/// </summary>
		int Add(Park_MonthPreferential model);
		/// <summary>
		/// 更新一条数据
		/// </summary>
		bool Update(Park_MonthPreferential model);

		/// <summary>
		/// 删除一条数据
		/// </summary>
		bool Delete(int AutoID);
		/// <summary>
		/// 得到一个对象实体
		/// </summary>
		Park_MonthPreferential GetModel(int AutoID);

        #endregion  成员方法
        #region  绑定列表到GridView
        /// <summary>
        /// 得到一个对象实体
        /// </summary>
        IList<Park_MonthPreferential> GetList();

        /// <summary>
        /// 获得列表数据
        /// </summary>
        IList<Park_MonthPreferential> GetList(int PageSize, int PageIndex, string Where, string OrderBy, ref int RecordCount);
        #endregion  绑定列表到GridView
    }
}
