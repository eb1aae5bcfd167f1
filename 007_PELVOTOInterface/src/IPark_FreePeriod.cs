using System.Collections.Generic;
using PELVOTO.Entity;
namespace PELVOTO.Interface
{
	/// <summary>
	/// Contract for Park_FreePeriod. Exists checks a name within one tariff, so the same name can
	/// be checked under different tariffs.
	/// </summary>
	public interface IPark_FreePeriod
    {
        #region  成员方法
        /// <summary>
        /// 是否存在该记录
        /// </summary>
        bool Exists(int TariffID, string FreePeriodName);


        /// <summary>
        /// 增加一条数据
        /// </summary>
        int Add(Park_FreePeriod model);
        /// <summary>
        /// 更新一条数据
        /// </summary>
        bool Update(Park_FreePeriod model);

        /// <summary>
        /// 删除一条数据
        /// </summary>
        bool Delete(int AutoID);
		/// <summary>
		/// 得到一个对象实体
		/// </summary>
		Park_FreePeriod GetModel(int AutoID);

        #endregion  成员方法
        #region  绑定列表到GridView
        /// <summary>
        /// 得到一个对象实体
        /// </summary>
        IList<Park_FreePeriod> GetList();

        /// <summary>
        /// 获得列表数据
        /// </summary>
        IList<Park_FreePeriod> GetList(int PageSize, int PageIndex, string Where, string OrderBy, ref int RecordCount);
        #endregion  绑定列表到GridView
    }
}
