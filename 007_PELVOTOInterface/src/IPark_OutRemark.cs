using System.Collections.Generic;
using PELVOTO.Entity;
namespace PELVOTO.Interface
{
	/// <summary>
	/// Contract for Park_OutRemark. Exists checks the remark text, while Delete and GetModel use
	/// OutRemID.
	/// </summary>
	public interface IPark_OutRemark
	{
		#region  成员方法
		/// <summary>
		/// 是否存在该备注
		/// </summary>
		bool Exists(string OutRemark);


		/// <summary>
		/// 增加一条数据
		/// </summary>
		int Add(Park_OutRemark model);
		/// <summary>
		/// 更新一条数据
		/// </summary>
		bool Update(Park_OutRemark model);

		/// <summary>
		/// 删除一条数据
		/// </summary>
		bool Delete(int OutRemID);
		/// <summary>
		/// 得到一个对象实体
		/// </summary>
		Park_OutRemark GetModel(int OutRemID);

        #endregion  成员方法
        #region  绑定列表到GridView
        /// <summary>
        /// 得到一个对象实体
        /// </summary>
        IList<Park_OutRemark> GetList();

        /// <summary>
        /// 获得列表数据
        /// </summary>
        IList<Park_OutRemark> GetList(int PageSize, int PageIndex, string Where, string OrderBy, ref int RecordCount);
        #endregion  绑定列表到GridView
    }
}
