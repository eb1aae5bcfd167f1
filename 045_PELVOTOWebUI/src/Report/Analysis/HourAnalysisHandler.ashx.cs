/*
 * Builds an hour-by-hour traffic and revenue summary for one calendar day of the parking system.
 * Query cuts the requested date back to midnight, splices it into a fixed SQL template and returns
 * the rows as JSON through the inherited Service. The template always yields 24 rows, one per
 * hour. Each row splits entry and exit counts by a card-type threshold and splits charge totals by
 * whether the card type is 20.
 */
using PELVOTO.Business;
using PELVOTO.Common;
using PELVOTO.WebUI.Base;
using TordeNia.Web;
using TordeNia.Web.Result;
using System;
using System.Data.SqlClient;
using System.Linq;
using System.Web;
using System.Web.SessionState;

namespace PELVOTO.WebUI.Report.Analysis
{
    /// <summary>
    /// HourAnalysis 的摘要说明
    /// </summary>
    public class HourAnalysisHandler : DefaultService 
    {
        static readonly string SQL_TEMPLATE_QUERY = @"declare @time datetime;
            set @time='{0}';
            with bases as
            (
	            SELECT n
	            From (Values (0),(1),(2),(3),(4),(5),(6),(7),(8),(9)) A(n)
            ),
            bh as
            (
            select A.n*10+B.n as n from bases as A
            cross join bases as B
            ),
            irecords as
            (
	            Select datepart(hour,a.InDateTime) as h
		            ,a.InDateTime as InDateTime
		            ,case when isnull(c.ParkCardTypeID,6)<=22 then 1 else 0 end  as temp
	            from Park_InDataDetail a 
	            inner join Park_InData b on a.CardInId=b.CardInId  
	            left join Park_CardInfo c on c.CardNo=b.CardNo
	            where (isnull(a.RecordType,0) <> 3)		
            ),
            orecords as
            (
	            select a.IsFree
		            ,a.Charge
		            ,a.Amount
		            ,a.OutDateTime
		            ,a.InDateTime
		            ,case when isnull(c.ParkCardTypeID,6)<=22 then 1 else 0 end  as temp
		            ,case when isnull(c.ParkCardTypeID,6)=20 then 1 else 0 end as scard
		            ,datepart(hour,OutDateTime) as h
	            from vw_Park_InOutDataDetail a
	            Inner join vw_Park_InOutData b on b.CardInOutID = a.CardInOutID  
	            left join Park_CardInfo c on c.CardNo=b.CardNo
	            where isnull(a.RecordType,0) <> 3 --and OutDateTime>='2016-01-25' and OutDateTime <'2016-01-26'
            ),
            charges as
            (
	            select h ,scard 
		            ,SUM(case IsFree when 1 then 0 else Amount end) as amount
		            ,sum(charge) as charge
		            ,sum(case IsFree when 1 then Amount else 0 end) as free
	            from orecords
	            where orecords.OutDateTime>=@time and orecords.OutDateTime<DATEADD(day,1,@time)
	            group by h,scard
            ),
            counts as
            (
	            select h,temp,SUM(i) as i,SUM(o) as o
	            from 
	            (
		            --场内入场
		            select h,temp,count(*) as i,0 as o
		            from irecords
		            where InDateTime>=@time and InDateTime<DATEADD(day,1,@time)
		            group by h,temp		
		            --场外入场
		            union all
		            select h,temp,count(*) as i,0 as o
		            from orecords
		            where InDateTime>=@time and InDateTime<DATEADD(day,1,@time)
		            group by h,temp 
		            --场外出场
		            union all
		            select h,temp,0 as i,count(*) as o
		            from orecords
		            where OutDateTime>=@time and OutDateTime<DATEADD(day,1,@time)
		            group by h,temp
	            ) as T
	            group by h,temp          
            )

            select bh.n as n
	            ,isnull(tempi,0) as tempi
	            ,isnull(tempo,0) as tempo
	            ,isnull(monthi,0) as monthi
	            ,isnull(montho,0) as montho
	            ,isnull(scharge,0) as scharge
	            ,isnull(samount,0) as samount
	            ,isnull(sfree,0) as sfree
	            ,isnull(tcharge,0) as tcharge
	            ,isnull(tamount,0) as tamount
	            ,isnull(tfree,0) as tfree
            from 
            (
	            select h 
		            ,sum(case when temp=1 then i else 0 end) as tempi
		            ,sum(case when temp=0 then i else 0 end) as monthi
		            ,sum(case when temp=1 then o else 0 end) as tempo
		            ,sum(case when temp=0 then o else 0 end) as montho
	            from counts
	            group by h
            ) as A
            right join bh on A.h=bh.n
            left join 
            (
	            select h 
		            ,sum(case when scard=1 then charge else 0 end) as scharge
		            ,sum(case when scard=1 then amount else 0 end) as samount
		            ,sum(case when scard=1 then free else 0 end) as sfree
		            ,sum(case when scard=0 then charge else 0 end) as tcharge
		            ,sum(case when scard=0 then amount else 0 end) as tamount
		            ,sum(case when scard=0 then free else 0 end) as tfree
	            from charges
	            group by h
            ) B on bh.n=B.h
            where bh.n<24
            order by bh.n";

        /// <summary>
        /// For example, an input with a time of 14:30 becomes midnight of the same day, so the
        /// query covers that whole day. DateTime.Parse throws on unparsable text and reads the
        /// string using the server's current culture.
        /// </summary>
        public ActionResult Query(string dt)
        {
            var queryDate =DateTime.Parse(dt);
                queryDate = queryDate.Date;
            // Formatting from a parsed DateTime means only digits and dashes reach the SQL text.
            var sql = string.Format(SQL_TEMPLATE_QUERY, queryDate.ToString("yyyy-MM-dd"));
            var result = Service.Query(sql);
            return new JsonResult { Data = result };
        }
    }
}
