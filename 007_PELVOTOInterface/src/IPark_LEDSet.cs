using System.Collections.Generic;
using PELVOTO.Entity;
namespace PELVOTO.Interface
{
	/// <summary>
	/// Contract for Park_LEDSet. LEDNo is the string key, and Add returns a bool.
	/// </summary>
	public interface IPark_LEDSet
	{
		#region  成员方法
		/// <summary>
		/// 是否存在该记录
		/// </summary>
		bool Exists(string LEDNo);


		/// <summary>
		/// 增加一条数据
		/// </summary>
		bool Add(Park_LEDSet model);
		/// <summary>
		/// 更新一条数据
		/// </summary>
		bool Update(Park_LEDSet model);

        /// <summary>
        /// 删除一条数据
        /// </summary>
        bool Delete(string LEDNo);
        /// <summary>
        /// 得到一个对象实体
        /// </summary>
        Park_LEDSet GetModel(string LEDNo);

        #endregion  成员方法
        #region  绑定列表到GridView
        /// <summary>
        /// 得到一个对象实体
        /// </summary>
        IList<Park_LEDSet> GetList();

        /// <summary>
        /// 获得列表数据
        /// </summary>
        IList<Park_LEDSet> GetList(int PageSize, int PageIndex, string Where, string OrderBy, ref int RecordCount);

        /// <summary>
        /// Pages VW_Park_LEDSet view rows, the view counterpart of the GetList just above.
        /// </summary>
        IList<VW_Park_LEDSet> GetListVW(int PageSize, int PageIndex, string Where, string OrderBy, ref int RecordCount);
        #endregion  绑定列表到GridView
    }
}
