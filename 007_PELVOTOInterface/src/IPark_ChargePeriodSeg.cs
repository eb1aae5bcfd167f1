using System.Collections.Generic;
using PELVOTO.Entity;
namespace PELVOTO.Interface
{
	/// <summary>
	/// Contract for Park_ChargePeriodSeg. Its list is filtered by a raw where string and is not
	/// paged.
	/// </summary>
	public interface IPark_ChargePeriodSeg
	{
		#region  成员方法
		/// <summary>
		/// 是否存在该记录
		/// </summary>
		bool Exists(int AutoID);


		/// <summary>
		/// 增加一条数据
		/// </summary>
		void Add(Park_ChargePeriodSeg model);
		/// <summary>
		/// 更新一条数据
		/// </summary>
		bool Update(Park_ChargePeriodSeg model);

		/// <summary>
		/// 删除一条数据
		/// </summary>
		bool Delete(int AutoID);
        /// <summary>
        /// Sets a flag value on rows for the given tariffID. The argument order is flag first, then
        /// tariffID.
        /// </summary>
        bool UpdateTempFlag(int flag,int tariffID);

        /// <summary>
        /// 根据附加费ID删除该附加费时段
        /// </summary>
        bool DelPerByTariff(int TariffID);
        /// <summary>
		/// 得到一个对象实体
		/// </summary>
		Park_ChargePeriodSeg GetModel(int AutoID);
        #endregion  成员方法
        #region  绑定列表到GridView

        /// <summary>
        /// 获得列表数据
        /// </summary>
        IList<Park_ChargePeriodSeg> GetList(string strWhere);
        #endregion  绑定列表到GridView
    }
}
