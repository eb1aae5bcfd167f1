/*
 * Serves the parking-coupon pages: lookups for merchant names, discount settings and a print
 * setting, paged coupon and coupon-usage grids, barcode lookup, coupon issuing, state changes, and
 * a Code128 barcode image. Most methods build SQL text, run it through Service.Query or
 * Service.GetSingle, and return the rows inside a JsonResult. Grid filters arrive as a JSON array
 * in the posted "data" form field and are folded into a WHERE clause; SpecialStr checks the
 * merchant name first. Both paged queries number rows with ROW_NUMBER and keep rowId in
 * (startIndex, endIndex], with a separate count query for the total. GetItemValue supplies the
 * CATAreaId setting that is sent to the client and put into QR links.
 */
using System;
using System.Text;
using System.Drawing;
using System.IO;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using System.Web;
using System.Configuration;
using System.Drawing.Imaging;

using TordeNia.Common;
using TordeNia.Web.Handlers;
using TordeNia.CardSystem.Function;
using TordeNia.Web.Result;

using ALROREN.Report;
using PELVOTO.WebUI.Base;


namespace PELVOTO.WebUI.Business.ParkCoupon
{
    public class Service : DefaultHandler
    {
        #region 商户名称
        /// <summary>
        /// Builder 构建商户名称至前台
        /// </summary>
        /// <returns></returns>
        public JsonResult GetsBusinessName()
        {
            // Takes every merchant name, with no filter or ordering, to fill a dropdown on the
            // client.
            string sql = "select BusinessName  from Park_BusinessSet ";
            var list = Service.Query<Business>(sql).ToList();
            // The capacity is one more than the row count because a blank entry is added ahead of
            // the names.
            var args = new List<object>(list.Count + 1);
            // The empty pair comes first so the dropdown offers a "no selection" choice.
            args.Add(new KeyValuePair<string, string>("", ""));
            foreach (var user in list)
            {
                var value = user.BusinessName;
                // The name is both key and value, so the client posts back the name and not an id.
                // Duplicate names give duplicate entries.
                args.Add(new KeyValuePair<string, string>(value, value));
            }

            return new JsonResult { Data = args };
        }
        #endregion

        #region 获取优惠卷打印是否有条码
        /// <summary>
        /// Builder 构建
        /// </summary>
        /// <returns></returns>
        public ActionResult GetSysPrintDiscountBarcode()
        {
            // Reads one Parking setting. The raw ItemValue string is returned unchanged, and the
            // client decides how to read it.
            string paramsql = "select ItemValue from Sys_InfoSet where  SysType = 'Parking' and ItemName = 'SysPrintDiscountBarcode'";
            var pra = Service.GetSingle<string>(paramsql);

            return new JsonResult { Data = pra };
        }
        #endregion
        #region 优惠卷信息

        /// <summary>
        /// Builder 构建优惠卷信息
        /// </summary>
        /// <returns></returns>
        public ActionResult GetCouponInfo()
        {
            StringBuilder sbparamsql = new StringBuilder();
            // Inner joins mean a merchant with no discount or no toll device is left out. Because
            // the device join is on BusinessID only, each discount row repeats once per device of
            // its merchant.
            sbparamsql.Append(" select c.AutoId,b.BusinessId,c.DiscountId,b.BusinessName,d.DeviceName,DiscountName,DiscountRate,c.PresentType,");
            // DiscountRate is split into columns by PresentType. For PresentType 2 with rate 30,
            // DiscountMoney is 0, DiscountParkTime is 30 and IsFree is false. PresentType 4 sets
            // IsFree to 1 and leaves both amounts at 0.
            sbparamsql.Append(" case PresentType when 1 then c.DiscountRate else 0 end as DiscountMoney, ");
            sbparamsql.Append("  case PresentType when 2 then c.DiscountRate else 0 end as DiscountParkTime, ");
            sbparamsql.Append("  cast(case PresentType when 4 then 1 else 0 end as bit) as IsFree, ");
                // Any PresentType other than 1, 2 or 4 gets a NULL label.
                sbparamsql.Append("   case PresentType when 1 then '赠送金额' when 2 then '赠送时间' when 4 then '全免' end as Present, ");
            sbparamsql.Append("  d.TollDevId,d.DeviceId from Park_BusinessSet b ");
            sbparamsql.Append("  inner join Park_DiscountSet c on b.BusinessID=c.BusinessID");
            sbparamsql.Append("  inner join Park_TollDevice d on c.BusinessID=d.BusinessID");
            sbparamsql.Append("  order by businessname,devicename,discountname ");

            IEnumerable<dynamic> data = Service.Query(sbparamsql.ToString());

            return new TordeNia.Web.Result.JsonResult { Data = data };
        }
        #endregion

