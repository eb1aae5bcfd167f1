/*
 * Coupon operations split between two places: the local database, reached through a lazily created
 * CouponDao, and a parking lot's center service. The center service is reached by resolving the
 * lot's parameters and URL through WSProxyFactory and calling CaCenterUtil. Every method returns a
 * ResResult whose ErrCode stays 0 on success; exceptions are caught, logged and turned into
 * ErrCode 1 with the exception message. IssueCoupon uses both sides: the lot issues the coupons
 * first, and only then are the print record and one row per coupon number saved locally.
 */
using System;
using System.Collections.Generic;
using log4net;
using tordenia.os.Park.Area;
using tordenia.os.Park.Coupon;
using tordenia.os.Util;
using tordenia.os.Util.CaCenter;

namespace tordenia.os.CATone.Coupon
{
    /// <summary>
    /// 优惠券服务业务类
    /// </summary>
    public class CouponBusiness : CouponService
    {
        #region 属性

        /// <summary>
        /// 优惠券服务数据访问类
        /// </summary>
        private CouponDao _couponDao;

        /// <summary>
        /// 优惠券服务数据访问类
        /// </summary>
        private CouponDao CouponDao
        {
            // The DAO is fetched from ObjectFactory on first use and reused for later calls on the
            // same instance.
            get
            {
                if (_couponDao == null)
                {
                    _couponDao = ObjectFactory.GetDao<CouponDao>();
                }
                return _couponDao;
            }
        }
        #endregion

        #region 优惠券列表

        /// <summary>
        /// Copies a page of local issue records into the result; queryFormat may be null, in which
        /// case RowIndex is left unset.
        /// </summary>
        public ResResult GetCouponIssueList(CouponConditionModel condition, DBQueryFormat queryFormat)
        {
            var result = new ResResult();

            try
            {
                var dbResult = CouponDao.GetCouponIssueList(condition, queryFormat);

                if (dbResult != null)
                {
                    // An empty or null list leaves result.List untouched instead of setting an
                    // empty list, while Total is still copied below.
                    if (dbResult.List != null && dbResult.List.Count > 0)
                    {
                        result.List = new List<ResultData>(dbResult.List);
                    }

                    if (queryFormat != null)
                    {
                        result.RowIndex = queryFormat.RowIndex;
                    }

                    result.Total = dbResult.Total;
                }
            }
            catch (Exception ex)
            {
                result.ErrCode = 1;
                result.ErrMsg = ex.Message;
                Logger.GetRoot().Error("获取优惠券列表时出现错误。", ex);
            }

            return result;
        }
        #endregion

        #region 从车场获取优惠券列表
        /// <summary>
        /// Asks the lot for its coupons and converts the reply data into CouponModel items tagged
        /// with parkId.
        /// </summary>
        public ResResult GetCouponListFromArea(int parkId, CouponConditionModel condition, DBQueryFormat queryFormat)
        {
            var result = new ResResult();

            // A null queryFormat sends 0 for both the start index and the row count to the center
            // service.
            var RowIndex = queryFormat == null ? 0 : queryFormat.RowIndex;
            var MaxRowCount = queryFormat == null ? 0 : queryFormat.MaxRowCount;

            Logger.GetRoot().Info(string.Format("正在从车场【{0}】获取优惠券列表...", parkId));

            try
            {
                var param = WSProxyFactory.GetAreaParams(parkId);

                var centerServiceUrl = WSProxyFactory.GetCenterServiceUrl(param);

                ResJsonPacket jsonResult = CaCenterUtil.GetCoupons(centerServiceUrl, param.AppSecret, condition.CouponNumber, condition.BusinessID, condition.CouponType, RowIndex, MaxRowCount, param.Protocol, param.AreaID);
                if (!jsonResult.Status)
                {
                    // A failed reply whose code is 0 is reported as 1, so a failure never leaves
                    // ErrCode at the success value 0.
                    result.ErrCode = (jsonResult.Code == 0 ? 1 : jsonResult.Code);
                    result.ErrMsg = jsonResult.Message;
                    Logger.GetRoot().Error(string.Format("从车场【{0}】获取优惠券列表时出现错误:{1}", parkId, result.ErrMsg));
                }
                else
                {
                    result.List = CouponModel.From(parkId, jsonResult.Data);
                }

            }
            catch (Exception ex)
            {
                result.ErrCode = 1;
                result.ErrMsg = ex.Message;
                Logger.GetRoot().Error(string.Format("从车场【{0}】获取优惠券列表时出现错误。", parkId), ex);
            }

            return result;
        }
        #endregion

