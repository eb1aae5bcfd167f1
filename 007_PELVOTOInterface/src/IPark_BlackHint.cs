using System.Collections.Generic;
using PELVOTO.Entity;
namespace PELVOTO.Interface
{
	/// <summary>
	/// 接口层Park_BlackHint 的摘要说明。
	/// </summary>
	public interface IPark_BlackHint
	{
		#region  成员方法
		/// <summary>
		/// 是否存在该记录
		/// </summary>
		bool Exists(int id);
		/// <summary>
		/// Overload that checks by name instead of by id. It returns only a bool.
		/// </summary>
		bool Exists(string name);


		/// <summary>
		/// 增加一条数据
		/// </summary>
		void Add(Park_BlackHint model);
		/// <summary>
		/// 更新一条数据
		/// </summary>
		bool Update(Park_BlackHint model);

		/// <summary>
		/// 删除一条数据
		/// </summary>
		bool Delete(int id);
		/// <summary>
		/// 得到一个对象实体
		/// </summary>
		Park_BlackHint GetModel(int id);
        /// <summary>
        /// Fetches by name rather than by id. It pairs with the Exists(string) overload.
        /// </summary>
        Park_BlackHint GetModel(string name);
        #endregion  成员方法
        #region  绑定列表到GridView
        /// <summary>
        /// 得到一个对象实体
        /// </summary>
        IList<Park_BlackHint> GetList();

        /// <summary>
        /// 获得列表数据
        /// </summary>
        IList<Park_BlackHint> GetList(int PageSize, int PageIndex, string Where, string OrderBy, ref int RecordCount);
        #endregion  绑定列表到GridView
    }
}
