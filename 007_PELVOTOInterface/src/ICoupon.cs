using System.Collections.Generic;
using PELVOTO.Entity;
namespace PELVOTO.Interface
{
	/// <summary>
	/// 接口层Coupon 的摘要说明。
	/// </summary>
	public interface ICoupon
	{
		#region  成员方法

		/// <summary>
		/// 增加一条数据
		/// </summary>
		int Add(Coupon model);
        
        /// <summary>
        /// 得到一个对象实体
        /// </summary>
        QueryCoupon GetModel(int id);
        #endregion

        #region  Method
        /// <summary>
        /// 获取最大编号优惠券
        /// </summary>
        /// <returns></returns>
        CouponNo GetCouponToMaxNo();

        /// <summary>
        /// 批量保存记录
        /// </summary>
        int Save(List<Coupon> list);

        /// <summary>
        /// Unlike the other pagers, this one takes no OrderBy, so callers cannot choose the sort
        /// order here. RecordCount is still returned by reference.
        /// </summary>
        IList<Coupon> GetList(int PageSize, int PageIndex, string Where, ref int RecordCount);

		/// <summary>
		/// 获得数据列表
		/// </summary>
		List<QueryCoupon> Gets(string printBarCode);

		/// <summary>
		/// 激活优惠券
		/// </summary>
		bool LogoutCoupon(int id);

		/// <summary>
		/// 注销优惠券
		/// </summary>
		bool DeactivateCoupon(int id);

        /// <summary>
        /// 获取优惠券卷配置参数
        /// </summary>
        /// <returns></returns>
        int GetEveryDayMaxNo(int spaceDay);

        /// <summary>
        /// 更新优惠券卷配置参数
        /// </summary>
        /// <param name="spaceDay"></param>
        /// <param name="printDate"></param>
        /// <param name="everyDayMaxNo"></param>
        /// <returns></returns>
        int UpdateEveryDayMaxNo(int spaceDay, string printDate, int everyDayMaxNo);
        #endregion
    }
}
