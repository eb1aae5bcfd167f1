using System.Collections.Generic;
using PELVOTO.Entity;
namespace PELVOTO.Interface
{
	/// <summary>
	/// Contract for Park_BusinessSet. It adds a way to set a discount rate per business and present
	/// type.
	/// </summary>
	public interface IPark_BusinessSet
	{
		#region  成员方法
		/// <summary>
		/// 是否存在该记录
		/// </summary>
		bool Exists(string BusinessName,int BusinessID=0);


		/// <summary>
		/// 增加一条数据
		/// </summary>
		int Add(Park_BusinessSet model);

		/// <summary>
		/// Takes three ints: business id, present type and discount rate. It returns an int.
		/// </summary>
		int AddDiscountRate(int businessId, int presentType, int discountRate);


		/// <summary>
		/// 更新一条数据
		/// </summary>
		bool Update(Park_BusinessSet model);

		/// <summary>
		/// 删除一条数据
		/// </summary>
		bool Delete(int BusinessID);
		/// <summary>
		/// 得到一个对象实体
		/// </summary>
		Park_BusinessSet GetModel(int BusinessID);
        #endregion  成员方法
        #region  绑定列表到GridView
        /// <summary>
        /// 得到一个对象实体
        /// </summary>
        IList<Park_BusinessSet> GetList();

        /// <summary>
        /// 获得列表数据
        /// </summary>
        IList<Park_BusinessSet> GetList(int PageSize, int PageIndex, string Where, string OrderBy, ref int RecordCount);
        #endregion  绑定列表到GridView
    }
}
