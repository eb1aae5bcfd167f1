using System.Collections.Generic;
using PELVOTO.Entity;
namespace PELVOTO.Interface
{
	/// <summary>
	/// 接口v层Park_CarBrand 的摘要说明。
	/// </summary>
	public interface IPark_CarBrand
	{
		#region  成员方法
		/// <summary>
		/// 是否存在该记录
		/// </summary>
		bool Exists(string BrandName,int BrandID);


		/// <summary>
		/// 增加一条数据
		/// </summary>
		int Add(Park_CarBrand model);
		/// <summary>
		/// 更新一条数据
		/// </summary>
		bool Update(Park_CarBrand model);

		/// <summary>
		/// 删除一条数据
		/// </summary>
		bool Delete(int BrandID);
		/// <summary>
		/// 得到一个对象实体
		/// </summary>
		Park_CarBrand GetModel(int BrandID);

        #endregion  成员方法
        #region  绑定列表到GridView
        /// <summary>
        /// 得到一个对象实体
        /// </summary>
        IList<Park_CarBrand> GetList();

        /// <summary>
        /// 获得列表数据
        /// </summary>
        IList<Park_CarBrand> GetList(int PageSize, int PageIndex, string Where, string OrderBy, ref int RecordCount);
        #endregion  绑定列表到GridView
    }
}
