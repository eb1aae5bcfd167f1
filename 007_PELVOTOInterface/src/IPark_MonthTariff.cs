using System.Collections.Generic;
using PELVOTO.Entity;
namespace PELVOTO.Interface
{
	/// <summary>
	/// Contract for Park_MonthTariff. Besides the usual operations it offers lookups by name and by
	/// id for the default id, the charge and the name.
	/// </summary>
	public interface IPark_MonthTariff
	{
		#region  成员方法
		/// <summary>
		/// 是否存在该记录
		/// </summary>
		bool Exists(string TariffName,int TariffID);


		/// <summary>
		/// 增加一条数据
		/// </summary>
		int Add(Park_MonthTariff model);
		/// <summary>
		/// 更新一条数据
		/// </summary>
		bool Update(Park_MonthTariff model);

		/// <summary>
		/// 删除一条数据
		/// </summary>
		bool Delete(int TariffID);
		/// <summary>
		/// 得到一个对象实体
		/// </summary>
		Park_MonthTariff GetModel(int TariffID);
        /// <summary>
        /// Fetches by tariff name. GetModel(int) fetches by TariffID.
        /// </summary>
        Park_MonthTariff GetModel(string tariffName);
        #endregion  成员方法
        #region  IH专属接口

        /// <summary>
        /// Unpaged list of all month tariffs.
        /// </summary>
        IList<Park_MonthTariff> GetList();

        /// <summary>
        /// 取默认月租时长配置ID
        /// </summary>
        int GetDefaultMonthTariffId();

        /// <summary>
        /// 取指定ID的月租时长
        /// </summary>
        int GetCharge(int monthTariffId);

        /// <summary>
        /// 取ID对应的月租时长名称
        /// </summary>
        string GetTariffName(int monthTariffId);
        #endregion
        #region  绑定列表到GridView

        /// <summary>
        /// 获得列表数据
        /// </summary>
        IList<Park_MonthTariff> GetList(int PageSize, int PageIndex, string Where, string OrderBy, ref int RecordCount);

        /// <summary>
        /// Despite the name it returns a bool, answering for a tariff name rather than giving a
        /// count.
        /// </summary>
        bool GetTariffCount(string tariffName);
        #endregion  绑定列表到GridView
    }
}
