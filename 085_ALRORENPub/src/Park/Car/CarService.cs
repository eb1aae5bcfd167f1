// Written for the build: the car records service over the park tables (cars in the park: Park_InData with its
// entry detail Park_InDataDetail; cars gone: Park_InOutData with its segments Park_InOutDataDetail2; areas: Park_AreaParams;
// berths of the guidance system: PLS_ParkLotStatus; monthly cards paid online: Park_MonthlyCardOnlinePay).
using System;
using System.Collections.Generic;
using System.Data;
using TordeNia.Common.Data;

namespace ALROREN.Park.Car
{
    /// <summary>
    /// Reads and marks the park's car movement, charge, berth and monthly-card records for upload.
    /// Each list method builds one SELECT with a row cap and a date lower bound, adds optional
    /// status filters whose parameter numbers follow the values list, runs it through Query and
    /// maps rows with Get. The matching Update method writes a status back by the key the list
    /// returned. Capacity comes from Park_AreaParams, berth occupancy from PLS_ParkLotStatus, and
    /// online monthly-card payments can be added as well as read.
    /// </summary>
    public class CarService : ParkServiceBase, ICarService
    {
        public CarService(DbContext db) : base(db) { }

        public List<CarInModel> GetCurrCarInListByCondition(CarInConditionModel condition)
        {
            // The inner join yields one row per Park_InDataDetail entry, so a card-in with several
            // detail rows appears several times. Controller name and plate prefer the detail's own
            // values and fall back to Park_Controller and Park_InData.
            string sql = @"SELECT TOP (@p0) p.CardInID, d.InDateTime, d.InControllerNo, ISNULL(d.InControllerName, c.ControllerName) AS InControllerName,
                                  ISNULL(d.InLicensePlate, p.LicensePlate) AS LicensePlate, p.PlateColor, d.Photo_In
                             FROM Park_InData p
                             JOIN Park_InDataDetail d ON d.CardInID = p.CardInID
                        LEFT JOIN Park_Controller c ON c.ControllerNo = d.InControllerNo
                            WHERE d.InDateTime >= @p1";
            // @p0 is the row cap, where a null TopCount gives int.MaxValue, and @p1 is the
            // earliest InDateTime, from SinceDays.
            var values = new List<object> { condition.TopCount ?? int.MaxValue, SinceDays(condition.LastDaysIn) };
            if (condition.Uploaded.HasValue)
            {
                // Optional filters take the next parameter number from values.Count, which keeps
                // the numbering in step with the list. With Uploaded and MaxPicUploadStatus both
                // set they become @p2 and @p3; with only MaxPicUploadStatus set it becomes @p2.
                // ISNULL makes a filter of 0 also match NULL flags.
                sql += " AND ISNULL(p.HasSend, 0) = @p" + values.Count;
                values.Add(condition.Uploaded.Value);
            }
            if (condition.MaxPicUploadStatus.HasValue)
            {
                sql += " AND ISNULL(d.Uploaded, 0) = @p" + values.Count;
                values.Add(condition.MaxPicUploadStatus.Value);
            }
            // Keeps only entries that have a Park_BookingOrder row for this CardInID; this adds no
            // parameter.
            if (condition.OnlyIncludeBooking)
            {
                sql += " AND EXISTS (SELECT 1 FROM Park_BookingOrder b WHERE b.CardInId = p.CardInID)";
            }
            sql += " ORDER BY d.InDateTime";
            var list = new List<CarInModel>();
            foreach (DataRow row in Query(sql, values.ToArray()).Rows)
            {
                // SeqNo carries CardInID, which UpdateCarInUploaded takes back.
                // UpdateCarInMaxPicUploadStatus also needs InDate to pick the detail row.
                list.Add(new CarInModel
                {
                    SeqNo = Get<long>(row, "CardInID"),
                    InDate = Get<DateTime>(row, "InDateTime"),
                    InControllerNo = Get<string>(row, "InControllerNo"),
                    InControllerName = Get<string>(row, "InControllerName"),
                    LicensePlate = Get<string>(row, "LicensePlate"),
                    PlateColor = Get<string>(row, "PlateColor"),
                    InPhoto = Get<string>(row, "Photo_In"),
                });
            }
            return list;
        }