        #region 判断是否含有特殊字符
        /// <summary>
        /// 判断是否含有特殊字符
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        private Boolean SpecialStr(object obj)
        {
            // A null or blank value returns false, which means "no name filter", not an error.
            // Callers use only the return value to decide whether to add a BusinessName condition.
            if (obj == null || obj.ToString().Trim().Length == 0)
            {
                return false;
            }

            string str = obj.ToString();
            // Trimmed lengths 1 to 9 are accepted. For example, "  abc  " has a trimmed length of
            // 3 and passes, but callers then use the untrimmed text.
            if (str.Trim().Length < 10 && str.Trim().Length > 0)
            {
                // The class starts with a space, so names with an inner space such as "A B" are
                // rejected. It also covers brackets and both ASCII and full-width punctuation,
                // including commas.
                Regex RegExp = new Regex("[ \\[ \\] \\^ \\-_*×――(^)|'$%~!@#$…&%￥—+=<>《》!！??？:：•`·、。，；,.;\"‘’“”-]");

               
                if (RegExp.IsMatch(str))
                {
                    // Neither exception is caught by the grid methods, so a rejected name fails
                    // the whole request with this message.
                    throw new Exception("请不要输入特殊字符！");
                }
                return true;
            }
            else
            {
                // Only reached for trimmed lengths of 10 or more, because blank input has already
                // returned false.
                throw new Exception("输入的长度应大于0小于10！");
            }
        }
        #endregion

        #region 注销优惠卷

        /// <summary>
        /// 注销优惠卷
        /// </summary>
        /// <returns></returns>
        public ActionResult LogoutCoupon(int id)
        {
            // An exception from CouponSet and a false result both come back as Data = false, so
            // the client cannot tell them apart.
            try
            {
                var bll = new PELVOTO.BLL.CouponSet();
                if (!bll.LogoutCoupon(id)) return new TordeNia.Web.Result.JsonResult { Data = false };
            }
            catch
            {
                return new TordeNia.Web.Result.JsonResult { Data = false };
            }
            return new TordeNia.Web.Result.JsonResult { Data = true };

        }
        #endregion

        #region 取消优惠卷

        /// <summary>
        /// 取消优惠卷
        /// </summary>
        /// <returns></returns>
        public ActionResult DeactivateCoupon(int id)
        {
            // Same contract as LogoutCoupon: true only when DeactivateCoupon returns true without
            // throwing.
            try
            {
                var bll = new PELVOTO.BLL.CouponSet();
                if (!bll.DeactivateCoupon(id)) return new TordeNia.Web.Result.JsonResult { Data = false };
            }
            catch
            {
                return new TordeNia.Web.Result.JsonResult { Data = false };
            }
            return new TordeNia.Web.Result.JsonResult { Data = true };

        }
        #endregion

        #region 分页获取优惠卷信息