        #region 优惠券
        public ResResult GetCouponIssueInfo(long couponId)
        {
            var result = new ResResult();

            try
            {
                // The DAO result goes into Data2 as is; a missing coupon is not turned into an
                // error here.
                result.Data2 = CouponDao.GetCouponIssueInfo(couponId);
            }
            catch (Exception ex)
            {
                result.ErrCode = 1;
                result.ErrMsg = ex.Message;
                Logger.GetRoot().Error(string.Format("获取优惠券信息时出现错误。【{0}】", couponId), ex);
            }
            return result;
        }
        #endregion

        #region 日打印流水号

        public ResResult GetEveryDayMaxNo(int parkId, int spaceDay)
        {
            var result = new ResResult();

            try
            {
                var everyDayMaxNo = CouponDao.GetEveryDayMaxNo(parkId, spaceDay);
                // On success the maximum number is returned as text in ErrMsg rather than in a
                // data field, so callers must parse ErrMsg when ErrCode is 0.
                result.ErrMsg = everyDayMaxNo.ToString();

            }
            catch (Exception ex)
            {
                result.ErrCode = 1;
                result.ErrMsg = ex.Message;
                Logger.GetRoot().Error(string.Format("获取某天的打印最大流水时出现错误。【{0},{1}】", parkId, spaceDay), ex);
            }
            return result;
        }

        public ResResult UpdateEveryDayMaxNo(int parkId, int spaceDay, DateTime printDate, int everyDayMaxNo)
        {
            var result = new ResResult();

            try
            {
                var effectRows = CouponDao.UpdateEveryDayMaxNo(parkId, spaceDay, printDate, everyDayMaxNo);

                // Zero affected rows means no print record matched parkId, spaceDay and printDate,
                // and this is reported as an error.
                if (effectRows <= 0)
                {
                    result.ErrMsg = "打印记录不存在。";
                    result.ErrCode = 1;
                    Logger.GetRoot().Error(string.Format("打印记录不存在。【{0},{1},{2},{3}】", parkId, spaceDay, printDate, everyDayMaxNo));
                }
            }
            catch (Exception ex)
            {
                result.ErrCode = 1;
                result.ErrMsg = ex.Message;
                Logger.GetRoot().Error(string.Format("更新某天的打印最大流水时出现错误。【{0},{1},{2},{3}】", parkId, spaceDay, printDate, everyDayMaxNo), ex);
            }
            return result;
        }
        #endregion
        #region 发行优惠券