        public List<CarInModel> GetCarInOut(DateTime startDate, bool onlyIncludeBooking)
        {
            // entries of cars still in the park and of cars gone, then the exits; a record is keyed by its card-in or card-in-out id
            string booked = onlyIncludeBooking ? " AND EXISTS (SELECT 1 FROM Park_BookingOrder b WHERE b.Credential = {0})" : "";
            // booked is either empty or a template whose {0} string.Format fills with each
            // branch's plate expression. The booking test therefore compares Credential with the
            // plate that branch reports, and the exit branch uses the exit plate, falling back to
            // the entry plate. All branches share @p0, so Query gets one value. Column names come
            // from the first SELECT, which is why ORDER BY At sorts the combined rows.
            string sql = @"SELECT 1 AS InOutFlag, d.CardInID AS SeqNo, d.InDateTime AS At, d.InLicensePlate AS LicensePlate, d.Photo_In AS Photo
                             FROM Park_InDataDetail d WHERE d.InDateTime >= @p0" + string.Format(booked, "d.InLicensePlate") + @"
                        UNION ALL
                           SELECT 1, d.CardInOutID, d.InDateTime, d.InLicensePlate, d.Photo_In
                             FROM Park_InOutDataDetail2 d WHERE d.InDateTime >= @p0" + string.Format(booked, "d.InLicensePlate") + @"
                        UNION ALL
                           SELECT 2, d.CardInOutID, d.OutDateTime, ISNULL(d.OutLicensePlate, d.InLicensePlate), d.Photo_Out
                             FROM Park_InOutDataDetail2 d WHERE d.OutDateTime >= @p0" + string.Format(booked, "ISNULL(d.OutLicensePlate, d.InLicensePlate)") + @"
                         ORDER BY At";
            var list = new List<CarInModel>();
            foreach (DataRow row in Query(sql, startDate).Rows)
            {
                // A flag of 1 marks an entry row and 2 an exit row. The shared At and Photo
                // columns go into the in or the out fields to match, and the other pair stays
                // unset.
                int inOutFlag = Get<int>(row, "InOutFlag");
                var car = new CarInModel { InOutFlag = inOutFlag, SeqNo = Get<long>(row, "SeqNo"), LicensePlate = Get<string>(row, "LicensePlate") };
                if (inOutFlag == 1)
                {
                    car.InDate = Get<DateTime>(row, "At");
                    car.InPhoto = Get<string>(row, "Photo");
                }
                else
                {
                    car.OutDate = Get<DateTime>(row, "At");
                    car.OutPhoto = Get<string>(row, "Photo");
                }
                list.Add(car);
            }
            return list;
        }

        public int UpdateCarInUploaded(long seqNo, int uploaded)
        {
            return Execute("UPDATE Park_InData SET HasSend = @p0 WHERE CardInID = @p1", uploaded, seqNo);
        }

        public int UpdateCarInMaxPicUploadStatus(long seqNo, DateTime inDate, int status)
        {
            // A card-in may have several detail rows, so InDateTime narrows the update to the one
            // whose picture was reported.
            return Execute("UPDATE Park_InDataDetail SET Uploaded = @p0 WHERE CardInID = @p1 AND InDateTime = @p2", status, seqNo, inDate);
        }

        public List<CarOutModel> GetCarOutList(CarOutConditionModel condition)
        {
            // The left join picks the segment whose exit time equals the record's LeaveDateTime.
            // When none matches, the controller numbers, names and exit photo come back null, but
            // the record is still returned.
            string sql = @"SELECT TOP (@p0) o.CardInOutID, o.InDateTime, o.LeaveDateTime, o.LicensePlate, o.PlateColor,
                                  d.InControllerNo, ci.ControllerName AS InControllerName, d.OutControllerNo, co.ControllerName AS OutControllerName, d.Photo_Out
                             FROM Park_InOutData o
                        LEFT JOIN Park_InOutDataDetail2 d ON d.CardInOutID = o.CardInOutID AND d.OutDateTime = o.LeaveDateTime
                        LEFT JOIN Park_Controller ci ON ci.ControllerNo = d.InControllerNo
                        LEFT JOIN Park_Controller co ON co.ControllerNo = d.OutControllerNo
                            WHERE o.LeaveDateTime >= @p1";
            // Numbering follows the entry query: optional filters take @p2 and up from
            // values.Count. Uploaded tests the record's HasSend, while MaxPicUploadStatus tests
            // the matched segment's Uploaded.
            var values = new List<object> { condition.TopCount ?? int.MaxValue, SinceDays(condition.LastDaysOut) };
            if (condition.Uploaded.HasValue)
            {
                sql += " AND ISNULL(o.HasSend, 0) = @p" + values.Count;
                values.Add(condition.Uploaded.Value);
            }
            if (condition.MaxPicUploadStatus.HasValue)
            {
                sql += " AND ISNULL(d.Uploaded, 0) = @p" + values.Count;
                values.Add(condition.MaxPicUploadStatus.Value);
            }
            sql += " ORDER BY o.LeaveDateTime";
            var list = new List<CarOutModel>();
            foreach (DataRow row in Query(sql, values.ToArray()).Rows)
            {
                list.Add(new CarOutModel
                {
                    CardInOutID = Get<long?>(row, "CardInOutID"),
                    InDate = Get<DateTime>(row, "InDateTime"),
                    OutDate = Get<DateTime>(row, "LeaveDateTime"),
                    LicensePlate = Get<string>(row, "LicensePlate"),
                    PlateColor = Get<string>(row, "PlateColor"),
                    InControllerNo = Get<string>(row, "InControllerNo"),
                    InControllerName = Get<string>(row, "InControllerName"),
                    OutControllerNo = Get<string>(row, "OutControllerNo"),
                    OutControllerName = Get<string>(row, "OutControllerName"),
                    OutPhoto = Get<string>(row, "Photo_Out"),
                });
            }
            return list;
        }

