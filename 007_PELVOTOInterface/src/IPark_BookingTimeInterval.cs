using System.Collections.Generic;
using PELVOTO.Entity;
namespace PELVOTO.Interface
{
	/// <summary>
	/// Contract for Park_BookingTimeInterval. The interval string is the key for Exists, Delete and
	/// GetModel, while Add returns a long.
	/// </summary>
	public interface IPark_BookingTimeInterval
	{
		#region  成员方法
		/// <summary>
		/// 是否存在该记录
		/// </summary>
		bool ExistTimeInterval(string timeInterval);

		/// <summary>
		/// 增加一条数据
		/// </summary>
		long Add(Park_BookingTimeInterval model);

		/// <summary>
		/// 更新一条数据
		/// </summary>
		int Update(Park_BookingTimeInterval model);

		/// <summary>
		/// 删除一条数据
		/// </summary>
		bool Delete(string timeInterval);

		/// <summary>
		/// 得到一个对象实体
		/// </summary>
		Park_BookingTimeInterval GetModel(string timeInterval);
        #endregion  成员方法
        #region  绑定列表到GridView
        /// <summary>
        /// 得到一个对象实体
        /// </summary>
        IList<Park_BookingTimeInterval> GetList();

        /// <summary>
        /// 获得列表数据
        /// </summary>
        IList<Park_BookingTimeInterval> GetList(int pageSize, int pageIndex, string where, string orderBy, ref int recordCount);
        #endregion  绑定列表到GridView
    }
}
