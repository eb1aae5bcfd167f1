/*
 * Lists paid parking orders and stamps bill numbers on charge records. GetList picks one of three
 * parking sources by dateType. It appends monthly card payments with union all and hands the
 * combined query to the Pageation procedure, which returns one page. Every query keeps only rows
 * with a bill number, a positive amount and no e-invoice. Records stamped by GenerateBillSN are
 * the only ones with a bill number, so a charge appears in GetList only after that method has run
 * over its time range. Inside GenerateBillSN the four source tables are stamped first, and
 * Park_Total_Charge then copies their numbers.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using PELVOTO.Interface;
using TordeNia.CardSystem.Function;
using System.Data.SqlClient;

namespace PELVOTO.DAL
{
    public class Park_PaidOrder : IPark_PaidOrder
    {
        /// <summary>
        /// Reads paid, non-free charges from VW_Park_PayRecord. {0} and {1} are the inclusive
        /// charge-time bounds, and {2} is a plate fragment matched anywhere in LicensePlate.
        /// CustPayType codes '01' to '10' get display names, and any other code gets an empty
        /// string.
        /// </summary>
        private readonly string GET_ORDERS = @"
SELECT
   pr.billSN as OrderNo
   ,pr.LicensePlate
	,pr.InDateTime
	,pr.OutDateTime
    ,pr.ChargeInDateTime
    ,pr.ChargeDateTime
    ,pr.PostDateTime
    ,pr.ParkTime
    ,pr.Aeceivable
    ,pr.Amount
    ,pr.PayTypeName
    ,pr.IsFreeName
    ,pr.OperName
    ,pr.WorkstationName
    ,pr.CardInId
    ,pr.[CustPayType] --第三方支付类型
    ,(case pr.CustPayType 
          when '01' then 'VIP停车时间'
          when '02' then '购物小票'
          when '03' then 'VIP积分兑换'
          when '04' then '现金'
          when '05' then '信用卡'
          when '06' then '市民卡'
          when '07' then '微信支付' 
          when '08' then '支付宝支付'
          when '09' then '其它1' 
          when '10' then '其它2'
          else ''
         end) as CustPayTypeName --第三方支付类型名称
FROM VW_Park_PayRecord pr
WHERE pr.chargeDatetime>='{0}' AND pr.chargeDatetime<='{1}' AND pr.LicensePlate like '%{2}%'
AND pr.IsFree = 0
AND pr.BillSN IS NOT NULL 
AND pr.Amount >0 
AND pr.EInvoiceID IS NULL";

        /// <summary>
        /// Same columns and filters as GET_ORDERS, but read from VW_Park_PayRecord_Current; only
        /// dateType 1 uses it.
        /// </summary>
        private readonly string GET_ORDERS_TODAY = @"
SELECT
   pr.billSN as OrderNo
   ,pr.LicensePlate
	,pr.InDateTime
	,pr.OutDateTime
    ,pr.ChargeInDateTime
    ,pr.ChargeDateTime
    ,pr.PostDateTime
    ,pr.ParkTime
    ,pr.Aeceivable
    ,pr.Amount
    ,pr.PayTypeName
    ,pr.IsFreeName
    ,pr.OperName
    ,pr.WorkstationName
    ,pr.CardInId
    ,pr.[CustPayType] --第三方支付类型
    ,(case pr.CustPayType 
          when '01' then 'VIP停车时间'
          when '02' then '购物小票'
          when '03' then 'VIP积分兑换'
          when '04' then '现金'
          when '05' then '信用卡'
          when '06' then '市民卡'
          when '07' then '微信支付' 
          when '08' then '支付宝支付'
          when '09' then '其它1' 
          when '10' then '其它2'
          else ''
         end) as CustPayTypeName --第三方支付类型名称
FROM VW_Park_PayRecord_Current pr
WHERE pr.chargeDatetime>='{0}' AND pr.chargeDatetime<='{1}' AND pr.LicensePlate like '%{2}%'
AND pr.IsFree = 0
AND pr.BillSN IS NOT NULL 
AND pr.Amount >0 
AND pr.EInvoiceID IS NULL";
        /// <summary>
        /// Same columns and filters again, read from Park_Total_Charge; any dateType other than 0
        /// or 1 uses it.
        /// </summary>
        private readonly string GET_ORDERS_TOTAL = @"
SELECT
   pr.billSN as OrderNo
   ,pr.LicensePlate
	,pr.InDateTime
	,pr.OutDateTime
    ,pr.ChargeInDateTime
    ,pr.ChargeDateTime
    ,pr.PostDateTime
    ,pr.ParkTime
    ,pr.Aeceivable
    ,pr.Amount
    ,pr.PayTypeName
    ,pr.IsFreeName
    ,pr.OperName
    ,pr.WorkstationName
    ,pr.CardInId
    ,pr.[CustPayType] --第三方支付类型
    ,(case pr.CustPayType 
          when '01' then 'VIP停车时间'
          when '02' then '购物小票'
          when '03' then 'VIP积分兑换'
          when '04' then '现金'
          when '05' then '信用卡'
          when '06' then '市民卡'
          when '07' then '微信支付' 
          when '08' then '支付宝支付'
          when '09' then '其它1' 
          when '10' then '其它2'
          else ''
         end) as CustPayTypeName --第三方支付类型名称
FROM Park_Total_Charge pr
WHERE pr.chargeDatetime>='{0}' AND pr.chargeDatetime<='{1}' AND pr.LicensePlate like '%{2}%'
AND pr.IsFree = 0
AND pr.BillSN IS NOT NULL 
AND pr.Amount >0 
AND pr.EInvoiceID IS NULL";

        /// <summary>
        /// Shapes monthly card payments to the parking queries' column order, because union all
        /// pairs columns by position. Parking-only columns are null, IsFreeName is fixed, and
        /// PaymentType codes become PayTypeName. The plate prefers the car record's LicensePlateNo
        /// over the card's NumNo, and {2} may match either one. Adding or reordering a column here
        /// needs the same change in all three parking queries.
        /// </summary>
        private readonly string GET_ORDERS_MONTHLYCARD = @"
   SELECT pr.billSN as OrderNo,isnull(d.LicensePlateNo,b.NumNo) as LicensePlate
		  ,null as InDateTime,null as OutDateTime,null as ChargeInDateTime
		  ,pr.PayDateTime as ChargeDateTime,pr.PayDateTime as PostDateTime
		  ,null as ParkTime,pr.Receivable as Aeceivable,pr.Paicl as Amount
		  ,(case pr.PaymentType when 2 then '现金支付' when 4 then '银联支付' when 5 then '支付宝支付' when 7 then '微信支付'
			when 46 then '威富通支付' when 47 then '银行转账' when 50 then '银联全民付' when 51 then '通联支付' when 52 then '招商银行支付' when 53 then '工商银行聚合支付'
			else '' end) PayTypeName
		  ,'否' as IsFreeName
		  ,f.OperName,pr.WorkstationName,null as CardInId,null as CustPayType,null as CustPayTypeName
	 FROM Park_MonthlyCharge pr
LEFT JOIN Pub_CardInfo b on b.CardNo = pr.CardNo
LEFT JOIN Park_CarInfo d on d.CardNO = pr.CardNO
LEFT JOIN Pub_Operator f on f.OperID = pr.Charger 
LEFT JOIN Park_CardInfo k on b.CardNo=k.CardNo
	WHERE pr.PayDateTime>='{0}' AND pr.PayDateTime<='{1}' AND (d.LicensePlateNo like '%{2}%' or b.NumNo like '%{2}%')
	  AND isnull(pr.BillSN,'')<>'' AND pr.Paicl >0 AND pr.EInvoiceID IS NULL";
        /// <summary>
        /// Builds one union all query for the period, wraps it as a derived table and lets
        /// Pageation page it. licensePlate must not be null, because Replace is called on it. An
        /// empty value matches every plate, since the pattern becomes '%%'.
        /// </summary>
        public IList<Entity.Park_PaidOrder> GetList(int dateType, DateTime beginDate, DateTime endDate, String licensePlate, int pageSize, int pageIndex, String where, string orderBy, ref int recordCount)
        {
            String orderSql = null;
            switch (dateType)
            {
                case 0://所有记录
                    // dateType 0 uses the caller's beginDate and endDate against
                    // VW_Park_PayRecord.
                    orderSql = GET_ORDERS + " union all " + GET_ORDERS_MONTHLYCARD;
                    break;
                case 1://当日
                    orderSql = GET_ORDERS_TODAY + " union all " + GET_ORDERS_MONTHLYCARD;
                    // Today replaces the caller's dates. beginDate becomes midnight, and endDate
                    // becomes midnight plus one day minus one second, which is 23:59:59. Both
                    // bounds are inclusive, so the whole day is covered.
                    beginDate = DateTime.Now.Date;
                    endDate = beginDate.AddDays(1).AddSeconds(-1);
                    break;
                default:
                    // Here the caller's dates are kept.
                    orderSql = GET_ORDERS_TOTAL + " union all " + GET_ORDERS_MONTHLYCARD;
                    break;
            }

            // An empty or whitespace condition becomes an always-true clause, so Pageation never
            // receives a blank condition.
            if (!string.IsNullOrWhiteSpace(where)) { }
            else
                where = " where 2>1 ";
            SqlParameter[] parameters = {
				new SqlParameter("@PageSize", SqlDbType.Int,4),
				new SqlParameter("@PageIndex", SqlDbType.Int,4),
				new SqlParameter("@Condition", SqlDbType.VarChar,8000),
				new SqlParameter("@TheTable", SqlDbType.VarChar,8000),
				new SqlParameter("@SelectField", SqlDbType.VarChar,8000),
				new SqlParameter("@OrderBy", SqlDbType.VarChar,8000),
				new SqlParameter("@TableID", SqlDbType.VarChar,8000)};
            parameters[0].Value = pageSize;
            parameters[1].Value = pageIndex;
            parameters[2].Value = where;

            // The same three placeholders appear in both halves of the union, so one Format call
            // fills both. Dates are written to the second, matching the inclusive comparisons.
            // Single quotes in the plate are doubled so the fragment stays inside its SQL string
            // literal, e.g. O'K becomes O''K. The alias a lets the procedure select from the union
            // like a table.
            parameters[3].Value = "(" + string.Format(orderSql, beginDate.ToString("yyyy-MM-dd HH:mm:ss")
                , endDate.ToString("yyyy-MM-dd HH:mm:ss")
                , licensePlate.Replace("'", "''")) + ") as a ";
            parameters[4].Value = "*";
            parameters[5].Value = orderBy;
            // orderNo names the OrderNo alias, which both halves of the union produce.
            parameters[6].Value = "orderNo";
            DataSet ds = DbHelperMSSQL.RunProcedure("Pageation", parameters, "ds", 300);
            IList<Entity.Park_PaidOrder> result = new List<Entity.Park_PaidOrder>();
            // Each row of the first result table becomes one entity; a missing table gives an
            // empty list.
            if (ds != null && ds.Tables.Count > 0
                && ds.Tables[0] != null)
                foreach (DataRow row in ds.Tables[0].Rows)
                {
                    result.Add(new Entity.Park_PaidOrder(row));
                }
            // The total row count is read from the first cell of the second result table, or is 0
            // when the procedure returned only one table.
            recordCount = ds != null && ds.Tables.Count > 1 && ds.Tables[1] != null ? Convert.ToInt32(ds.Tables[1].Rows[0][0]) : 0;
            return result;
        }

        /// <summary>
        /// 生成账单号
        /// </summary>
        /// <param name="begin">开始日期</param>
        /// <param name="end">截止日期</param>
        public void GenerateBillSN(DateTime begin, DateTime end, string carNo)
        {
            // A carNo that is null or empty adds no filter. Otherwise its quotes are doubled and
            // it is matched as a fragment. Each bill number is the charge time converted with
            // style 20, with '-', ' ' and ':' stripped, leaving 14 digits, followed by 'ID' and
            // the row's id; AutoID 57 gives those 14 digits then ID57.
            string nocar = string.IsNullOrEmpty(carNo) ? "" : carNo.Replace("'", "''");
            // Stamps only rows with a positive amount, not free and a null or blank BillSN, so a
            // rerun never changes a number already issued. In this table carNo is matched against
            // inLicensePlate.
            string sql_Park_InOutDataDetail = string.Format(@"
UPDATE Park_InOutDataDetail set BillSN = REPLACE(REPLACE(REPLACE(CONVERT(VARCHAR(19),iod.ChargeDateTime,20),'-',''),' ',''),':','') + 'ID' + CONVERT(VARCHAR(20),AutoID)
FROM Park_InOutDataDetail iod 
WHERE iod.ChargeDateTime >= '{0}' AND iod.ChargeDateTime<='{1}' {2} AND iod.Amount>0 AND iod.IsFree =0 and (iod.BillSN IS NULL or ltrim(rtrim(iod.BillSN))='')
", begin.ToString("yyyy-MM-dd HH:mm:ss"), end.ToString("yyyy-MM-dd HH:mm:ss"), string.IsNullOrEmpty(nocar) ? "" : " and inLicensePlate like '%" + nocar + "%' ");
            DbHelperMSSQL.ExecuteSql(sql_Park_InOutDataDetail);
            // Same as the update above for Park_InOutDataDetail2. It also skips rows whose charge
            // time is later than the server's current time.
            string sql_Park_InOutDataDetail2 = string.Format(@"
UPDATE Park_InOutDataDetail2 set BillSN = REPLACE(REPLACE(REPLACE(CONVERT(VARCHAR(19),iod.ChargeDateTime,20),'-',''),' ',''),':','') + 'ID' + CONVERT(VARCHAR(20),AutoID)
FROM Park_InOutDataDetail2 iod 
WHERE iod.ChargeDateTime >= '{0}' AND iod.ChargeDateTime<='{1}' {2} AND iod.ChargeDateTime<=GETDATE() AND iod.Amount>0 AND iod.IsFree =0 and (iod.BillSN IS NULL or ltrim(rtrim(iod.BillSN))='')
", begin.ToString("yyyy-MM-dd HH:mm:ss"), end.ToString("yyyy-MM-dd HH:mm:ss"), string.IsNullOrEmpty(nocar) ? "" : " and inLicensePlate like '%" + nocar + "%' ");
            DbHelperMSSQL.ExecuteSql(sql_Park_InOutDataDetail2);
            // The two charge-center tables match carNo against cardNo rather than a plate.
            string sql_Park_InOutChargeCenter = string.Format(@"
UPDATE Park_InOutChargeCenter set BillSN = REPLACE(REPLACE(REPLACE(CONVERT(VARCHAR(19),iod.ChargeDateTime,20),'-',''),' ',''),':','') + 'ID' + CONVERT(VARCHAR(20),AutoID)
FROM Park_InOutChargeCenter iod 
WHERE iod.ChargeDateTime >= '{0}' AND iod.ChargeDateTime<='{1}' {2} AND iod.Amount>0 AND iod.IsFree =0 and (iod.BillSN IS NULL or ltrim(rtrim(iod.BillSN))='')
", begin.ToString("yyyy-MM-dd HH:mm:ss"), end.ToString("yyyy-MM-dd HH:mm:ss"), string.IsNullOrEmpty(nocar) ? "" : " and cardNo like '%" + nocar + "%' ");
            DbHelperMSSQL.ExecuteSql(sql_Park_InOutChargeCenter);
            string sql_Park_InChargeCenter = string.Format(@"
UPDATE Park_InChargeCenter set BillSN = REPLACE(REPLACE(REPLACE(CONVERT(VARCHAR(19),iod.ChargeDateTime,20),'-',''),' ',''),':','') + 'ID' + CONVERT(VARCHAR(20),AutoID)
FROM Park_InChargeCenter iod 
WHERE iod.ChargeDateTime >= '{0}' AND iod.ChargeDateTime<='{1}' {2} AND iod.Amount>0 AND iod.IsFree =0 and (iod.BillSN IS NULL or ltrim(rtrim(iod.BillSN))='')
", begin.ToString("yyyy-MM-dd HH:mm:ss"), end.ToString("yyyy-MM-dd HH:mm:ss"), string.IsNullOrEmpty(nocar) ? "" : " and cardNo like '%" + nocar + "%' ");
            DbHelperMSSQL.ExecuteSql(sql_Park_InChargeCenter);

            // Runs only when some Park_Total_Charge row has a blank BillSN, and ignores begin, end
            // and carNo. It copies numbers by matching CardInID to CardInOutID or CardInID in each
            // source, so it must follow the four updates above. Each statement touches only rows
            // still blank, so the first source in this order that matches wins.
            string sql_Park_Total_Charge = @"
if exists(select top 1 LicensePlate from Park_Total_Charge where isnull(BillSN,'')='')
begin
UPDATE Park_Total_Charge set BillSN = b.BillSN FROM Park_Total_Charge a,Park_InOutDataDetail b 
WHERE a.CardInID=b.CardInOutID and isnull(a.BillSN,'')='' and isnull(b.BillSN,'')<>'';
UPDATE Park_Total_Charge set BillSN = b.BillSN FROM Park_Total_Charge a,Park_InOutDataDetail2 b 
WHERE a.CardInID=b.CardInOutID and isnull(a.BillSN,'')='' and isnull(b.BillSN,'')<>'';
UPDATE Park_Total_Charge set BillSN = b.BillSN FROM Park_Total_Charge a,Park_InOutChargeCenter b 
WHERE a.CardInID=b.CardInID and isnull(a.BillSN,'')='' and isnull(b.BillSN,'')<>'';
UPDATE Park_Total_Charge set BillSN = b.BillSN FROM Park_Total_Charge a,Park_InChargeCenter b 
WHERE a.CardInID=b.CardInID and isnull(a.BillSN,'')='' and isnull(b.BillSN,'')<>'';
end
";
            DbHelperMSSQL.ExecuteSql(sql_Park_Total_Charge);

            // Monthly charges are numbered in the same format from PayDateTime and
            // MonthlyChargeID. carNo never limits them.
            string sql_Park_MonthlyCharge = string.Format(@"
UPDATE Park_MonthlyCharge set BillSN = REPLACE(REPLACE(REPLACE(CONVERT(VARCHAR(19),iod.PayDateTime,20),'-',''),' ',''),':','') + 'ID' + CONVERT(VARCHAR(20),MonthlyChargeID)
FROM Park_MonthlyCharge iod 
WHERE iod.PayDateTime >= '{0}' AND iod.PayDateTime<='{1}' AND iod.Paicl>0 AND isnull(iod.BillSN,'')=''
", begin.ToString("yyyy-MM-dd HH:mm:ss"), end.ToString("yyyy-MM-dd HH:mm:ss"));
            DbHelperMSSQL.ExecuteSql(sql_Park_MonthlyCharge);
        }
    }
}