        public int UpdateCarOutDataUploadStatus(long cardInOutId, int status)
        {
            return Execute("UPDATE Park_InOutData SET HasSend = @p0 WHERE CardInOutID = @p1", status, cardInOutId);
        }

        public int UpdateCarOutMaxPicUploadStatus(long cardInOutId, DateTime outDate, int status)
        {
            // Matched by CardInOutID plus OutDateTime, the same pair the read used to pick the
            // segment, so only that segment's picture status changes.
            return Execute("UPDATE Park_InOutDataDetail2 SET Uploaded = @p0 WHERE CardInOutID = @p1 AND OutDateTime = @p2", status, cardInOutId, outDate);
        }

        public List<CarOutDetailModel> GetCarOutChargeList(CarOutDetailConditionModel condition)
        {
            // Reads charge segments rather than whole records, one Park_InOutDataDetail2 row per
            // charge, filtered and ordered by ChargeDateTime. Its upload flag is SendFlag, which
            // is kept apart from the Uploaded picture flag.
            string sql = @"SELECT TOP (@p0) d.AutoID, d.CardInOutID, d.InDateTime, d.StDateTime, d.EndDateTime, d.ChargeDateTime, d.BillSN,
                                  ISNULL(d.OutLicensePlate, d.InLicensePlate) AS LicensePlate, d.Aeceivable, d.Discount, d.Amount, d.ParkTime, d.PayType
                             FROM Park_InOutDataDetail2 d
                            WHERE d.ChargeDateTime >= @p1";
            // Only one optional filter follows, so Uploaded always lands at @p2.
            var values = new List<object> { condition.TopCount ?? int.MaxValue, SinceDays(condition.LastDays) };
            if (condition.Uploaded.HasValue)
            {
                sql += " AND ISNULL(d.SendFlag, 0) = @p" + values.Count;
                values.Add(condition.Uploaded.Value);
            }
            sql += " ORDER BY d.ChargeDateTime";
            var list = new List<CarOutDetailModel>();
            foreach (DataRow row in Query(sql, values.ToArray()).Rows)
            {
                list.Add(new CarOutDetailModel
                {
                    AutoID = Get<long>(row, "AutoID"),
                    InSeqNo = Get<long>(row, "CardInOutID"),
                    InDate = Get<DateTime>(row, "InDateTime"),
                    ChargeStartDate = Get<DateTime>(row, "StDateTime"),
                    ChargeEndDate = Get<DateTime>(row, "EndDateTime"),
                    ChargeDateTime = Get<DateTime?>(row, "ChargeDateTime"),
                    BillNo = Get<string>(row, "BillSN"),
                    LicensePlate = Get<string>(row, "LicensePlate"),
                    Aeceivable = Get<decimal?>(row, "Aeceivable"),
                    Discount = Get<decimal?>(row, "Discount"),
                    Amount = Get<decimal?>(row, "Amount"),
                    ParkTime = Get<int?>(row, "ParkTime"),
                    PayType = Get<int?>(row, "PayType"),
                });
            }
            return list;
        }

        public int UpdateCarOutDetailUploadStatus(long autoId, int status)
        {
            return Execute("UPDATE Park_InOutDataDetail2 SET SendFlag = @p0 WHERE AutoID = @p1", status, autoId);
        }

        public List<ParkLotSurplusInfo> GetParkLotSurplusInfos()
        {
            var list = new List<ParkLotSurplusInfo>();
            // One entry per area, in AreaID order; UseLotNow is filled from the Available column.
            foreach (DataRow row in Query("SELECT AreaID, AreaNo, Total, Available FROM Park_AreaParams ORDER BY AreaID").Rows)
            {
                list.Add(new ParkLotSurplusInfo
                {
                    AreaId = Get<int>(row, "AreaID"),
                    AreaNo = Get<string>(row, "AreaNo"),
                    Total = Get<int>(row, "Total"),
                    UseLotNow = Get<int>(row, "Available"),
                });
            }
            return list;
        }

