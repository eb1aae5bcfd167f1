/*
 * Sends parking data to the Bravotra platform in batches and stores single Bravotra requests as
 * database rows. Each Upload method turns a typed list into one JSON array with Newtonsoft.Json.
 * It passes that array, the caller's name and an address read from BravotraConfig to
 * BravotraUtil.UploadData, and returns that result. Each Set method writes one request object as a
 * new row in its own Park_Bravotra table through DBAccessor. DBAccessor's parameter list is shared
 * state that is sized by CreateParameters, filled by index, used by ExecuteNonQuery and then
 * emptied by ClearParameters, in that order. Set methods answer code 0 when a row was written and
 * -1 when none was.
 */
using System;
using System.Collections.Generic;
using tordenia.os.Util;
using Newtonsoft.Json;

namespace tordenia.os.Custom.Bravotra
{
    /// <summary>
    /// 业务类
    /// </summary>
    public class BravotraBusiness : DaoBase, BravotraService
    {
        /// <summary>
        /// Serialises the whole list into one JSON array and sends it in a single request, so the
        /// platform gets one batch per call. The outcome is whatever BravotraUtil.UploadData
        /// reports for that endpoint.
        /// </summary>
        public BravotraResult UploadParkInfo(string name,List<BravotraParkInfoReq> req)
        {
            // Each upload method reads its endpoint from BravotraConfig on every call, so a
            // changed address takes effect on the next upload.
            var url = BravotraConfig.UploadParkAddr;
            // JsonConvert writes the list as one JSON array, so two items become [{...},{...}]; an
            // empty list gives [] and a null list gives the text null, and neither case is stopped
            // before the request.
            var json = JsonConvert.SerializeObject(req);
            // Whatever UploadData reports, success or failure, is handed back untouched; no upload
            // method here checks the code or retries.
            var res = BravotraUtil.UploadData(name,url, json);
            return res;
        }

        /// <summary>
        /// Same three steps as UploadParkInfo; only the address and the element type differ, so a
        /// new kind of upload needs its own BravotraConfig address and request class.
        /// </summary>
        public BravotraResult UploadLaneInfo(string name, List<BravotraLaneInfoReq> req)
        {
            var url = BravotraConfig.UploadLaneAddr;
            var json = JsonConvert.SerializeObject(req);
            var res = BravotraUtil.UploadData(name,url, json);
            return res;
        }

        /// <summary>
        /// Device records go out as one JSON array per call, like the other lists; a device that
        /// appears twice in the list is sent twice.
        /// </summary>
        public BravotraResult UploadDeviceInfo(string name, List<BravotraDeviceInfoReq> req)
        {
            var url = BravotraConfig.UploadDeviceAddr;
            var json = JsonConvert.SerializeObject(req);
            var res = BravotraUtil.UploadData(name,url, json);
            return res;
        }

        /// <summary>
        /// Device status uses its own address, separate from UploadDeviceInfo's, so device data and
        /// status reports are sent by independent calls.
        /// </summary>
        public BravotraResult UploadDeviceStatus(string name, List<BravotraDeviceStatusReq> req)
        {
            var url = BravotraConfig.UploadDeviceStatusAddr;
            var json = JsonConvert.SerializeObject(req);
            var res = BravotraUtil.UploadData(name, url, json);
            return res;
        }

        /// <summary>
        /// Car-lot records and car-lot counts (below) go to two different addresses even though
        /// both describe car lots.
        /// </summary>
        public BravotraResult UploadCarLotList(string name, List<BravotraCarLotReq> req)
        {
            var url = BravotraConfig.UploadCarLotAddr;
            var json = JsonConvert.SerializeObject(req);
            var res = BravotraUtil.UploadData(name,url, json);
            return res;
        }

