using System.Collections.Generic;
using PELVOTO.Entity;
namespace PELVOTO.Interface
{
	/// <summary>
	/// Contract for Park_SelfServiceWorkStation. Exists checks WorkStationNo, while Delete and
	/// GetModel use ATMID.
	/// </summary>
	public interface IPark_SelfServiceWorkStation
	{
		#region  成员方法
		/// <summary>
		/// 是否存在该记录
		/// </summary>
		bool Exists(string WorkStationNo);


		/// <summary>
		/// 增加一条数据
		/// </summary>
		int Add(Park_SelfServiceWorkStation model);
		/// <summary>
		/// 更新一条数据
		/// </summary>
		bool Update(Park_SelfServiceWorkStation model);

		/// <summary>
		/// 删除一条数据
		/// </summary>
		bool Delete(int ATMID);
		/// <summary>
		/// 得到一个对象实体
		/// </summary>
		Park_SelfServiceWorkStation GetModel(int ATMID);

        #endregion  成员方法
        #region  绑定列表到GridView
        /// <summary>
        /// 得到一个对象实体
        /// </summary>
        IList<Park_SelfServiceWorkStation> GetList();

        /// <summary>
        /// 获得列表数据
        /// </summary>
        IList<Park_SelfServiceWorkStation> GetList(int PageSize, int PageIndex, string Where, string OrderBy, ref int RecordCount);
        #endregion  绑定列表到GridView
    }
}
