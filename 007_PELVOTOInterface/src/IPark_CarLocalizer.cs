using System.Collections.Generic;
using PELVOTO.Entity;
namespace PELVOTO.Interface
{
	/// <summary>
	/// Contract for Park_CarLocalizer. Exists, Delete and GetModel all take no key, so none of them
	/// can target one particular record.
	/// </summary>
	public interface IPark_CarLocalizer
	{
		#region  成员方法
		/// <summary>
		/// 是否存在该记录
		/// </summary>
		bool Exists();


		/// <summary>
		/// 增加一条数据
		/// </summary>
		void Add(Park_CarLocalizer model);
		/// <summary>
		/// 更新一条数据
		/// </summary>
		bool Update(Park_CarLocalizer model);

		/// <summary>
		/// 删除一条数据
		/// </summary>
		bool Delete();
		/// <summary>
		/// 得到一个对象实体
		/// </summary>
		Park_CarLocalizer GetModel();
        #endregion  成员方法
        #region  绑定列表到GridView
        /// <summary>
        /// 得到一个对象实体
        /// </summary>
        IList<Park_CarLocalizer> GetList();

        /// <summary>
        /// 获得列表数据
        /// </summary>
        IList<Park_CarLocalizer> GetList(int PageSize, int PageIndex, string Where, string OrderBy, ref int RecordCount);
        #endregion  绑定列表到GridView
    }
}