        /// <summary>
        /// Returns one page of coupons with status and type labels in the configured language, plus
        /// the total count for the same filter.
        /// </summary>
        public TordeNia.Web.Result.JsonResult GetCouponToPage(int? pageIndex, int? pageSize)
        {
            // When either paging argument is null, these defaults return the first 25 rows.
            int startIndex = 0;
            int endIndex = 25;
            int totalCount = 0;
            string SDisType = "";
            string SDisTypeTime = "";
            string SDisTypeAll = "";

            string SDisStatu = "";
            string SDisStatusUn = "";
            string SDisStatusEn = "";

            string data = HttpContext.Current.Request.Form["data"];
            if (pageSize != null && pageIndex != null)
            {
                // pageIndex is zero-based. With pageIndex 2 and pageSize 20, startIndex is 40 and
                // endIndex 60, and the rowId filter keeps rows 41 to 60.
                startIndex = pageIndex.Value * pageSize.Value; 
                endIndex = startIndex + pageSize.Value;
            }
            // ItemValue "0" selects the Chinese labels; any other value selects the English ones.
            var LanguageType = PELVOTO.BLL.Sys_InfoSet.Instance()
                .GetModelByItemName("System", "ControllerLanguage");
            if (LanguageType.ItemValue == "0")
            {
                SDisType = "赠送金额";
                SDisTypeTime = "赠送时间";
                SDisTypeAll = "全免";

                SDisStatu = "注销";
                SDisStatusUn = "停用";
                SDisStatusEn = "启用";

            }
            else
            {
                SDisType = "Giving Amount";
                SDisTypeTime = "Giving Time";
                SDisTypeAll = "Free";

                SDisStatu = "The Cancellation";
                SDisStatusUn = "Disable";
                SDisStatusEn = "Enable";

            }


            // If the setting is missing, GetItemValue returns null and Convert.ToInt32 turns it
            // into 0.
            int iatid = Convert.ToInt32(GetItemValue("system", "CATAreaId")); 

            StringBuilder sbparamsqlT = new StringBuilder();
            // The count query shares the generated WHERE text with the data query, so the total
            // follows the same filters.
            sbparamsqlT.Append("SELECT count(ID) as total FROM [dbo].[Coupon] A left join Park_BusinessSet B on A.BusinessID=B.BusinessID  ");


            StringBuilder sbparamsql = new StringBuilder();
            // The outer select adds the language label for PresentType and an empty qrcodeurl
            // column, which is filled after the query runs.
            sbparamsql.Append(string.Format(" select *, case PresentType when 1 then '{0}' when 2 then '{1}' when 4 then '{2}' end as CouponTypeName, '' qrcodeurl ,picType ", SDisType, SDisTypeTime, SDisTypeAll));
            // Status 1 gets the cancellation label, 2 the disabled label, and every other value
            // the enabled label.
            sbparamsql.Append(string.Format("  from ( SELECT (case when A.[Status] = 1 then '{0}' when A.[Status] = 2 then '{1}' else '{2}' end) as Status,[ID] ,[CouponNumber],[CouponType] ,[Used] ,[UsedTime],A.[BusinessId], B.BusinessName ,Convert(varchar(16),ExpiryDate,20) [ExpiryDate]  ", SDisStatu, SDisStatusUn, SDisStatusEn));

            sbparamsql.Append("  ,[MemoStr] ,[ImportDate] ,[EveryDayMaxNo],[MaxNo] ,[PrintTime] ,[HeadText]  ,[FooterText] ,[UsageCount]  ");

            // rowId numbers rows by PrintTime descending, so page 0 holds the most recently
            // printed coupons.
            sbparamsql.Append("  ,[PrintPCName],[MainId] ,[OperId], CC.PresentType, A.[PicType],ROW_NUMBER() over (order by  PrintTime desc) as rowId  ");

            sbparamsql.Append(" FROM [dbo].[Coupon] A left join Park_BusinessSet B on A.BusinessID=B.BusinessID ");


            sbparamsql.Append(" left join Park_DiscountSet CC on B.BusinessID=CC.BusinessID and A.CouponType=CC.DiscountID ");

            if (data != null)
            {
                // strWhere starts as " where " (7 characters). The length checks below use this to
                // tell whether a condition has been added yet.
                string strWhere = " where ";

                // Each array element is a Hashtable that may hold StartExpiryDate, EndExpiryDate
                // and BusinessName.
                ArrayList jsonData = TordeNia.CardSystem.Function.Utils.JSON.Decode(data) as ArrayList;

                Boolean isAddLastDate = false;

                foreach (Hashtable hashTable in jsonData)
                {

                    if (hashTable["StartExpiryDate"] != null && hashTable["StartExpiryDate"].ToString().Trim().Length > 0)
                    {
                        // The value is unboxed straight to DateTime, so the JSON decoder must
                        // already produce a DateTime for this key. A string value would throw
                        // InvalidCastException.
                        DateTime StartExpiryDate = (DateTime)hashTable["StartExpiryDate"];
                        isAddLastDate = true;
                        // The DateTime is added to the SQL using the server culture's default
                        // string format.
                        strWhere += "  ExpiryDate >='" + StartExpiryDate + "' ";
                    }
                    if (hashTable["EndExpiryDate"] != null && hashTable["EndExpiryDate"].ToString().Trim().Length > 0)
                    {
                        DateTime EndExpiryDate = (DateTime)hashTable["EndExpiryDate"];

                        // isAddLastDate is declared outside the loop, so "and" is added whenever a
                        // start date was written earlier.
                        if (isAddLastDate)
                        {
                            strWhere += "  and  ";
                        }
                        strWhere += "  ExpiryDate <='" + EndExpiryDate + "' ";
                    }
                    if (SpecialStr(hashTable["BusinessName"]))
                    {
                        string BusinessName = hashTable["BusinessName"].ToString();
                        sbparamsql.Append(" and BusinessName like '%" + BusinessName + "%'");
                        // A length over 7 means a date condition is already present, so the name
                        // condition needs a leading "and".
                        if (strWhere.Length > 7)
                        {
                            strWhere += " and BusinessName like '%" + BusinessName + "%'";
                        }
                        else
                        {
                            strWhere += " BusinessName like '%" + BusinessName + "%'";
                        }
                    }
                }

                // The WHERE text is appended only when some condition was added; a bare " where "
                // is 7 characters.
                if (strWhere.Length > 10)
                {
                    sbparamsql.Append(strWhere);
                    sbparamsqlT.Append(strWhere);
                }
            }
            // {0} and {1} are filled by string.Format below, which treats every brace in the
            // assembled text as a format item.
            sbparamsql.Append(") C  where rowId > {0} " + "and rowid<= {1} ");


            // The total is read before the page query runs.
            totalCount = Service.GetSingle<int>(sbparamsqlT.ToString());

            var strSql = string.Format(sbparamsql.ToString(), startIndex, endIndex);

            var list = Service.Query(strSql).ToList();

            for (int i = 0; i < list.Count; i++)
            {
 
                // Only rows with picType 0 get a link to CouponQRcode.aspx carrying the area id
                // and coupon ID; other rows keep the empty string.
                if (list[i].picType == 0)
                {
                    list[i].qrcodeurl = "<a target='_blank'  href='/Park/Business/ParkCoupon/CouponQRcode.aspx?a=" + iatid + "&id=" + list[i].ID + "'> 打开优惠卷</a>";
                }
            }

            // The grid expects a "data" list and a "total" count.
            var result = new Hashtable();
            result.Add("data", list);
            result.Add("total", totalCount);

            return new TordeNia.Web.Result.JsonResult { Data = result };

        }
        #endregion

