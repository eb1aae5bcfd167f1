/*
 * Thin business layer over the coupon store. Each method forwards to one ICoupon instance created
 * per CouponSet. Only Save adds logic, turning a row count into a success flag.
 */
using System.Collections.Generic;
using PELVOTO.Common;
using PELVOTO.Entity;
using PELVOTO.Interface;
using PELVOTO.Factory;

namespace PELVOTO.BLL
{
    public class CouponSet
    {
        public CouponNo GetCouponToMaxNo()
        {
            CouponNo couponNo = dal.GetCouponToMaxNo();
            return couponNo;
        }
        public List<QueryCoupon> GetsCoupon(string printBarCode)
        {
            return dal.Gets(printBarCode);
        }
        /// <summary>
        /// Success means every coupon was counted. With 5 coupons and a count of 4 back from
        /// dal.Save, the result is false; an empty list succeeds only when the count is 0.
        /// </summary>
        public bool Save(List<Coupon> list)
        {
            int count = dal.Save(list);
            return count == list.Count;
        }
        /// <summary>
        /// 获取劵得模型
        /// </summary>
        public QueryCoupon GetModel(int id)
         {
             return dal.GetModel(id);

         }
        /// <summary>
        /// 作废
        /// </summary>
        public bool LogoutCoupon(int id)
        {
            return dal.LogoutCoupon(id);
        }
        /// <summary>
        /// 注销
        /// </summary>
        public bool DeactivateCoupon(int id)
        {
            return dal.DeactivateCoupon(id);
        }
        public int GetEveryDayMaxNo(int spaceDay)
        {
            return dal.GetEveryDayMaxNo(spaceDay);
        }

        public int UpdateEveryDayMaxNo(int spaceDay, string printDate, int everyDayMaxNo)
        {
            return dal.UpdateEveryDayMaxNo(spaceDay, printDate, everyDayMaxNo);
        }

        /// <summary>
        /// Created once per CouponSet by DataAccess.CreateCoupon and shared by every method of that
        /// instance.
        /// </summary>
        private readonly ICoupon dal = DataAccess.CreateCoupon();

    }

}
