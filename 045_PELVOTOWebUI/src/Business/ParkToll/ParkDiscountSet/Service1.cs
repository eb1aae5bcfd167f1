/*
 * Serves the parking discount schemes stored in Park_DiscountSet as JSON actions. Gets lists every
 * row with its business name and present-type label, and Get loads one row for editing. Save
 * inserts or updates a row after Valid rejects a DiscountID already used within the same business.
 * Delete copies the row into Park_DiscountSetHistory before removing it. GetPresentTypes supplies
 * the type list, filtered by the current park context. Each action builds SQL text with
 * string.Format and runs it through the inherited Service object.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using TordeNia.Web.Result;
using TordeNia.Web.Handlers;
using PELVOTO.WebUI.Base;

namespace PELVOTO.WebUI.Business.ParkToll.ParkDiscountSet
{
    /// <summary>
    /// 优惠方案
    /// </summary>
    public class Service1 : DefaultService
    {
        #region 打包查询

        /// <summary>
        /// 打包查询
        /// </summary>
        /// <returns></returns> 
        public ActionResult Gets()
        {
            // TariffCurrUnit is worked out per row. PresentType 1 takes its unit from the Parking
            // TariffCur setting, where '1' gives 元, '2' gives 角 and any other value gives 分.
            // PresentType 2 gives 分钟, and every other type gets an empty string. The left joins
            // keep rows whose business or type has no match, leaving those names null.
            var sql = @"SELECT AutoID
                      ,A.BusinessID
                      ,B.BusinessName
                      ,A.DiscountID
                      ,A.DiscountName
                      ,A.PresentType
                      ,C.ItemName PresentTypeName
                      ,(case A.PresentType when 1 then (select case ItemValue when '1' then '元' when '2' then '角' else '分' end from Sys_InfoSet where SysType='Parking' and ItemName='TariffCur')
										   when 2 then '分钟'
										   else '' end) TariffCurrUnit
                      ,A.DiscountRate
                      ,A.MaxValue     
                      ,A.Remark
                  FROM Park_DiscountSet A
                  left join Park_BusinessSet B on A.BusinessID=B.BusinessID
                  left join 
                  (
	                  Select ItemID,ItemName 
	                  from Sys_TypeList
	                  where SysType='PresentType'
                   ) C on A.PresentType=C.ItemID
                ";
            var gets = Service.Query(sql);
            foreach (dynamic o in gets)
            {
                // Each label is passed through T.T and replaced only when the result is non-empty,
                // so an empty result keeps the text that came from the query.
                var presentTypeName = T.T(o.PresentTypeName);
                if (!string.IsNullOrEmpty(presentTypeName))
                {
                    o.PresentTypeName = presentTypeName; 
                }
                var unit=T.T(o.TariffCurrUnit);
                if(!string.IsNullOrEmpty(unit))
                    o.TariffCurrUnit = unit;
            }
            return new JsonResult
            {
                Data = gets
            };
        }
        #endregion

        #region 单个查询
        /// <summary>
        /// 单个查询
        /// </summary>
        /// <returns></returns>
        public ActionResult Get(int id)
        {
            // Both dates are converted with style 120 into yyyy-mm-dd hh:mi:ss text, the same
            // layout as the placeholder built below.
            var sql = @"SELECT AutoID
                      ,BusinessID
                      ,DiscountID
                      ,DiscountName
                      ,PresentType
                      ,DiscountRate
                      ,MaxValue     
                      ,convert(varchar(20),FreeStartDt,120) as FreeStartDt
                      ,convert(varchar(20),FreeEndDt,120) as FreeEndDt 
                      ,Remark
                  FROM Park_DiscountSet
                  Where AutoID={0}
                ";
            sql = string.Format(sql, id);
            dynamic dis = Service.Query(sql).FirstOrDefault();
            // When no row has this AutoID, a placeholder is returned with AutoID 0, BusinessID 0
            // and both dates set to 1970-01-01 00:00:00. An AutoID of 0 is what Save reads as an
            // insert.
            string str = new DateTime(1970, 1, 1).ToString("yyyy-MM-dd HH:mm:ss");

            return new JsonResult
            {
                Data = dis==null?new {AutoID=0,BusinessID=0,FreeStartDt=str,FreeEndDt=str}:dis
            };
        }
        #endregion

        #region 验证
        /// <summary>
        /// Throws when another row of the same business already uses this DiscountID. The clause
        /// ({2}=0 or {2}&lt;&gt;AutoID) counts every match for a new item (AutoID 0) but skips the
        /// item's own row when editing. For example, editing AutoID 7 with DiscountID 3 ignores row
        /// 7 itself.
        /// </summary>
        private void Valid(dynamic item)
        {
            int itemId = item.AutoID;
            // BusinessID goes through ToString and int.Parse, so it is accepted whether the bound
            // value arrives as text or as a number.
            int businessId=int.Parse(item.BusinessID.ToString());
            int discountId = item.DiscountID;
            string sql = @"select count(1)
                from Park_DiscountSet where DiscountID={0} and BusinessID={1} and ({2}=0 or {2}<>AutoID)";
            sql = string.Format(sql, discountId, businessId, itemId);
            int cnt = 0;
            cnt=Service.GetSingle<int>(sql);
            if (cnt > 0)
                throw new Exception("同一商家优惠编号不能重复"); 
        }
        #endregion

        #region 打包保存
        /// <summary>
        /// 打包保存
        /// </summary>
        /// <param name="json"></param>
        /// <returns></returns>
        public ActionResult Save([Bind(Format = Format.Dynamic)]dynamic json)
        {            
            if (json.AutoID == 0)//新增
            {                
                // Creator ID and time are stamped onto the payload before validation and the
                // insert into Park_DiscountSet.
                json["COperID"] = OperID;
                json["CDateTime"] = DateTime.Now;  
                Valid(json);
                Service.Insert(json, fields: new string[] { "AutoID" }, invert: true, table: "Park_DiscountSet");              
            }
            else//编辑
            {
                string sql = @"SELECT AutoID
                      ,BusinessID
                      ,DiscountID
                      ,DiscountName
                      ,PresentType
                      ,DiscountRate
                      ,MaxValue      
                      ,Remark
                  FROM Park_DiscountSet
                  Where AutoID={0}
                ";
                sql = string.Format(sql, json.AutoID);
                // The existing row is queried only to confirm it exists. If AutoID matches
                // nothing, no update runs and the method still returns true.
                var gets = Service.Query(sql);
                if (gets != null && gets.Count() > 0)
                {
                    json["LMOperID"] = OperID;
                    json["LMDateTime"] = DateTime.Now;
                    // UploadStatus is reset to false on every edit, as it is for the archived copy
                    // in Delete.
                    json["UploadStatus"] = false;
                    Valid(json);
                    Service.Update(json, new string[] { "AutoID" }, table: "Park_DiscountSet");         
                }
            }
            return new JsonResult
            {
                Data = true
            };
        }
        #endregion

        #region 删除
        /// <summary>
        /// 删除
        /// </summary>
        /// <param name="id">ID</param>
        /// <returns></returns>
        public ActionResult Delete(int id)
        {
            string sql = @"SELECT *
                  FROM Park_DiscountSet
                  Where AutoID={0}
                ";
            sql = string.Format(sql, id);
            // The row is read before deletion so it can be written to Park_DiscountSetHistory with
            // UploadStatus false. The history insert runs before the delete.
            dynamic dis = Service.Query(sql).FirstOrDefault();
            if (dis != null)
            {
                dis.UploadStatus = false;
            }
            Service.Insert(dis, fields: new string[] { "AutoID" }, invert: true, table: "Park_DiscountSetHistory");
            sql = @"Delete Park_DiscountSet WHERE AutoID={0}";
            sql = string.Format(sql, id);
            Service.Excute(sql);
            return new JsonResult
            {
                Data = true
            };
        }
        #endregion

        #region 下载优惠类型
        public ActionResult GetPresentTypes()
        {
            var prov = new TordeNia.Web.Providers.SysTypeProvider();
            IEnumerable<KeyValuePair<int, string>> gets = prov.GetSysTypes("PresentType");
            // The list is narrowed in two steps: WorkMode 2 keeps only keys below 5, then
            // IsBusinessAllFree 0 removes key 4. With both conditions true, a list with keys 1 to
            // 6 comes back as 1 to 3.
            if (ParkContext.Current.WorkMode == 2) { //运营 不要全免优惠类型
                gets = gets.Where(i => i.Key < 5);
            }
            if (ParkContext.Current.IsBusinessAllFree == 0)
            {
                gets = gets.Where(i => i.Key != 4);
            }
            return new JsonResult
            {
                Data = gets
            };
        }
        #endregion
    }
}