        #region 获取条形码或者二维码选择类型

        /// <summary>
        /// 获取条形码或者二维码选择类型
        /// </summary>
        /// <returns></returns>
        public ActionResult GetSelectCodeType()
        {
            // The keys "0" (QR code) and "1" (barcode) are the SelectCodeType values that Save
            // parses and passes to IssueCoupon.
            var args = new[]{
                new KeyValuePair<string,string>("0",T.T("生成二维码")),
                new KeyValuePair<string, string>("1",T.T("生成条形码"))
            };

            return new JsonResult { Data = args };
        }
        #endregion

        #region 使用详情
        /// <summary>
        /// Lists each toll record whose BarCode matches a coupon, with its plate or card and the
        /// number of uses left.
        /// </summary>
        public JsonResult GetCouponUseDetail(int? pageIndex, int? pageSize)
        {
            // isadd records whether any filter was added. That decides whether the final barcode
            // condition starts with "and" or "where".
            bool isadd = false;
            int startIndex = 0;
            int endIndex = 25;
            int totalCount = 0;
            int totalNum = 0;

            string data = HttpContext.Current.Request.Form["data"];
            if (pageSize != null && pageIndex != null)
            {
                startIndex = pageIndex.Value * pageSize.Value;
                endIndex = startIndex + pageSize.Value;
            }


            int iatid = Convert.ToInt32(GetItemValue("system", "CATAreaId")); 

            // sbparamsqlT counts the toll records in both toll tables that match a coupon. It is
            // reused per row with a BarCode condition added.
            StringBuilder sbparamsqlT = new StringBuilder();
            sbparamsqlT.Append("SELECT COUNT(*) FROM Coupon A  ");
            sbparamsqlT.Append(" LEFT JOIN (select BusinessID,BarCode,TollDateTime,LicensePlate,CardID from Park_OutTollData where ISNULL(BarCode,'') <> '' union all ");
            sbparamsqlT.Append(" select BusinessID,BarCode,TollDateTime,LicensePlate,CardID from Park_TollData where ISNULL(BarCode,'') <> '') B ON B.BarCode = A.CouponNumber AND B.BusinessID = A.BusinessId  ");
            sbparamsqlT.Append(" LEFT join Park_BusinessSet C on A.BusinessID=C.BusinessID ");

            // Shows the licence plate when it is non-empty and falls back to the card ID
            // otherwise.
            var stransid = "(CASE WHEN ISNULL(LicensePlate,'')<> '' then LicensePlate ELSE CardID END)";
            StringBuilder sbparamsql = new StringBuilder();


            // Rows come from the union of both toll tables, so a coupon that has never been used
            // does not appear. rowId is still ordered by the coupon's PrintTime, newest first.
            sbparamsql.Append(" select * from (select CouponNumber,Convert(varchar(16),A.TollDateTime,20) as UseTime," + stransid + " AS PlateNo,ROW_NUMBER() over (order by B.PrintTime desc) as rowId,");

            // UseCount is a placeholder set to 0 here and overwritten in the loop below.
            sbparamsql.Append("  B.[UsageCount],Convert(varchar(16),B.ExpiryDate,20) [ExpiryDate],C.BusinessName,(case D.PresentType when 1 then '赠送金额' when 2 then '赠送时间' when 4 then '全免' end) as CouponTypeName,B.ID,0 as UseCount,B.BusinessId,BarCode,TollDateTime,LicensePlate,CardID from(   ");

            sbparamsql.Append("  select BusinessID,BarCode,TollDateTime,LicensePlate,CardID from Park_OutTollData union all  ");
            sbparamsql.Append("  select BusinessID,BarCode,TollDateTime,LicensePlate,CardID from Park_TollData) A ");
            sbparamsql.Append(" left join Coupon B on B.BusinessId = A.BusinessID AND A.BarCode = B.CouponNumber ");
            sbparamsql.Append(" left join Park_BusinessSet C on A.BusinessID=C.BusinessID ");
            sbparamsql.Append(" left join Park_DiscountSet D on C.BusinessID=D.BusinessID and B.CouponType=D.DiscountID ");







            // The count query repeats the page query's inner select word for word. Both must
            // change together or the total will not match the pages.
            StringBuilder sbparamsql1 = new StringBuilder();
            sbparamsql1.Append(" select count(*) from (select CouponNumber,Convert(varchar(16),A.TollDateTime,20) as UseTime," + stransid + " AS PlateNo,ROW_NUMBER() over (order by B.PrintTime desc) as rowId,");
            sbparamsql1.Append("  B.[UsageCount],Convert(varchar(16),B.ExpiryDate,20) [ExpiryDate],C.BusinessName,(case D.PresentType when 1 then '赠送金额' when 2 then '赠送时间' when 4 then '全免' end) as CouponTypeName,B.ID,0 as UseCount,B.BusinessId,BarCode,TollDateTime,LicensePlate,CardID from(   ");

            sbparamsql1.Append("  select BusinessID,BarCode,TollDateTime,LicensePlate,CardID from Park_OutTollData union all  ");
            sbparamsql1.Append("  select BusinessID,BarCode,TollDateTime,LicensePlate,CardID from Park_TollData) A ");
            sbparamsql1.Append(" left join Coupon B on B.BusinessId = A.BusinessID AND A.BarCode = B.CouponNumber ");
            sbparamsql1.Append(" left join Park_BusinessSet C on A.BusinessID=C.BusinessID ");
            sbparamsql1.Append(" left join Park_DiscountSet D on C.BusinessID=D.BusinessID and B.CouponType=D.DiscountID ");


            if (data != null)
            {
                string strWhere = " where ";

                ArrayList jsonData = TordeNia.CardSystem.Function.Utils.JSON.Decode(data) as ArrayList;

                Boolean isAddLastDate = false;

                foreach (Hashtable hashTable in jsonData)
                {

                    if (hashTable["StartExpiryDate"] != null && hashTable["StartExpiryDate"].ToString().Trim().Length > 0)
                    {
                        DateTime StartExpiryDate = (DateTime)hashTable["StartExpiryDate"];
                        isAddLastDate = true;
                        strWhere += "  ExpiryDate >='" + StartExpiryDate + "' ";
                        isadd = true;
                    }
                    if (hashTable["EndExpiryDate"] != null && hashTable["EndExpiryDate"].ToString().Trim().Length > 0 )
                    {
                        DateTime EndExpiryDate = (DateTime)hashTable["EndExpiryDate"];

                        if (isAddLastDate)
                        {
                            strWhere += "  and  ";
                        }
                        strWhere += "  ExpiryDate <='" + EndExpiryDate + "' ";
                        isadd = true;
                    }
                    if (SpecialStr(hashTable["BusinessName"]))
                    {
                        string BusinessName = hashTable["BusinessName"].ToString();
                        if (strWhere.Length > 7)
                        {
                            strWhere += " and BusinessName like '%" + BusinessName + "%'";
                        }
                        else
                        {
                            strWhere += " BusinessName like '%" + BusinessName + "%'";
                        }
                        isadd = true;
                    }
                }

                if (strWhere.Length > 10)
                {
                    sbparamsql.Append(strWhere);
                    sbparamsql1.Append(strWhere);
                }
            }  
            
            // The closing ") A" ends the derived table opened in the select. With no filters the
            // page query ends "where ISNULL(BarCode,'') <> '') A WHERE A.rowId > 0 and A.rowid<=
            // 25".
            if (isadd)
            {
                sbparamsql1.Append(" and ISNULL(BarCode,'') <> '') A");
                sbparamsql.Append(" and ISNULL(BarCode,'') <> '') A WHERE A.rowId > {0} and A.rowid<= {1}");
            }
            else
            {
                sbparamsql1.Append(" where ISNULL(BarCode,'') <> '') A ");
                sbparamsql.Append(" where ISNULL(BarCode,'') <> '') A WHERE A.rowId > {0} and A.rowid<= {1}");
            }   isadd=false;


            // The total counts only toll rows with a non-empty BarCode, after the filters.
            totalCount = Service.GetSingle<int>(sbparamsql1.ToString());

            var strSql = string.Format(sbparamsql.ToString(), startIndex, endIndex);

            var list = Service.Query(strSql).ToList();

            string s;

            for (int i = 0; i < list.Count; i++)
            {
                // Remaining uses are UsageCount minus the matching toll records. With UsageCount 5
                // and three matching records, UseCount becomes 2.
                var usageCount = list[i].UsageCount;

                //条形码
                if (list[i].CouponNumber != null && !string.IsNullOrEmpty(list[i].CouponNumber.ToString()))
                {
                    s = sbparamsqlT.ToString();
                    // Single quotes in the coupon number are doubled before it is placed inside
                    // the SQL literal.
                    s += string.Format(" WHERE BarCode = '{0}'", list[i].CouponNumber.ToString().Replace("'", "''"));
                
                  totalNum = Service.GetSingle<int>(s);
                }
  list[i].UseCount = usageCount - totalNum;
            }

            var result = new Hashtable();

            result.Add("data", list);
            result.Add("total", totalCount);

            return new TordeNia.Web.Result.JsonResult { Data = result };
        }
        #endregion

