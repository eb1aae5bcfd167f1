using System.Collections.Generic;
using PELVOTO.Entity;
namespace PELVOTO.Interface
{
	/// <summary>
	/// Contract for Park_ExchangeSet. ExchangeID is a string here, not an int.
	/// </summary>
	public interface IPark_ExchangeSet
	{
		#region  成员方法
		/// <summary>
		/// 是否存在该记录
		/// </summary>
		bool Exists(string ExchangeID);


		/// <summary>
		/// 增加一条数据
		/// </summary>
		void Add(Park_ExchangeSet model);
		/// <summary>
		/// 更新一条数据
		/// </summary>
		bool Update(Park_ExchangeSet model);

		/// <summary>
		/// 删除一条数据
		/// </summary>
		bool Delete(string ExchangeID);
		/// <summary>
		/// 得到一个对象实体
		/// </summary>
		Park_ExchangeSet GetModel(string ExchangeID);

        #endregion  成员方法
        #region  绑定列表到GridView
        /// <summary>
        /// 得到一个对象实体
        /// </summary>
        IList<Park_ExchangeSet> GetList();

        /// <summary>
        /// 获得列表数据
        /// </summary>
        IList<Park_ExchangeSet> GetList(int PageSize, int PageIndex, string Where, string OrderBy, ref int RecordCount);
        #endregion  绑定列表到GridView
    }
}