        public BravotraResult UploadCarLotCount(string name, List<BravotraCarLotCountReq> req)
        {
            var url = BravotraConfig.UploadCarLotCountAddr;
            var json = JsonConvert.SerializeObject(req);
            var res = BravotraUtil.UploadData(name, url, json);
            return res;
        }
        public BravotraResult UploadCarOwers(string name, List<BravotraCarOwerReq> req)
        {
            var url = BravotraConfig.UploadCarOwerAddr;
            var json = JsonConvert.SerializeObject(req);
            var res = BravotraUtil.UploadData(name, url, json);
            return res;
        }
        public BravotraResult UploadCertificatesReg(string name,List<BravotraCertificateRegReq> req)
        {
            var url = BravotraConfig.UploadCertificateRegAddr;
            var json = JsonConvert.SerializeObject(req);
            var res = BravotraUtil.UploadData(name, url, json);
            return res;
        }
        public BravotraResult UploadLockCarList(string name,List<BravotraLockCarReq> req)
        {
            var url = BravotraConfig.UploadCarLockAddr; 
            var json = JsonConvert.SerializeObject(req);
            var res = BravotraUtil.UploadData(name,url, json);
            return res;
        }

        /// <summary>
        /// Like every upload here, it sends the list as given and in list order; any splitting into
        /// smaller batches is left to the caller.
        /// </summary>
        public BravotraResult UploadShiftChangeList(string name, List<BravotraShiftChangeReq> req)
        {
            var url = BravotraConfig.UploadShiftChangeAddr;
            var json = JsonConvert.SerializeObject(req);
            var res = BravotraUtil.UploadData(name, url, json);
            return res;
        }

        public BravotraResult UploadCarInList(string name,List<BravotraCarInReq> req)
        {
            var url = BravotraConfig.UploadCarInAddr;
            var json = JsonConvert.SerializeObject(req);
            var res = BravotraUtil.UploadData(name,url, json);
            return res;
        }

        /// <summary>
        /// Car-in and car-out lists are uploaded by separate calls to separate addresses, so
        /// sending both needs two calls.
        /// </summary>
        public BravotraResult UploadCarOutList(string name,List<BravotraCarOutReq> req)
        {
            var url = BravotraConfig.UploadCarOutAddr;
            var json = JsonConvert.SerializeObject(req);
            var res = BravotraUtil.UploadData(name,url, json);
            return res;
        }

        public BravotraResult UploadChargeList(string name,List<BravotraChargeReq> req)
        {
            var url = BravotraConfig.UploadChargeAddr;
            var json = JsonConvert.SerializeObject(req);
            var res = BravotraUtil.UploadData(name,url, json);
            return res;
        }

        /// <summary>
        /// Certificate publication and certificate registration (UploadCertificatesReg above) are
        /// separate batches sent to separate addresses.
        /// </summary>
        public BravotraResult UploadCertificatesPub(string name,List<BravotraCertificatePubReq> req)
        {
            var url = BravotraConfig.UploadCertificatePubAddr;
            var json = JsonConvert.SerializeObject(req);
            var res = BravotraUtil.UploadData(name,url, json);
            return res;
        }

        // UploadGateOpenStatistics and UploadGroundSenseList were missing: written as their siblings, each batch to its own address
        public BravotraResult UploadGateOpenStatistics(string name, List<BravotraGateOpenReq> req)
        {
            var url = BravotraConfig.UploadGateOpenAddr;
            var json = JsonConvert.SerializeObject(req);
            var res = BravotraUtil.UploadData(name, url, json);
            return res;
        }

        public BravotraResult UploadGroundSenseList(string name, List<BravotraGroundSenseReq> req)
        {
            // Ground-sense records likewise go out as one JSON array per call to
            // UploadGroundSenseAddr.
            var url = BravotraConfig.UploadGroundSenseAddr;
            var json = JsonConvert.SerializeObject(req);
            var res = BravotraUtil.UploadData(name, url, json);
            return res;
        }

