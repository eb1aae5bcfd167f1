using System.Collections.Generic;
using PELVOTO.Entity;
namespace PELVOTO.Interface
{
	/// <summary>
	/// Contract for Park_GrantD. GetListByGrantID returns the detail rows that belong to one grant.
	/// </summary>
	public interface IPark_GrantD
	{
		#region  成员方法
		/// <summary>
		/// 是否存在该记录
		/// </summary>
		bool Exists();


		/// <summary>
		/// 增加一条数据
		/// </summary>
		int Add(Park_GrantD model);
		/// <summary>
		/// 更新一条数据
		/// </summary>
		bool Update(Park_GrantD model);

		/// <summary>
		/// 删除一条数据
		/// </summary>
		bool Delete(int AutoID);
		/// <summary>
		/// 得到一个对象实体
		/// </summary>
		Park_GrantD GetModel(int AutoID);

        #endregion  成员方法
        #region  绑定列表到GridView
        /// <summary>
        /// 得到一个对象实体
        /// </summary>
        IList<Park_GrantD> GetList();
        /// <summary>
        /// 根据授权ID得到一个对象实体
        /// </summary>
       IList<Park_GrantD> GetListByGrantID(int GrantID);


        /// <summary>
        /// 获得列表数据
        /// </summary>
        IList<Park_GrantD> GetList(int PageSize, int PageIndex, string Where, string OrderBy, ref int RecordCount);
        #endregion  绑定列表到GridView
    }
}
