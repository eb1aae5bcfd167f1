// Written for the build: monthly-card payments (Park_MonthlyCharge, its UploadStatus marking what was reported).
using System;
using System.Collections.Generic;
using System.Data;
using TordeNia.Common.Data;

namespace ALROREN.Park.MCardCharge
{
    /// <summary>
    /// Reads monthly-card payments from Park_MonthlyCharge in two ways and marks them reported.
    /// GetMonthlyPaymentList applies a date window and an optional status filter, ordered by
    /// payment time, while GetUnuploadMonthlyChargeList takes unreported rows that have a plate,
    /// ordered by id; both feed ToModels. UpdateMonthlyChargeUploadStatus sets the status to 1,
    /// which takes a row out of the second list and out of the first whenever it filters on 0.
    /// </summary>
    public class MonthlyPaymentService : ParkServiceBase, IMonthlyPaymentService
    {
        public MonthlyPaymentService(DbContext db) : base(db) { }

        public List<MonthlyPaymentModel> GetMonthlyPaymentList(MonthlyPaymentConditionModel condition)
        {
            string sql = @"SELECT TOP (@p0) MonthlyChargeID, CardNo, LicensePlateNo, ChargeType, ParkCardTypeID, Berth, PayMonth, PayDay, GiftMonth,
                                  PayDateTime, PreExpiry, CurExpiry, Receivable, Preferential, Paicl, OperName, ChargeWorkStationNo, PayType
                             FROM Park_MonthlyCharge
                            WHERE PayDateTime >= @p1";
            // @p0 is the cap, where a null TopCount gives int.MaxValue, and @p1 is the earliest
            // PayDateTime. The optional UploadStatus is the only extra value, so it is always @p2,
            // and a filter of 0 also matches NULL.
            var values = new List<object> { condition.TopCount ?? int.MaxValue, SinceDays(condition.LastDays) };
            if (condition.UploadStatus.HasValue)
            {
                sql += " AND ISNULL(UploadStatus, 0) = @p2";
                values.Add(condition.UploadStatus.Value);
            }
            sql += " ORDER BY PayDateTime";
            return ToModels(Query(sql, values.ToArray()));
        }

        /// <summary>
        /// The payments not yet uploaded that carry a plate, oldest first, at most count of them.
        /// </summary>
        public List<MonthlyPaymentModel> GetUnuploadMonthlyChargeList(int count)
        {
            // There is no date window here: the count cap, a non-empty plate and status 0 or NULL
            // are the only limits. ISNULL folds a NULL plate into the empty-string test, so rows
            // with either are skipped.
            return ToModels(Query(@"SELECT TOP (@p0) MonthlyChargeID, CardNo, LicensePlateNo, ChargeType, ParkCardTypeID, Berth, PayMonth, PayDay, GiftMonth,
                                           PayDateTime, PreExpiry, CurExpiry, Receivable, Preferential, Paicl, OperName, ChargeWorkStationNo, PayType
                                      FROM Park_MonthlyCharge
                                     WHERE ISNULL(LicensePlateNo, '') <> '' AND ISNULL(UploadStatus, 0) = 0
                                     ORDER BY MonthlyChargeID", count));
        }

        /// <summary>
        /// Both queries must select the same columns under the same names, because this mapping
        /// reads them by name. For example, PayDateTime becomes PayDate and Paicl becomes
        /// RealAmount.
        /// </summary>
        private static List<MonthlyPaymentModel> ToModels(DataTable table)
        {
            var list = new List<MonthlyPaymentModel>();
            foreach (DataRow row in table.Rows)
            {
                list.Add(new MonthlyPaymentModel
                {
                    SeqNo = Get<long>(row, "MonthlyChargeID"),
                    CardNo = Get<string>(row, "CardNo"),
                    LicensePlate = Get<string>(row, "LicensePlateNo"),
                    ChargeTypeID = Get<int>(row, "ChargeType"),
                    MonthTypeId = Get<string>(row, "ParkCardTypeID"),
                    Berth = Get<int>(row, "Berth"),
                    PayMonth = Get<int>(row, "PayMonth"),
                    PayDay = Get<int>(row, "PayDay"),
                    GiftMonth = Get<int>(row, "GiftMonth"),
                    PayDate = Get<DateTime>(row, "PayDateTime"),
                    PreExpiry = Get<DateTime>(row, "PreExpiry"),
                    CurExpiry = Get<DateTime>(row, "CurExpiry"),
                    ReceivableAmount = Get<decimal>(row, "Receivable"),
                    Discount = Get<decimal>(row, "Preferential"),
                    RealAmount = Get<decimal>(row, "Paicl"),
                    OperName = Get<string>(row, "OperName"),
                    WorkStationNo = Get<string>(row, "ChargeWorkStationNo"),
                    PayType = Get<int>(row, "PayType"),
                });
            }
            return list;
        }

        public int UpdateMonthlyChargeUploadStatus(int seqNo)
        {
            // Always writes 1, whatever state the row was in.
            return Execute("UPDATE Park_MonthlyCharge SET UploadStatus = 1 WHERE MonthlyChargeID = @p0", seqNo);
        }
    }
}
