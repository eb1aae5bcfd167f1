/*
 * Business-layer access to charge-center records: delete-with-backup, plain paging, and a search
 * for duplicated charges. GetRepeatedList builds a SQL where clause from its filters and pages
 * through the data layer. It returns rows whose CardInID and BillSN pair appears more than once,
 * ordered so that duplicates sit next to each other.
 */
using System.Collections.Generic;
using PELVOTO.Interface;
using PELVOTO.Factory;
using PELVOTO.Entity;
using System;
using PELVOTO.Common;
using System.Text;

namespace PELVOTO.BLL
{
    /// <summary>
    /// Park_InOutChargeCenter
    /// </summary>
	public class Park_InOutChargeCenter
	{
        public static Park_InOutChargeCenter Instance()
        {
            return new Park_InOutChargeCenter();
        }

        private readonly IPark_InOutChargeCenter dal = DataAccess.CreatePark_InOutChargeCenter();

        public Park_InOutChargeCenter()
		{}

        /// <summary>
        /// 删除并备份记录
        /// </summary>
        public bool DeleteAndBackup(long autoId, int operId)
        {
            // The operator id goes to the data layer along with the record id; the backup itself
            // is done there.
            return dal.DeleteAndBackup(autoId, operId);
        }

        public IList<Entity.Park_InOutChargeCenter> GetList(int pageSize, int pageIndex, string @where, string orderBy, ref int recordCount)
        {
            return dal.GetList(pageSize, pageIndex, where, orderBy, ref recordCount);
        }

        public IList<Entity.Park_InOutChargeCenter> GetRepeatedList(string licensePlate, string billSN, long cardInId, DateTime inTimeBegin, DateTime inTimeEnd, DateTime outTimeBegin, DateTime outTimeEnd, int pageSize, int pageIndex, ref int recordCount)
        {
            var sbWhere = new StringBuilder();

            // A positive card id takes priority. Every other filter is ignored, and only pairs
            // repeated for that one card are returned.
            if (cardInId > 0)
            {
                sbWhere.AppendFormat(" where (cast(CardInID as varchar) + '-' + BillSN) in (select cast(CardInID as varchar) + '-' + BillSN from Park_InOutChargeCenter where CardInID={0} group by CardInID,BillSN having count(*)>1)", cardInId);
            }
            else
            {
                // Each date bound is added only when DateUtil.IsEmpty rejects it. Begin bounds are
                // inclusive and end bounds exclusive. The text format drops fractional seconds.
                if (!DateUtil.IsEmpty(inTimeBegin))
                {
                    sbWhere.AppendFormat(" and InDateTime>=CAST('{0}' AS datetime)", inTimeBegin.ToString("yyyy-MM-dd HH:mm:ss"));
                }
                if (!DateUtil.IsEmpty(inTimeEnd))
                {
                    sbWhere.AppendFormat(" and InDateTime<CAST('{0}' AS datetime)", inTimeEnd.ToString("yyyy-MM-dd HH:mm:ss"));
                }
                if (!DateUtil.IsEmpty(outTimeBegin))
                {
                    sbWhere.AppendFormat(" and OutDateTime>=CAST('{0}' AS datetime)", outTimeBegin.ToString("yyyy-MM-dd HH:mm:ss"));
                }
                if (!DateUtil.IsEmpty(outTimeEnd))
                {
                    sbWhere.AppendFormat(" and OutDateTime<CAST('{0}' AS datetime)", outTimeEnd.ToString("yyyy-MM-dd HH:mm:ss"));
                }
                if (!string.IsNullOrEmpty(licensePlate))
                {
                    // The same plate matches either the entry or the exit plate. Quotes are
                    // doubled inside the literal.
                    sbWhere.AppendFormat(" and (InLicensePlate='{0}' or OutLicensePlate='{0}')", licensePlate.Replace("'", "''"));
                }
                // Time and plate filters refer to the in/out detail view, so they are wrapped in a
                // CardInID subquery. The "1=1" lets the first appended " and" follow it.
                if (sbWhere.Length > 0)
                {
                    sbWhere = new StringBuilder(string.Format(@" and CardInID in (select CardInOutID from vw_Park_InOutDataDetail where 1=1 {0})", sbWhere.ToString()));
                }
                // BillSN is appended after the wrapping, so it filters the charge table itself
                // rather than the view.
                if (!string.IsNullOrEmpty(billSN))
                {
                    sbWhere.AppendFormat(" and BillSN='{0}'", billSN.Replace("'", "''"));
                }
                // Keeps only pairs seen more than once. For example, with only billSN "B1" the
                // inner query reads "where 1=1 and BillSN='B1' group by CardInID,BillSN having
                // count(*)>1". With no filters it returns every repeated pair.
                sbWhere = new StringBuilder(string.Format(@" where (cast(CardInID as varchar) + '-' + BillSN) in (select cast(CardInID as varchar) + '-' + BillSN from Park_InOutChargeCenter where 1=1 {0} group by CardInID,BillSN having count(*)>1)", sbWhere.ToString()));
            }
            // Sorting by CardInID, then BillSN, then ChargeDateTime puts each duplicate group
            // together, newest charge first.
            return dal.GetList(pageSize, pageIndex, sbWhere.ToString(), @"CardInID desc,BillSN desc,ChargeDateTime desc", ref recordCount);
        }

	}
}