        /// <summary>
        /// Issues coupons at the lot, then stores them locally. A failure in the local save is
        /// logged and written to ErrMsg but keeps ErrCode at 0, so callers see success with a
        /// message, and the remote issue is not undone.
        /// </summary>
        public ResResult IssueCoupon(int parkId, int businessID, int discountID, string header, string remark,
            string discountName, DateTime expireDate, int issueNum, int usageCount)
        {
            var result = new ResResult();

            // Stays null unless the remote call succeeds, and that null check gates the local save
            // below.
            CouponIssueResult couponIssueResult = null;

            Logger.GetRoot().Info(string.Format("商家【{0}】正在车场【{1}】发行优惠券...【{2},{3},{4}】", businessID, parkId, discountID, discountName, issueNum));

            try
            {
                var param = WSProxyFactory.GetAreaParams(parkId);

                var centerServiceUrl = WSProxyFactory.GetCenterServiceUrl(param);

                ResJsonPacket jsonResult = CaCenterUtil.IssueCoupon(centerServiceUrl, param.AppSecret, businessID, discountID, header, remark, discountName, expireDate, issueNum, param.Protocol, param.AreaID, usageCount);
                if (!jsonResult.Status)
                {
                    result.ErrCode = (jsonResult.Code == 0 ? 1 : jsonResult.Code);
                    result.ErrMsg = jsonResult.Message;
                    Logger.GetRoot().Error(string.Format("商家【{0}】在车场【{1}】发行优惠券时出现错误【{2},{3},{4}】: {5}", businessID, parkId, discountID, discountName, issueNum, result.ErrMsg));
                }
                else
                {
                    // The area is set from parkId after parsing, so the stored print record and
                    // coupons carry the lot they were issued at.
                    couponIssueResult = CouponIssueResult.From(jsonResult.Data);
                    couponIssueResult.AreaID = parkId;
                    result.Data2 = couponIssueResult;
                }
            }
            catch (Exception ex)
            {
                result.ErrCode = 1;
                result.ErrMsg = ex.Message;
                Logger.GetRoot().Error(string.Format("商家【{0}】在车场【{1}】发行优惠券时出现错误【{2},{3},{4}】", businessID, parkId, discountID, discountName, issueNum), ex);
            }


            if (result.ErrCode == 0 && couponIssueResult != null)
            {
                try
                {
                    //先保存打印记录
                    var couponPrint = couponIssueResult.ToCouponPrint();
                    // The lot's own main ID is kept here because MainID is overwritten with the
                    // local print record ID before the coupons are saved.
                    var parkMainId = couponPrint.ParkMainID;

                    // Each coupon row saved below carries this local print record ID in MainID.
                    couponIssueResult.MainID = CouponDao.AddCouponPrint(couponPrint);

                    //再保存优惠券记录,保存多条
                    var numbers = couponIssueResult.CouponNumbers.Split(',');
                    // The same object is saved once per comma-separated number, with CouponNumber
                    // changed each time; "A1,A2" gives two AddCoupon calls.
                    foreach (var number in numbers)
                    {
                        couponIssueResult.CouponNumber = number;
                        CouponDao.AddCoupon(couponIssueResult);
                    }
                    // After saving, AutoID holds the local print record ID and MainID is restored
                    // to the lot's ID from couponPrint; this object is what Data2 returns.
                    couponIssueResult.AutoID = couponIssueResult.MainID;
                    couponIssueResult.MainID = parkMainId;

                    Logger.GetRoot().Info(string.Format("商家【{0}】在车场【{1}】发行的优惠券在服务器中保存成功。【{2}】", businessID, parkId, discountID));
                }
                catch (Exception ex)
                {
                    Logger.GetRoot().Error(string.Format("商家【{0}】在车场【{1}】发行的优惠券在服务器中保存时出现错误。【{2}】", businessID, parkId, discountID), ex);
                    result.ErrMsg = "优惠券在服务器中保存时出现错误:" + ex.Message;
                }
            }
            return result;
        }
        #endregion

        #region 为车辆增加优惠券
        /// <summary>
        /// Passes the credential type, credential, barcode, wsNo, recordType and operId to the
        /// lot's center service and reports its answer.
        /// </summary>
        public ResResult AddCoupon4Car(int parkId, int credentialType, string credential, string barcode, string wsNo, int recordType,int operId)
        {
            var result = new ResResult();

            Logger.GetRoot().Info(string.Format("正在车场【{0}】为车辆添加优惠券...【{1},{2},{3}】", parkId, credentialType, credential, barcode));

            try
            {
                var param = WSProxyFactory.GetAreaParams(parkId);

                var centerServiceUrl = WSProxyFactory.GetCenterServiceUrl(param);

                ResJsonPacket jsonResult = CaCenterUtil.AddCoupon4Car(centerServiceUrl, param.AppSecret, credentialType, credential, barcode, wsNo, param.Protocol, param.AreaID,recordType,operId);
                if (!jsonResult.Status)
                {
                    result.ErrCode = (jsonResult.Code == 0 ? 1 : jsonResult.Code);
                    result.ErrMsg = jsonResult.Message;
                    Logger.GetRoot().Error(string.Format("在车场【{0}】为车辆添加优惠券时出现错误【{1},{2},{3}】:{4}", parkId, credentialType, credential, barcode, result.ErrMsg));
                }
                else
                {
                    //Data里面包含了车场支付URL
                    if (jsonResult.Data != null && jsonResult.Data["parkPayUrl"] != null)
                    {
                        // On success, ErrMsg carries the lot's payment URL when the reply includes
                        // "parkPayUrl"; otherwise ErrMsg is not set.
                        result.ErrMsg = jsonResult.Data["parkPayUrl"].ToString();
                    }



                }
            }
            catch (Exception ex)
            {
                result.ErrCode = 1;
                result.ErrMsg = ex.Message;
                Logger.GetRoot().Error(string.Format("在车场【{0}】为车辆添加优惠券时出现错误【{1},{2},{3}】。", parkId, credentialType, credential, barcode), ex);
            }
            return result;
        }

        #endregion
    }
}
