using System.Collections.Generic;
using PELVOTO.Entity;
namespace PELVOTO.Interface
{
	/// <summary>
	/// 接口层Park_TariffD1 的摘要说明。
	/// </summary>
	public interface IPark_TariffD1
	{
		#region  成员方法
		/// <summary>
		/// 是否存在该记录
		/// </summary>
		bool Exists();


		/// <summary>
		/// 增加一条数据
		/// </summary>
		void Add(Park_TariffD1 model);
		/// <summary>
		/// 更新一条数据
		/// </summary>
		bool Update(Park_TariffD1 model);

		/// <summary>
		/// 删除一条数据
		/// </summary>
		bool Delete();
		/// <summary>
		/// 得到一个对象实体
		/// </summary>
		Park_TariffD1 GetModel();
        #endregion  成员方法
        #region  绑定列表到GridView
        /// <summary>
        /// 得到一个对象实体
        /// </summary>
        IList<Park_TariffD1> GetList();

        /// <summary>
        /// 获得列表数据
        /// </summary>
        IList<Park_TariffD1> GetList(int PageSize, int PageIndex, string Where, string OrderBy, ref int RecordCount);
        #endregion  绑定列表到GridView
    }
}
