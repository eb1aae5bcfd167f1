// Written for the build: centre payments inside the park (Park_InChargeCenter) and outside it (Park_InOutChargeCenter),
// marked through their UpLoaded column as tordenia.os.Park's charge-centre DAO marks them; the plate comes from the entry.
using System;
using System.Collections.Generic;
using System.Data;
using TordeNia.Common.Data;

namespace ALROREN.Park.Deal
{
    /// <summary>
    /// Reads centre-payment rows from two tables of the same layout and marks each row's upload
    /// state. Both public list methods pass a table name and their condition to GetList, which
    /// builds the query, runs it and fills a model of the requested type. The two Update methods
    /// set UpLoaded by AutoID in the matching table.
    /// </summary>
    public class DealService : ParkServiceBase, IDealService
    {
        public DealService(DbContext db) : base(db) { }

        private List<T> GetList<T>(string table, ChargeCenterConditionModel condition) where T : ChargeCenterModel, new()
        {
            // table is pasted into the SQL text, so it must be a table name; both callers pass a
            // constant. The left join brings the plate from Park_InData, and LicensePlate is null
            // when no row there has that CardInId.
            string sql = @"SELECT TOP (@p0) a.AutoID, a.CardInId, b.LicensePlate, a.BillSN, a.ChargeInDateTime, a.ChargeOutDateTime, a.PayDateTime,
                                  a.ParkTime, a.PayType, a.Aeceivable, a.Discount, a.Amount
                             FROM " + table + @" a
                        LEFT JOIN Park_InData b ON b.CardInID = a.CardInId
                            WHERE a.ChargeDateTime >= @p1";
            // Rows are filtered and sorted by ChargeDateTime, which is not among the selected
            // columns. A null TopCount gives int.MaxValue.
            var values = new List<object> { condition.TopCount ?? int.MaxValue, SinceDays(condition.LastDays) };
            if (condition.Uploaded.HasValue)
            {
                // This is the only optional filter, so it is always @p2; a filter of 0 also
                // matches a NULL UpLoaded.
                sql += " AND ISNULL(a.UpLoaded, 0) = @p2";
                values.Add(condition.Uploaded.Value);
            }
            sql += " ORDER BY a.ChargeDateTime";
            var list = new List<T>();
            foreach (DataRow row in Query(sql, values.ToArray()).Rows)
            {
                // The new() constraint lets one loop build either derived model, since neither
                // adds anything to ChargeCenterModel.
                list.Add(new T
                {
                    AutoId = Get<long>(row, "AutoID"),
                    CardInId = Get<long>(row, "CardInId"),
                    LicensePlate = Get<string>(row, "LicensePlate"),
                    BillSN = Get<string>(row, "BillSN"),
                    ChargeInDateTime = Get<DateTime?>(row, "ChargeInDateTime"),
                    ChargeOutDateTime = Get<DateTime?>(row, "ChargeOutDateTime"),
                    PayDateTime = Get<DateTime?>(row, "PayDateTime"),
                    ParkTime = Get<int?>(row, "ParkTime"),
                    PayType = Get<int?>(row, "PayType"),
                    Aeceivable = Get<decimal?>(row, "Aeceivable"),
                    Discount = Get<decimal?>(row, "Discount"),
                    Amount = Get<decimal?>(row, "Amount"),
                });
            }
            return list;
        }

        public List<InChargeCenterModel> GetInChargeCenterModelList(InChargeCenterConditionModel condition)
        {
            return GetList<InChargeCenterModel>("Park_InChargeCenter", condition);
        }

        public int UpdateInChargeCenterUploaded(long autoId, int uploaded)
        {
            return Execute("UPDATE Park_InChargeCenter SET UpLoaded = @p0 WHERE AutoID = @p1", uploaded, autoId);
        }

        public List<InOutChargeCenterModel> GetInOutChargeCenterModelList(InOutChargeCenterConditionModel condition)
        {
            return GetList<InOutChargeCenterModel>("Park_InOutChargeCenter", condition);
        }

        public int UpdateInOutChargeCenterUploaded(long autoId, int uploaded)
        {
            return Execute("UPDATE Park_InOutChargeCenter SET UpLoaded = @p0 WHERE AutoID = @p1", uploaded, autoId);
        }
    }
}
