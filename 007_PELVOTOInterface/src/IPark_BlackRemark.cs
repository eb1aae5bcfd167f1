using System.Collections.Generic;
using PELVOTO.Entity;
namespace PELVOTO.Interface
{
	/// <summary>
	/// Contract for Park_BlackRemark. Add returns an int, and the items are keyed by int id.
	/// </summary>
	public interface IPark_BlackRemark
	{
		#region  成员方法
		/// <summary>
		/// 是否存在该记录
		/// </summary>
		bool Exists();
        /// <summary>
        /// isEdit and blackRemID come in alongside the remark text. The bool tells the
        /// implementation whether the call is made while editing an existing item.
        /// </summary>
        bool Exists(bool isEdit,int blackRemID, string blackRemark);


		/// <summary>
		/// 增加一条数据
		/// </summary>
		int Add(Park_BlackRemark model);
		/// <summary>
		/// 更新一条数据
		/// </summary>
		bool Update(Park_BlackRemark model);

		/// <summary>
		/// 删除一条数据
		/// </summary>
		bool Delete(int id);
		/// <summary>
		/// 得到一个对象实体
		/// </summary>
		Park_BlackRemark GetModel(int id);
        #endregion  成员方法
        #region  绑定列表到GridView
        /// <summary>
        /// 得到一个对象实体
        /// </summary>
        IList<Park_BlackRemark> GetList();

        /// <summary>
        /// 获得列表数据
        /// </summary>
        IList<Park_BlackRemark> GetList(int PageSize, int PageIndex, string Where, string OrderBy, ref int RecordCount);
        #endregion  绑定列表到GridView
    }
}
