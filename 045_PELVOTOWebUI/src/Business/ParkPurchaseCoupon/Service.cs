/*
 * Backs a coupon administration screen, with every action returning its data as JSON. Query
 * actions list purchase coupons, the businesses eligible for purchase discounts and two present
 * types, and run existence checks used for validation. Compute calls GetData, which reads the
 * stored coupon for a business and present type, or a row of zeros with an empty remark when none
 * exists, and reshapes it into the fields the form edits. Saving either hands a second purchase to
 * the BLL update or inserts a new business inside a transaction. All SQL runs through the
 * inherited Service, and OperID records the acting operator.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using PELVOTO.BLL;
using TordeNia.CardSystem.Role.WebUI;
using TordeNia.Web.Result;

namespace PELVOTO.WebUI.Business.ParkPurchaseCoupon
{
    public class Service:TordeNia.Web.Handlers.DefaultHandler
    {
        #region 查询
        public TordeNia.Web.Result.ActionResult GetPurchaseCouponList()
        {
            // The left joins keep coupons whose business or present-type lookup row is missing,
            // and BusinessName or PresentTypeName then come back null.
            string sql = @"SELECT AutoID, A.BusinessID,B.BusinessName,PresentType,C.ItemName as PresentTypeName,DiscountRate, ExpireTime, BeforePurchaseTime, BeforePurchaseMoney, 
                              AfterPurchaseTime, AfterPurchaseMoney, A.CDateTime,A.Remark FROM Park_PurchaseCoupon A
                           LEFT JOIN Park_BusinessSet B ON  A.BusinessID = B.BusinessID
                           LEFT JOIN (SELECT ItemID,ItemName FROM Sys_TypeList WHERE SysType='PresentType') C ON A.PresentType=C.ItemID";
            IEnumerable<dynamic> result=base.Service.Query(sql);
            return new JsonResult() { Data = result };
        }
        /// <summary>
        /// 获取下拉列表
        /// </summary>
        /// <returns></returns>
        public TordeNia.Web.Result.ActionResult GetBusinessList()
        {
            // Only businesses with NeedPurchaseDiscount = 1 are listed, and the Key/Value aliases
            // give the client a ready-made dropdown list.
            string sql = @"SELECT BusinessID [Key],BusinessName [Value] FROM Park_BusinessSet WHERE NeedPurchaseDiscount = 1";
            IEnumerable<dynamic> result = base.Service.Query(sql);
            return new JsonResult() { Data = result };
        }

        /// <summary>
        /// 优惠类型列表
        /// </summary>
        /// <returns></returns>
        public TordeNia.Web.Result.ActionResult GetPresentTypeList()
        {
            // Only item IDs 1 and 2 of the PresentType lookup are offered.
            string sql = @"SELECT ItemID [Key],ItemName [Value] FROM Sys_TypeList WHERE SysType='PresentType' AND ItemID IN (1,2)";
            IEnumerable<dynamic> result = base.Service.Query(sql);

            // Each row's Value is overwritten in place with the result of BasePage.T, so the
            // client receives that text instead of the stored ItemName.
            foreach (var r in result)
            {
                r.Value = BasePage.T(r.Value);
            }

            return new JsonResult() { Data = result };
        }

        public TordeNia.Web.Result.ActionResult ValidateBusinessName(string businessName)
        {
            var r = PELVOTO.BLL.Park_BusinessSet.Instance().Exists(businessName);
            return new JsonResult()
            {
                Data = r
            };
        }

        /// <summary>
        /// 业主是否已经购买指定类型的优惠套装
        /// </summary>
        /// <param name="businessId">业主ID</param>
        /// <param name="presentType">指定类型</param>
        /// <returns></returns>
        public TordeNia.Web.Result.ActionResult ValidateBusinessPT(int businessId, int presentType)
        {
            var r = PELVOTO.BLL.Park_PurchaseCoupon.Instance().ExistsPurchaseRecord(businessId, presentType);
            return new JsonResult()
            {
                Data = r
            };
        }

        #endregion

        #region 获取实体
            /// <summary>
            /// ISNULL turns missing money, time and balance columns into 0, so the int reads in
            /// Compute get numbers. CDateTime, ExpireTime and Remark are left unwrapped and can be
            /// null. GetData fills {0} with the business ID and {1} with the present type.
            /// </summary>
            private static readonly string Gets = @"
                   SELECT  AutoID
                           ,A.BusinessID
                           ,B.BusinessName
                           ,PresentType
                           ,C.ItemID
                           ,C.ItemName AS PresentTypeName
                           ,ISNULL(DiscountRate,0) AS DiscountRate          
                           ,ISNULL(BeforePurchaseTime,0) AS BeforePurchaseTime
                           ,ISNULL(BeforePurchaseMoney,0) AS BeforePurchaseMoney
                           ,ISNULL(AfterPurchaseTime,0) AS  AfterPurchaseTime
                           ,ISNULL(AfterPurchaseMoney,0) AS AfterPurchaseMoney
                           ,ISNULL(DiscountAmountBalance,0) AS DiscountAmountBalance
                           ,ISNULL(DiscountTimeBalance,0) AS DiscountTimeBalance
                           ,A.CDateTime
                           ,ExpireTime
                           ,A.Remark 
                    FROM Park_PurchaseCoupon A
                    LEFT JOIN Park_BusinessSet B ON  A.BusinessID = B.BusinessID
                    LEFT JOIN ( SELECT ItemID,ItemName FROM Sys_TypeList WHERE SysType='PresentType') C ON A.PresentType=C.ItemID
                    WHERE A.BusinessID={0} AND PresentType={1}";

        /// <summary>
        /// This query only borrows one row of Park_BusinessSet to select constants, giving zeros
        /// and an empty remark. If that table is empty it returns no rows, and First in GetData
        /// throws.
        /// </summary>
        private static readonly string  Gets1=@"
                           SELECT top 1        
                                    0 as BeforePurchaseTime
                                   ,0 as BeforePurchaseMoney
                                   ,0 as AfterPurchaseTime
                                   ,0 as AfterPurchaseMoney
                                   ,0 as DiscountAmountBalance
                                   ,0 as DiscountTimeBalance
                                   ,'' as Remark
                            from Park_BusinessSet";

        /// <summary>
        /// For example, business 5 with present type 2 and no coupon row falls back to Gets1, so
        /// Compute reports all zeros and an empty remark. When several rows match, only the first
        /// one returned is used.
        /// </summary>
        protected object GetData(int businessId, int presentType)
        {
            var sql = string.Format(Gets, businessId, presentType);
            IEnumerable<dynamic> result = base.Service.Query(sql);
            if(result==null || result.Count()==0)
            {
                result= base.Service.Query(Gets1);
            }
            dynamic model = result.First();
            return model;
        }

        
        #endregion

        #region UI数据计算

        /// <summary>
        /// 业主第二次购买优惠套餐时数据计算
        /// </summary>
        /// <param name="businessId">业主ID</param>
        /// <param name="presentType">优惠类型</param>
        /// <returns></returns>
        public TordeNia.Web.Result.ActionResult Compute(int businessId,int presentType)
        {
            dynamic data = GetData(businessId, presentType);
            int beforePurchaseM = data.BeforePurchaseMoney;
            int afterPurchaseM = data.AfterPurchaseMoney;
            int beforeNum = data.BeforePurchaseTime;
            int afterNum = data.AfterPurchaseTime;
            // The pairing is crossed: DiscountAmountBalance goes into balanceAfterMinu and
            // DiscountTimeBalance into balanceBeforeMinu.
            int balanceAfterMinu = data.DiscountAmountBalance;
            int balanceBeforeMinu = data.DiscountTimeBalance;

            string remarkObj = data.Remark;
           
            // The property names of this anonymous object become the JSON keys the client reads.
            var obj = new
            {
                balanceAfterMinu = balanceAfterMinu,
                balanceBeforeMinu = balanceBeforeMinu,
                beforePurchaseM = beforePurchaseM,
                afterPurchaseM = afterPurchaseM,
                beforeNum = beforeNum,
                afterNum = afterNum,
                remarkObj=remarkObj
            };

            return new JsonResult(){Data=obj};
            
        }

        #endregion

        #region 保存
        /// <summary>
        /// 业主第二次购买优惠套餐时保存
        /// </summary>
        /// <param name="businessId"></param>
        /// <param name="presentType"></param>
        /// <param name="discountRate"></param>
        /// <returns></returns>
        public TordeNia.Web.Result.ActionResult UpdateSecondPurchasePurchase(int businessId, int presentType, int discountRate, int beforeNum, int laterNum, DateTime expireTime, string remark)
        {
            var operId = base.OperID;
            // laterNum fills the BLL parameter after beforeNum, and the BLL's int result is
            // returned to the client unchanged.
            int result = PELVOTO.BLL.Park_PurchaseCoupon.Instance().UpdateSecondPurchasePurchase(businessId, presentType,discountRate, beforeNum,laterNum,expireTime, operId, remark);
            return new JsonResult() { Data = result }; 
        }


        public TordeNia.Web.Result.ActionResult SaveBusinessSet(string businessName, string psw, string needPurchaseDiscount,string remark)
        {
            int _needPurchaseDiscount;
            // Only the exact string "true" sets the flag. "True", null or any other value stores
            // 0.
            if(needPurchaseDiscount=="true")
            {
                _needPurchaseDiscount =1;
            }
            else
            {
                _needPurchaseDiscount =0;
            }
            try
            {
                // The single insert runs in a transaction. Any exception rolls it back and is
                // rethrown, so the client only receives true after a successful commit.
                base.Service.BeginTransaction();
                // The text values go through EscapeSql and are quoted. OperID and the flag are
                // numbers and are written unquoted.
                var sql = string.Format(@"INSERT INTO Park_BusinessSet(BusinessName,Psw,Remark,COperID,CDateTime,NeedPurchaseDiscount)
                                                   VALUES('{0}','{1}','{2}',{3},'{4}',{5})", EscapeSql(businessName), EscapeSql(psw), EscapeSql(remark), base.OperID, DateTime.Now,_needPurchaseDiscount);
                base.Service.Excute(sql);
                base.Service.Commit();
            }
            catch (Exception)
            {
                base.Service.Rollback();
                throw;
            } 
            return new JsonResult() { Data = true };
        }

        private static string EscapeSql(string value)
        {
            // Doubling each quote turns it's into it''s, which stays inside the SQL literal. Null
            // stays null, and string.Format writes null as empty text, so the column gets ''
            // rather than NULL.
            return value == null ? null : value.Replace("'", "''");
        }
        #endregion

    }
}