        public ParkLotSurplusInfo GetParkLotSurplusInfo(int areaId)
        {
            // An aggregate without GROUP BY always returns exactly one row, so Rows[0] exists even
            // when no area matches, and ISNULL turns the empty SUM into 0. An areaId of -1 makes
            // the first test true for every row, so all areas are summed: areas with Total 100 and
            // 50 give 150.
            DataRow row = Query(@"SELECT ISNULL(SUM(Total), 0) AS Total, ISNULL(SUM(Available), 0) AS Available FROM Park_AreaParams
                                   WHERE @p0 = -1 OR AreaID = @p0", areaId).Rows[0];
            return new ParkLotSurplusInfo { AreaId = areaId, Total = Get<int>(row, "Total"), UseLotNow = Get<int>(row, "Available") };
        }

        public List<ParkLotStatusInfo> GetUploadParkLotStatusInfos(int status)
        {
            var list = new List<ParkLotStatusInfo>();
            // Returns berths in the given Status whose SendStatus is 0 or NULL, oldest InDate
            // first. Setting a nonzero SendStatus through UpdateParkLotSendStatus drops a berth
            // from later reads.
            foreach (DataRow row in Query(@"SELECT ParkLotNo, ParkLotName, LicensePlateNo, InDate FROM PLS_ParkLotStatus
                                             WHERE Status = @p0 AND ISNULL(SendStatus, 0) = 0 ORDER BY InDate", status).Rows)
            {
                list.Add(new ParkLotStatusInfo
                {
                    ParkLotNo = Get<string>(row, "ParkLotNo"),
                    ParkLotName = Get<string>(row, "ParkLotName"),
                    LicensePlate = Get<string>(row, "LicensePlateNo"),
                    InDate = Get<DateTime>(row, "InDate"),
                });
            }
            return list;
        }

        public List<ALROREN.Center.WSModel.MonthlyCardOnlinePayModel> GetMonthlyCardOnlinePays()
        {
            var list = new List<ALROREN.Center.WSModel.MonthlyCardOnlinePayModel>();
            // Only rows with UploadStatus 0 or NULL, in AutoId order. AddMonthlyCardOnlinePay
            // inserts with 0, so a new row appears here until
            // UpdateMonthlyCardOnlinePayUploadStatus sets another value.
            foreach (DataRow row in Query(@"SELECT AutoId, AreaID, Name, TariffID, TariffName, Mobile, Status, LicensePlate, CDateTime
                                              FROM Park_MonthlyCardOnlinePay WHERE ISNULL(UploadStatus, 0) = 0 ORDER BY AutoId").Rows)
            {
                list.Add(new ALROREN.Center.WSModel.MonthlyCardOnlinePayModel
                {
                    AutoId = Get<int>(row, "AutoId"),
                    AreaId = Get<int>(row, "AreaID"),
                    Name = Get<string>(row, "Name"),
                    TariffID = Get<int>(row, "TariffID"),
                    TariffName = Get<string>(row, "TariffName"),
                    Mobile = Get<string>(row, "Mobile"),
                    Status = Get<int>(row, "Status"),
                    LicensePlate = Get<string>(row, "LicensePlate"),
                    CDateTime = Get<DateTime>(row, "CDateTime"),
                });
            }
            return list;
        }

        public int UpdateMonthlyCardOnlinePayUploadStatus(int autoId, int uploadStatus)
        {
            return Execute("UPDATE Park_MonthlyCardOnlinePay SET UploadStatus = @p0 WHERE AutoId = @p1", uploadStatus, autoId);
        }

        public int AddMonthlyCardOnlinePay(ALROREN.Center.WSModel.MonthlyCardOnlinePayModel model)
        {
            // UploadStatus is the literal 0 rather than a parameter, so the seven values map to
            // @p0 through @p6 in the order given.
            return Execute(@"INSERT INTO Park_MonthlyCardOnlinePay (Name, TariffID, TariffName, Mobile, Status, LicensePlate, CDateTime, UploadStatus)
                             VALUES (@p0, @p1, @p2, @p3, @p4, @p5, @p6, 0)",
                model.Name, model.TariffID, model.TariffName, model.Mobile, model.Status, model.LicensePlate, model.CDateTime);
        }

        public int UpdateParkLotSendStatus(string parkLotNo, int sendStatus)
        {
            return Execute("UPDATE PLS_ParkLotStatus SET SendStatus = @p0 WHERE ParkLotNo = @p1", sendStatus, parkLotNo);
        }

        public string GetCarRecordFlag(string licensePlate)
        {
            // TOP 1 without ORDER BY reads one of possibly several matching cars. When no
            // Park_CarInfo row has that plate, null is returned.
            DataTable t = Query("SELECT TOP 1 RecordFlag FROM Park_CarInfo WHERE LicensePlateNo = @p0", licensePlate);
            return t.Rows.Count == 0 ? null : Get<string>(t.Rows[0], "RecordFlag");
        }
    }
}
