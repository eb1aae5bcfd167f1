using System.Collections.Generic;
using PELVOTO.Entity;
namespace PELVOTO.Interface
{
    /// <summary>
    /// Contract for Park_Calendar. Besides single-row Delete it offers DeleteAllCalendarInfo.
    /// </summary>
    public interface IPark_Calendar
    {
        #region  成员方法
        /// <summary>
        /// 是否存在该记录
        /// </summary>
        bool Exists();


        /// <summary>
        /// 增加一条数据
        /// </summary>
        int Add(Park_Calendar model);
        /// <summary>
        /// 更新一条数据
        /// </summary>
        bool Update(Park_Calendar model);

        /// <summary>
        /// 删除一条数据
        /// </summary>
        bool Delete(int AutoID);
		/// <summary>
		/// Takes no key. Unlike Delete(int AutoID) it is not limited to one row, so call it only
		/// when the whole calendar is meant to go.
		/// </summary>
		bool DeleteAllCalendarInfo();
        /// <summary>
        /// 得到一个对象实体
        /// </summary>
        Park_Calendar GetModel(int AutoID);

 		#endregion  成员方法
        #region  绑定列表到GridView
        /// <summary>
        /// 得到一个对象实体
        /// </summary>
        IList<Park_Calendar> GetList();

        /// <summary>
        /// 获得列表数据
        /// </summary>
        IList<Park_Calendar> GetList(int PageSize, int PageIndex, string Where, string OrderBy, ref int RecordCount);
        #endregion  绑定列表到GridView
    }
}