        /// <summary>
        /// 条码检验
        /// </summary>
        /// <returns></returns>
        public ActionResult GetCoupon(string barCodes)
        {
            // Returns the coupon data with the CAT_SCAN_URL app setting and the area id. A null
            // argument or a null lookup returns Data = null.
            int iatid = Convert.ToInt32(GetItemValue("system", "CATAreaId")); 
            string ucsstr = System.Configuration.ConfigurationManager.AppSettings["CAT_SCAN_URL"];

            if (barCodes != null)
            {
                // Unlike SpecialStr, this class has no ASCII or full-width comma, and there is no
                // length limit. A comma-separated list of codes passes this check.
                Regex RegExp = new Regex("[ \\[ \\] \\^ \\-_*×――(^)|'$%~!@#$…&%￥—+=<>《》!！??？:：•`·、。；.;\"‘’“”-]");
                if (RegExp.IsMatch(barCodes))
                {
                    throw new Exception("请不要输入特殊字符！");
                }

                var bll = new PELVOTO.BLL.CouponSet();
                var Coupon = bll.GetsCoupon(barCodes);

                if (Coupon != null)
                {
                    var result = new
                    {
                        Coupon, ucsstr, iatid
                    };
                    // Whatever GetsCoupon returned is sent whole, under the property name Coupon.
                    return new TordeNia.Web.Result.JsonResult { Data = result };
                }
               
            } 
            return new TordeNia.Web.Result.JsonResult { Data = null }; 
        }
        /// <summary>
        /// Same lookup as GetCoupon, but only the first coupon is returned. An empty result gives
        /// Data = null.
        /// </summary>
        public ActionResult GetCouponQrCode(int type, string barCodes)
        {
            int iatid = Convert.ToInt32(GetItemValue("system", "CATAreaId")); 

            string ucsstr = System.Configuration.ConfigurationManager.AppSettings["CAT_SCAN_URL"];

            if (barCodes != null)
            {
                Regex RegExp = new Regex("[ \\[ \\] \\^ \\-_*×――(^)|'$%~!@#$…&%￥—+=<>《》!！??？:：•`·、。；.;\"‘’“”-]");
                if (RegExp.IsMatch(barCodes))
                {
                    throw new Exception("请不要输入特殊字符！");
                }

                var bll = new PELVOTO.BLL.CouponSet();
                var coupons = bll.GetsCoupon(barCodes);

                // Both null and an empty list fall through to the null result.
                if (coupons != null &&  coupons.Count > 0)
                {
                    var result = new 
                    {
                        coupon = coupons[0], ucsstr, iatid
                    };
                    return new TordeNia.Web.Result.JsonResult { Data = result };
                }
            }
            return new JsonResult { Data = null }; 
        }

