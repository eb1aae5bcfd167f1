/*
 * Coupon DAO for MySQL that takes every member from CouponDaoSqlServer unchanged.
 */
using tordenia.os.Util;

namespace tordenia.os.CATone.Coupon
{
    public class CouponDaoMySql : CouponDaoSqlServer
    {
        public CouponDaoMySql()
            : base()
        { }
    }
}
