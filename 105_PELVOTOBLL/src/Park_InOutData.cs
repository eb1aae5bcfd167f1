/*
 * Business-layer access to entry/exit detail records. Delete-with-backup and paged detail listing
 * are forwarded to a data-access object. GetRepeatedDetailList builds its own where clause and
 * hands it to the same GetDetailList. That clause picks detail rows whose CardInOutID and
 * InDateTime pair occurs more than once in vw_Park_InOutDataDetail. The results are sorted by
 * CardInOutID and then AutoID, both descending.
 */
using PELVOTO.Common;
using PELVOTO.Entity;
using PELVOTO.Factory;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace PELVOTO.BLL
{
    public class Park_InOutData
    {
        public static Park_InOutData Instance() {
            return new Park_InOutData();
        }

        private readonly PELVOTO.Interface.IPark_InOutData dal = PELVOTO.Factory.DataAccess.CreatePark_InOutData();
        public Park_InOutData()
        { }

        public bool DeleteAndBackupDetail(long autoId, int operId)
        {
            return dal.DeleteAndBackupDetail(autoId, operId);
        }

        public IList<Park_InOutDataDetail> GetDetailList(int pageSize, int pageIndex, string where, string orderBy, ref int recordCount)
        {
            return dal.GetDetailList(pageSize, pageIndex, where, orderBy, ref recordCount);
        }

        /// <summary>
        /// 取得重复记录
        /// </summary>
        /// <param name="licensePlate">车牌</param>
        /// <param name="cardInId">入场编号</param>
        /// <param name="inTimeBegin">入场时间段起</param>
        /// <param name="inTimeEnd">入场时间段止</param>
        /// <param name="outTimeBegin">出场时间段起</param>
        /// <param name="outTimeEnd">出场时间段止</param>
        /// <param name="pageSize"></param>
        /// <param name="pageIndex"></param>
        /// <param name="recordCount"></param>
        /// <returns></returns>
        public IList<Park_InOutDataDetail> GetRepeatedDetailList(string licensePlate, long cardInId, DateTime inTimeBegin, DateTime inTimeEnd, DateTime outTimeBegin, DateTime outTimeEnd, int pageSize, int pageIndex, ref int recordCount)
        {
            // Starts with an always-true condition so that each optional filter can be appended
            // with a leading and.
            StringBuilder swhere = new StringBuilder(" where 1=1");
            if (cardInId > 0)
            {
                // When an entry id is positive, the time and plate filters are not used. Rows are
                // matched on the id cast to text joined with InDateTime in style 120 (yyyy-mm-dd
                // hh:mi:ss). Two rows therefore count as repeats only if both the id and the entry
                // time to the second agree.
                swhere.AppendFormat(" and (cast(CardInOutID as varchar) + convert(varchar(19),InDateTime,120)) in (select cast(CardInOutID as varchar) + convert(varchar(19),InDateTime,120) from vw_Park_InOutDataDetail where CardInOutID={0} group by CardInOutID,InDateTime having count(*)>1)", cardInId);
            }
            else
            {
                // Each date bound is applied only when DateUtil.IsEmpty reports it as set. Lower
                // bounds are inclusive and upper bounds exclusive, so a whole day runs from its
                // midnight to the next midnight.
                if (!DateUtil.IsEmpty(inTimeBegin)) swhere.AppendFormat(" and InDateTime>=CAST('{0}' AS datetime)", inTimeBegin.ToString("yyyy-MM-dd HH:mm:ss"));
                if (!DateUtil.IsEmpty(inTimeEnd)) swhere.AppendFormat(" and InDateTime<CAST('{0}' AS datetime)", inTimeEnd.ToString("yyyy-MM-dd HH:mm:ss"));
                // Single quotes in the plate are doubled before it goes into the literal. The
                // plate may match either the entry plate or the exit plate.
                if (!string.IsNullOrEmpty(licensePlate)) swhere.AppendFormat(" and (InLicensePlate='{0}' or OutLicensePlate='{0}')", licensePlate.Replace("'", "''"));
                if (!DateUtil.IsEmpty(outTimeBegin)) swhere.AppendFormat(" and OutDateTime>=CAST('{0}' AS datetime)", outTimeBegin.ToString("yyyy-MM-dd HH:mm:ss"));
                if (!DateUtil.IsEmpty(outTimeEnd)) swhere.AppendFormat(" and OutDateTime<CAST('{0}' AS datetime)", outTimeEnd.ToString("yyyy-MM-dd HH:mm:ss"));

                // The filters built so far become the inner query's where clause, so they decide
                // which rows are grouped when repeats are counted. The outer where replaces them
                // and is not itself limited by time or plate.
                swhere = new StringBuilder(string.Format(" where (cast(CardInOutID as varchar) + convert(varchar(19),InDateTime,120)) in (select cast(CardInOutID as varchar) + convert(varchar(19),InDateTime,120) from vw_Park_InOutDataDetail {0} group by CardInOutID,InDateTime having count(*)>1)", swhere));
            }
            // The sort order is fixed here. The total count comes back through recordCount.
            return dal.GetDetailList(pageSize, pageIndex, swhere.ToString(), "CardInOutID desc,AutoID desc", ref recordCount);
        }
    }
}