        /// <summary>
        /// Factory relations are uploaded the same way; an empty list still produces a request
        /// whose body is [].
        /// </summary>
        public BravotraResult UploadFactoryRela(string name,List<BravotraFactoryReq> req)
        {
            var url = BravotraConfig.UploadFactoryRelaAddr;
            var json = JsonConvert.SerializeObject(req);
            var res = BravotraUtil.UploadData(name,url, json);
            return res;
        }
        /// <summary>
        /// Card payments go to UploadPaymentAddr. When tracing a request from its config entry,
        /// note that address names don't always match method names, as here and for
        /// UploadLockCarList.
        /// </summary>
        public BravotraResult UploadCardPaymentList(string name,List<BravotraPaymentReq> req)
        {

            var url = BravotraConfig.UploadPaymentAddr;
            var json = JsonConvert.SerializeObject(req);
            var res = BravotraUtil.UploadData(name, url, json);
            return res;
        }        

        /// <summary>
        /// Records one card authorisation as a new row in Park_BravotraCardAud; nothing is sent to
        /// the platform, and no earlier row with the same AuthUuid is looked up or replaced.
        /// </summary>
        public BravotraResult SetCarAud(BravotraCardAudReq req)
        {
            // The count must match the AddParameters calls below, which are thirteen with indexes
            // 0 to 12; adding a column means raising this count and appending index 13.
            DBAccessor.CreateParameters(13);
            DBAccessor.AddParameters(0, "@AuthUuid", req.authUuid);
            DBAccessor.AddParameters(1, "@FactoryCode", req.factoryCode);
            DBAccessor.AddParameters(2, "@CardName", req.cardName);
            DBAccessor.AddParameters(3, "@CardCode", req.cardCode);
            DBAccessor.AddParameters(4, "@PlateNo", req.plateNo);
            DBAccessor.AddParameters(5, "@OwnerName", req.ownerName);
            DBAccessor.AddParameters(6, "@OwnerIdCardNo", req.ownerIdCardNo);
            DBAccessor.AddParameters(7, "@OwnerPhone", req.ownerPhone);
            DBAccessor.AddParameters(8, "@OwnerSex", req.ownerSex);
            DBAccessor.AddParameters(9, "@AuthState", req.authState);
            DBAccessor.AddParameters(10, "@AuthStartDate", req.authStartDate);
            DBAccessor.AddParameters(11, "@AuthEndDate", req.authEndDate);
            // CreateDate comes from the server's local clock at insert time, not from the request.
            DBAccessor.AddParameters(12, "@CreateDate", System.DateTime.Now);
            // The affected-row count becomes a bool: a one-row insert gives 1 > 0, which is true,
            // and zero rows gives false.
            bool res = DBAccessor.ExecuteNonQuery(
                        @"INSERT INTO [dbo].[Park_BravotraCardAud]
           ([AuthUuid]
           ,[FactoryCode]
           ,[CardName]
           ,[CardCode]
           ,[PlateNo]
           ,[OwnerName]
           ,[OwnerIdCardNo]
           ,[OwnerPhone]
           ,[OwnerSex]
           ,[AuthState]
           ,[AuthStartDate]
           ,[AuthEndDate]
           ,[CreateDate])
     VALUES
           (@AuthUuid
           ,@FactoryCode
           ,@CardName
           ,@CardCode
           ,@PlateNo
           ,@OwnerName
           ,@OwnerIdCardNo
           ,@OwnerPhone
           ,@OwnerSex
           ,@AuthState
           ,@AuthStartDate
           ,@AuthEndDate
           ,@CreateDate)") > 0;
            // Emptying the shared parameter list here keeps these values out of the next
            // DBAccessor command run on this object.
            DBAccessor.ClearParameters();

            // Failure uses code -1, not STATUS_FAILED (500); ToResResult still maps it to 1, since
            // there only code 0 means success.
            if (res == false)
                return new BravotraResult
                {
                    code = -1,
                    msg = "操作失败"
                };
            else
                return new BravotraResult
                {
                    code = 0,
                    msg = "操作成功"
                };
        }

        /// <summary>
        /// Inserts one visitor record into Park_BravotraVisitorAud in the same create, fill,
        /// execute, clear order as SetCarAud; this request's properties are PascalCase, unlike the
        /// camelCase card request.
        /// </summary>
        public BravotraResult SetVisitorAud(BravotraVisitorAudReq req)
        {
            // Ten parameters, with indexes 0 to 9, one for each column in the INSERT below.
            DBAccessor.CreateParameters(10);
            DBAccessor.AddParameters(0, "@VisitorUuid", req.VisitorUuid);
            DBAccessor.AddParameters(1, "@FactoryCode", req.FactoryCode);
            DBAccessor.AddParameters(2, "@PlateNo", req.PlateNo);
            DBAccessor.AddParameters(3, "@VisitorName", req.VisitorName);
            DBAccessor.AddParameters(4, "@VisitorPhone", req.VisitorPhone);
            DBAccessor.AddParameters(5, "@VisitRemark", req.VisitRemark);
            DBAccessor.AddParameters(6, "@VisitorState", req.VisitorState);
            DBAccessor.AddParameters(7, "@VisitStartDate", req.VisitStartDate);
            DBAccessor.AddParameters(8, "@VisitEndDate", req.VisitEndDate);
            DBAccessor.AddParameters(9, "@CreateDate", System.DateTime.Now);
            // The VALUES list names the same ten parameters, so a column added here needs a
            // matching AddParameters call above.
            bool res = DBAccessor.ExecuteNonQuery(
                        @"INSERT INTO [dbo].[Park_BravotraVisitorAud]
           ([VisitorUuid]
           ,[FactoryCode]
           ,[PlateNo]
           ,[VisitorName]
           ,[VisitorPhone]
           ,[VisitRemark]
           ,[VisitorState]
           ,[VisitStartDate]
           ,[VisitEndDate]
           ,[CreateDate])
     VALUES
           (@VisitorUuid
           ,@FactoryCode
           ,@PlateNo
           ,@VisitorName
           ,@VisitorPhone
           ,@VisitRemark
           ,@VisitorState
           ,@VisitStartDate
           ,@VisitEndDate
           ,@CreateDate)") > 0;
            // The parameters are cleared before the result is built, so the failure return below
            // also leaves no parameters behind.
            DBAccessor.ClearParameters();

            // The messages are fixed texts, 操作失败 (operation failed) and 操作成功 (operation
            // succeeded); the result carries no row count, id or database detail.
            if (res == false)
                return new BravotraResult
                {
                    code = -1,
                    msg = "操作失败"
                };
            else
                return new BravotraResult
                {
                    code = 0,
                    msg = "操作成功"
                };          
        }

        /// <summary>
        /// Despite the name, this method only adds one row to Park_BravotraBlackList. Nothing is
        /// updated or deleted, so every call, whatever BlackListState holds, grows the table by one
        /// row.
        /// </summary>
        public BravotraResult BravotraBlacklistManagement(BravotraBlackListReq req)
        {
            DBAccessor.CreateParameters(10);
            DBAccessor.AddParameters(0, "@FactoryCode", req.FactoryCode);
            DBAccessor.AddParameters(1, "@PlateNo", req.PlateNo);
            DBAccessor.AddParameters(2, "@BlackListName", req.BlackListName);
            DBAccessor.AddParameters(3, "@BlackListPhone", req.BlackListPhone);
            DBAccessor.AddParameters(4, "@BlackListRemark", req.BlackListRemark);
            DBAccessor.AddParameters(5, "@BlackListState", req.BlackListState);
            DBAccessor.AddParameters(6, "@BlackListStartDate", req.BlackListStartDate);
            DBAccessor.AddParameters(7, "@BlackListEndDate", req.BlackListEndDate);
            // BlackListUuid sits at index 8, after the dates, matching its place in the column
            // list; in this method, index order and column order are kept in step.
            DBAccessor.AddParameters(8, "@BlackListUuid", req.BlackListUuid);
            DBAccessor.AddParameters(9, "@CreateDate", System.DateTime.Now);
            bool res = DBAccessor.ExecuteNonQuery(
                        @"INSERT INTO [dbo].[Park_BravotraBlackList]
           ([FactoryCode]
           ,[PlateNo]
           ,[BlackListName]
           ,[BlackListPhone]
           ,[BlackListRemark]
           ,[BlackListState]
           ,[BlackListStartDate]
           ,[BlackListEndDate]
           ,[BlackListUuid]
           ,[CreateDate])
     VALUES
           (@FactoryCode
           ,@PlateNo
           ,@BlackListName
           ,@BlackListPhone
           ,@BlackListRemark
           ,@BlackListState
           ,@BlackListStartDate
           ,@BlackListEndDate
           ,@BlackListUuid
           ,@CreateDate)") > 0;
            DBAccessor.ClearParameters();

            if (res == false)
                return new BravotraResult
                {
                    code = -1,
                    msg = "操作失败"
                };
            else
                return new BravotraResult
                {
                    code = 0,
                    msg = "操作成功"
                };
        }

        /// <summary>
        /// Stores one vehicle lock request in Park_BravotraLockAud with six parameters, indexes 0
        /// to 5; as with the other Set methods, code 0 means one row was written.
        /// </summary>
        public BravotraResult SetLockAud(BravotraLockAudReq req)
        {
            DBAccessor.CreateParameters(6);
            DBAccessor.AddParameters(0, "@LockUuid", req.lockUuid);
            DBAccessor.AddParameters(1, "@FactoryCode", req.factoryCode);
            DBAccessor.AddParameters(2, "@PlateNo", req.plateNo);
            DBAccessor.AddParameters(3, "@LockRemark",req.lockRemark);
            DBAccessor.AddParameters(4, "@LockState", req.lockState);
            DBAccessor.AddParameters(5, "@CreateDate", System.DateTime.Now);
            // Six columns take six named parameters; the lock state is stored as given, with no
            // check against earlier lock rows for the plate.
            bool res = DBAccessor.ExecuteNonQuery(
                        @"INSERT INTO [dbo].[Park_BravotraLockAud]
           ([LockUuid]
           ,[FactoryCode]
           ,[PlateNo]
           ,[LockRemark]
           ,[LockState]
           ,[CreateDate])
     VALUES
           (@LockUuid
           ,@FactoryCode
           ,@PlateNo
           ,@LockRemark
           ,@LockState
           ,@CreateDate)") > 0;
            DBAccessor.ClearParameters();

            if (res == false)
                return new BravotraResult
                {
                    code = -1,
                    msg = "操作失败"
                };
            else
                return new BravotraResult
                {
                    code = 0,
                    msg = "操作成功"
                };
        }

        /// <summary>
        /// Saves a cost enquiry in Park_BravotraCostInfo with the plate, user code, lane and coupon
        /// list, and no amount of money.
        /// </summary>
        public BravotraResult SetCostInfo(BravotraCostInfoReq req)
        {
            DBAccessor.CreateParameters(6);
            DBAccessor.AddParameters(0, "@FactoryCode", req.factoryCode);
            DBAccessor.AddParameters(1, "@PlateNo", req.plateNo);
            DBAccessor.AddParameters(2, "@UserUniqCode", req.userUniqCode);
            DBAccessor.AddParameters(3, "@LaneCode",req.laneCode);
            // The coupon list is stored as JSON text in one column: two coupons become a
            // two-element array string, an empty list becomes [] and a null list becomes the text
            // null.
            DBAccessor.AddParameters(4, "@CouponList", JsonConvert.SerializeObject(req.couponList));
            DBAccessor.AddParameters(5, "@CreateDate", System.DateTime.Now);
            bool res = DBAccessor.ExecuteNonQuery(
                        @"INSERT INTO [dbo].[Park_BravotraCostInfo]
           ([FactoryCode]
           ,[PlateNo]
           ,[UserUniqCode]
           ,[LaneCode]
           ,[CouponList]
           ,[CreateDate])
     VALUES
           (@FactoryCode
           ,@PlateNo
           ,@UserUniqCode
           ,@LaneCode
           ,@CouponList
           ,@CreateDate)") > 0;
            // The shared parameters are cleared before either result is returned.
            DBAccessor.ClearParameters();

            if (res == false)
                return new BravotraResult
                {
                    code = -1,
                    msg = "操作失败"
                };
            else
                return new BravotraResult
                {
                    code = 0,
                    msg = "操作成功"
                };
        }

        /// <summary>
        /// Stores one payment in Park_BravotraCostPay using eight parameters with indexes 0 to 7;
        /// payDate is kept as given, and CreateDate separately records when the row was written.
        /// </summary>
        public BravotraResult SetCostPay(BravotraCostPayReq req)
        {
            DBAccessor.CreateParameters(8);
            DBAccessor.AddParameters(0, "@FactoryCode", req.factoryCode);
            DBAccessor.AddParameters(1, "@PlateNo", req.plateNo);
            DBAccessor.AddParameters(2, "@ParkingCode", req.parkingCode);
            DBAccessor.AddParameters(3, "@PayDate", req.payDate);
            DBAccessor.AddParameters(4, "@Money", req.money);
            DBAccessor.AddParameters(5, "@OrderNo", req.orderNo);
            // Coupons are saved as JSON text exactly as in SetCostInfo, so both tables hold the
            // same format.
            DBAccessor.AddParameters(6, "@CouponList", JsonConvert.SerializeObject(req.couponList));
            DBAccessor.AddParameters(7, "@CreateDate", System.DateTime.Now);
            bool res = DBAccessor.ExecuteNonQuery(
                        @"INSERT INTO [dbo].[Park_BravotraCostPay]
           ([FactoryCode]
           ,[PlateNo]
           ,[ParkingCode]
           ,[PayDate]
           ,[Money]
           ,[OrderNo]
           ,[CouponList]
           ,[CreateDate])
     VALUES
           (@FactoryCode
           ,@PlateNo
           ,@ParkingCode
           ,@PayDate
           ,@Money
           ,@OrderNo
           ,@CouponList
           ,@CreateDate)") > 0;
            DBAccessor.ClearParameters();

            // As elsewhere, code 0 means the payment row was written; it says nothing about
            // whether the payment itself went through.
            if (res == false)
                return new BravotraResult
                {
                    code = -1,
                    msg = "操作失败"
                };
            else
                return new BravotraResult
                {
                    code = 0,
                    msg = "操作成功"
                };
        }    

        /// <summary>
        /// The smallest insert stores only the factory, user code and lane, so the only time
        /// recorded for the entry is CreateDate.
        /// </summary>
        public BravotraResult SetCarIn(BravotraInCarReq req)
        {
            DBAccessor.CreateParameters(4);
            DBAccessor.AddParameters(0, "@FactoryCode", req.factoryCode);
            DBAccessor.AddParameters(1, "@UserUniqCode", req.userUniqCode);
            DBAccessor.AddParameters(2, "@LaneCode", req.laneCode);
            DBAccessor.AddParameters(3, "@CreateDate", System.DateTime.Now);
            bool res = DBAccessor.ExecuteNonQuery(
                        @"INSERT INTO [dbo].[Park_BravotraCarIn]
           ([FactoryCode]
           ,[UserUniqCode]
           ,[LaneCode]
           ,[CreateDate])
     VALUES
           (@FactoryCode
           ,@UserUniqCode
           ,@LaneCode
           ,@CreateDate)") > 0;
            // Four parameters were created and are cleared here, which leaves DBAccessor empty for
            // the next Set method.
            DBAccessor.ClearParameters();

            if (res == false)
                return new BravotraResult
                {
                    code = -1,
                    msg = "操作失败"
                };
            else
                return new BravotraResult
                {
                    code = 0,
                    msg = "操作成功"
                };
        }            
    }
}