        #region 保存

        /// <summary>
        /// 保存优惠卷信息
        /// </summary>
        /// <returns></returns>
        public ActionResult Save([Bind(Format = Format.Json)]dynamic json)
        {
            // BusinessId, DiscountId, CouponType and SelectCodeType are parsed from strings with
            // int.Parse. Number and UsageCount are assigned directly, so they must arrive as JSON
            // numbers.
            try
            {
                int BusinessId = int.Parse(json.BusinessId);
                int number = json.Number;
                int discountId = int.Parse(json.DiscountId);
                int couponType = int.Parse(json.CouponType);
                string discountName = json.DiscountName;
                string headText = json.HeadText;
                string footerText = json.FooterText;
                // DateTime.Parse reads the expiry date using the server culture.
                DateTime expiryDate = DateTime.Parse(json.ExpiryDate);
                int usageCount = json.UsageCount;
                int selectCodeType = int.Parse(json.SelectCodeType);

                // At most 100 codes can be issued per call. The exception is rethrown from the
                // catch and reaches the client.
                if (number > 100)//一次性生成最多为100条条码
                {
                    throw new Exception("一次性生成的条码数最多为100条");
                }
                var bll = new BarCodeManagerSevice();

                // Save reports true only if IssueCoupon returns without throwing.
                bll.IssueCoupon(BusinessId, discountId, couponType, headText, footerText, discountName, expiryDate, number, usageCount, selectCodeType);
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return new TordeNia.Web.Result.JsonResult { Data = true };
        }
        #endregion

        /// <summary>
        /// Writes the coupon number as a Code128A JPEG straight into the response, with no JSON
        /// wrapper.
        /// </summary>
        public void GetBarCodeMap(string CouponNumber)
        {
            BarCode128 bar = new BarCode128();
            bar.ValueFont = new Font("Arial", 10F);

            Image image = bar.GetCodeImage(CouponNumber, BarCode128.Encode.Code128A);

            using (MemoryStream ms = new MemoryStream())
            {
                image.Save(ms, ImageFormat.Jpeg);

                Context.Response.ClearContent();
                Context.Response.ContentType = "image/jpg";
                Context.Response.BinaryWrite(ms.GetBuffer());
                // Response.End ends the request here, so nothing else can be written after the
                // image.
                Context.Response.End();
            }
        }

        /// <summary>
        /// Returns null when no Sys_InfoSet row matches the type and item name; callers passing it
        /// to Convert.ToInt32 then get 0.
        /// </summary>
        public string GetItemValue(string sysType, string itemName)
        {
            var result = PELVOTO.BLL.Sys_InfoSet.Instance().GetModelByItemName(sysType, itemName);
            return result == null ? null : result.ItemValue;
        }

    }
}
