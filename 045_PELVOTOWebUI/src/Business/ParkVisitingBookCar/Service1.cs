/*
 * Handles web requests for visitor vehicle bookings: it pages and searches bookings, loads one
 * order, saves (inserts or updates) an order and deletes an order. Data goes to and from the
 * Park_BookingOrder table and the V_CMPARY_GUESTS view through the shared Service helper. Save and
 * Delete open a Service transaction and do all their SQL inside it. Both also call spSetChargeType
 * through Update when the car is already parked. When the SyncParkVisitingBookCar setting is on,
 * they push the change to a web service before committing, so a failed push rolls the database
 * work back.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.IO;
using System.Linq;
using System.Web;
using MELTERIA.WSProxy;
using TordeNia.CardSystem.Function;
using TordeNia.CardSystem.Function.Utils;
using TordeNia.Web;
using TordeNia.Web.Handlers;
using TordeNia.Web.Result;
using PELVOTO.Common;
using PELVOTO.Entity;
using PELVOTO.BLL;

namespace PELVOTO.WebUI.Business.ParkVisitingBookCar
{
    /// <summary>
    /// Request handler built on DefaultHandler; its public methods return JsonResult objects and
    /// use the inherited Service, Context and Log members.
    /// </summary>
    public class Service1 : DefaultHandler
    {
        /// <summary>
        /// 使用预约控制器
        /// </summary>
        public static bool UseBookingController
        {
            get
            {
                try
                {
                    // Each read of this property queries Sys_InfoSet again. A missing row, any
                    // value other than exactly "1", or any exception gives false.
                    PELVOTO.Entity.Sys_InfoSet model = PELVOTO.BLL.Sys_InfoSet.Instance().GetModelByItemName("Parking", "UseBookingController");
                    return model != null && model.ItemValue == "1";
                }
                catch (Exception)
                { }
                return false;
            }
        }
        /// <summary>
        /// Same lookup rule as UseBookingController, for the "UseBookingControllerOut" item of the
        /// "Parking" group.
        /// </summary>
        public static bool UseBookingControllerOut
        {
            get
            {
                try
                {
                    PELVOTO.Entity.Sys_InfoSet model = PELVOTO.BLL.Sys_InfoSet.Instance().GetModelByItemName("Parking", "UseBookingControllerOut");
                    return model != null && model.ItemValue == "1";
                }
                catch (Exception)
                { }
                return false;
            }
        }

        /// <summary>
        /// Turns on the web-service sync in Save and Delete. It is read on every call, so a change
        /// to the setting takes effect without a restart.
        /// </summary>
        public static bool SyncParkVisitingBookCar
        {
            get
            {
                try
                {
                    PELVOTO.Entity.Sys_InfoSet model = PELVOTO.BLL.Sys_InfoSet.Instance().GetModelByItemName("Parking", "SyncParkVisitingBookCar");
                    return model != null && model.ItemValue == "1";
                }
                catch (Exception)
                { }
                return false;
            }
        }

        /// <summary>
        /// Returns one page of bookings from V_CMPARY_GUESTS plus a total count, as {data, total}.
        /// The search filter comes from the posted "data" form field, which must be a JSON array of
        /// objects.
        /// </summary>
        public JsonResult Gets(int? pageIndex, int? pageSize)
        {
            int start = 0;
            int end = 25;

            string param = HttpContext.Current.Request.Form["data"];
            string where = null;
            string where2 = null;

            // Paging is zero-based. For example, pageIndex 2 and pageSize 10 give start 20 and end
            // 30, which selects rowId 21 through 30. With either value missing, rows 1 to 25 are
            // returned.
            if (pageSize != null && pageIndex != null)
            {
                start = pageIndex.Value * pageSize.Value;
                end = start + pageSize.Value;
            }
            // Only entries with a non-blank searchKey add conditions. The key is trimmed and its
            // single quotes are doubled before it goes into the LIKE patterns.
            if (!string.IsNullOrEmpty(param))
            {
                ArrayList list = (ArrayList)JSON.Decode(param);

                foreach (Hashtable item in list)
                {
                    if (item["searchKey"] != null && item["searchKey"].ToString().Trim().Length > 0)
                    {
                        where += string.Format(" PlateNo like '%{0}%' or VisitorName like '%{0}%' or VisitorTel like '%{0}%'", item["searchKey"].ToString().Trim().Replace("'", "''"));
                        where2 += string.Format(" Credential like '%{0}%' or BookingPerson like '%{0}%' or BookingPersonTel like '%{0}%'", item["searchKey"].ToString().Trim().Replace("'", "''"));
                    }
                }
                where = string.IsNullOrEmpty(where) ? string.Empty : string.Format(" where OrderStatus<>2 and ({0})", where);
                // The status filters (OrderStatus<>2 on the view, Status<>2 on the table) are
                // added only when some search key was given. With no key, both queries run
                // unfiltered.
                where2 = string.IsNullOrEmpty(where2) ? string.Empty : string.Format(" where Status<>2 and ({0})", where2);
            }

            //总条数
            string sqlTotal = string.Format("select count(Credential) from Park_BookingOrder {0}", where2);
            // The total is counted over Park_BookingOrder using the where2 column names, not over
            // the view that supplies the rows.
            int total = Service.GetSingle<int>(sqlTotal);

            string sql = string.Format(@"select b.*
                    ,(case when (select COUNT(*) from Park_InData AA where AA.LicensePlate=b.PlateNo) > 0 then 1 else 2 end) InOutStatus --出入场状态（1:场内,2:场外）
                 from (select *,
                 ROW_NUMBER() over (order by StartTime desc) as rowId
                 from V_CMPARY_GUESTS {0}) b", where);
            // ROW_NUMBER starts at 1 and is ordered by StartTime descending, so the newest
            // bookings come first.
            sql += " where rowId > {0} and rowid<= {1}";
            sql = string.Format(sql, start, end);
            var result = Service.Query<Park_VisitoCarRegister>(sql).ToList();

            Hashtable hashtable = new Hashtable();
            hashtable.Add("data", result);
            hashtable.Add("total", total);

            return new JsonResult
            {
                Data = hashtable
            };
        }

        /// <summary>
        /// 根据ID获取某车辆登记记录
        /// </summary>
        public ActionResult Get(string orderNo)
        {
            object result = null;

            // An empty orderNo skips the database lookup and falls through to the blank result
            // below.
            Park_VisitoCarRegister visitCarRegister = string.IsNullOrEmpty(orderNo) ? null : GetParkVisitoCarRegisterByOrderNo(orderNo);
            if (visitCarRegister != null)
            {
                result = new
                {
                    OrderNo = visitCarRegister.OrderNo,
                    FeeTypeId = visitCarRegister.PlateNo,
                    PlateNo = visitCarRegister.VisitorName,
                    Employee = visitCarRegister.VisitorTel,
                    ValidityStartTime = visitCarRegister.StartTime.ToString("yyyy-MM-dd HH:mm:ss"),
                    ValidityEndTime = visitCarRegister.EndTime.ToString("yyyy-MM-dd HH:mm:ss"),
                    Remark = visitCarRegister.Comment,
                    LastPlate = visitCarRegister.PlateNo,
                    privilege = visitCarRegister.InControllerNoGroup,
                    PrivilegeName = visitCarRegister.InControllerNoGroupName,
                    OutPrivilege = visitCarRegister.OutControllerNoGroup,
                    OutPrivilegeName = visitCarRegister.OutControllerNoGroupName,
                    CertificateType = visitCarRegister.CertificateType,
                    CertificateNo = visitCarRegister.CertificateNo,
                    PersonPhoto = visitCarRegister.PersonPhoto,
                    InOutStatus = visitCarRegister.InOutStatus,
                    IsLockCar = visitCarRegister.IsLockCar,
                    VisitReason = visitCarRegister.VisitReason,
                    BerthNo = visitCarRegister.BerthNo,
                };
            }
            else
            {
                // Returned when no order matches, so the client form always gets the same field
                // names with empty values.
                result = new
                {
                    OrderNo = "",
                    FeeTypeId = "",
                    PlateNo = "",
                    Employee = "",
                    ValidityStartTime = "",
                    ValidityEndTime = "",
                    Remark = "",
                    LastPlate = "",
                    privilege = "",
                    PrivilegeName = "",
                    OutPrivilege = "",
                    OutPrivilegeName = "",
                    CertificateType = "",
                    CertificateNo = "",
                    IsLockCar = false,
                    PersonPhoto = "",
                    VisitReason = "",
                    BerthNo = "",
                };
            }
            return new JsonResult
            {
                Data = result
            };
        }

        /// <summary>
        /// 保存访客登记
        /// </summary>
        public ActionResult Save([Bind(Format = Format.Json)] dynamic json)
        {
            // Validates the posted booking, writes it inside a transaction and optionally syncs it
            // to the web service. An empty OrderNo means insert, otherwise update. It returns true
            // on success, and every failure is thrown as an exception.
            Park_VisitoCarRegister model = new Park_VisitoCarRegister();

            bool result = true;
            int optType = 1; // opt:1=Insert; 2=Update

            model.OrderNo = json.OrderNo;
            model.PlateNo = json.PlateNo;
            model.VisitorName = json.VisitorName;
            model.VisitorTel = json.VisitorTel;
            model.CertificateType = json.CertificateType;
            model.CertificateNo = json.CertificateNo;
            model.PersonPhoto = json.PersonPhoto;
            // DateTime.Parse throws on text it cannot read, and that exception leaves the method
            // before any transaction starts.
            model.StartTime = DateTime.Parse(json.StartTime);
            model.EndTime = DateTime.Parse(json.EndTime);
            model.InControllerNoGroup = "";
            model.OutControllerNoGroup = "";
            model.Comment = "";
            if (!string.IsNullOrEmpty(json.Comment))
            {
                model.Comment = json.Comment;
            }
            model.VisitReason = json.VisitReason;
            model.BerthNo = json.BerthNo;
            if (!string.IsNullOrEmpty(json.InControllerNoGroup))
            {
                model.InControllerNoGroup = json.InControllerNoGroup;
            }
            if (!string.IsNullOrEmpty(json.OutControllerNoGroup))
            {
                model.OutControllerNoGroup = json.OutControllerNoGroup;
            }

            // Start and end must differ and start must come before end. For example, start 10:00
            // with end 09:00 fails the second check.
            if (model.StartTime == model.EndTime)
            {
                throw new Exception("预约开始时间不能等于预约结束时间");
            }

            if (model.StartTime.CompareTo(model.EndTime) > 0)
            {
                throw new Exception("预约开始时间不能大于预约结束时间");
            }

            // An end time already in the past is refused, even when the start time is valid.
            if (model.EndTime.CompareTo(DateTime.Now) < 0)
            {
                throw new Exception("预约结束时间不能小于当前时间");
            }

            // 可进&可出
            if ((json.Validity == "true"))
            {
                // When Validity is "true", a plate still recorded in Park_InData, or one for which
                // Park_CardInfo.Exists is true, cannot be booked.
                if (PELVOTO.BLL.Park_InData.Instance().Exists(model.PlateNo))
                {
                    throw new Exception("车辆未出场，不允许预约");
                }

                if (PELVOTO.BLL.Park_CardInfo.Instance().Exists(model.PlateNo))
                {
                    throw new Exception("月卡有效期内，不允许预约");
                }
            }

            // IsLockCar becomes true only for the exact string "true"; any other value leaves it
            // false.
            model.IsLockCar = false;
            if ((json.IsLockCar == "true"))
            {
                model.IsLockCar = true;
            }

            // 访客照片
            try
            {
                // The posted photo path is a site-relative path. MapPath turns it into a disk path
                // before the upload-folder check.
                if (json.PersonPhotoPath != null && json.PersonPhotoPath != "")
                {
                    model.PersonPhotoPath = Context.Server.MapPath(json.PersonPhotoPath);
                    // Only a photo uploaded under the site's /Upload folder is read, and later deleted;
                    // another file of the site is refused.
                    string uploadRoot = Path.GetFullPath(Context.Server.MapPath("/Upload")).TrimEnd(Path.DirectorySeparatorChar) + Path.DirectorySeparatorChar;
                    if (!Path.GetFullPath(model.PersonPhotoPath).StartsWith(uploadRoot, StringComparison.OrdinalIgnoreCase))
                    {
                        throw new Exception("上传路径无效");
                    }
                    // The file content replaces any PersonPhoto sent in the JSON, and it is stored
                    // as Base64 text in the PersonPhoto column.
                    model.PersonPhoto = ImageUtil.ReadBase64(model.PersonPhotoPath);
                }
            }
            catch (Exception ex)
            {
                PELVOTO.Common.Log.Error("保存图片时出现错误：", ex);
                // Both a rejected path and a read failure are logged, then rethrown with the
                // message prefixed.
                throw new Exception("保存图片时出现错误：" + ex.Message);
            }

            PELVOTO.Entity.Sys_InfoSet st = PELVOTO.BLL.Sys_InfoSet.Instance().GetModelByItemName("Parking", "AllowEnterTimes4ParkBooking");
            // This value is written to InOutCount on insert only. A missing or empty setting gives
            // 1000, and a non-numeric value makes Convert.ToInt32 throw before the transaction
            // starts.
            int allowEnterTimes = st != null && !String.IsNullOrEmpty(st.ItemValue) ? Convert.ToInt32(st.ItemValue) : 1000;

            // From here on, every failure must end in Rollback, because the helper holds an open
            // transaction until Commit.
            Service.BeginTransaction();

            try
            {
                // 新增
                if (json.OrderNo == null || json.OrderNo == "")
                {
                    //同一天只能存在一个访客预约单
                    if (ExistPlateNo(false, model.PlateNo, null, model.StartTime, model.EndTime))
                    {
                        throw new Exception("新增失败！重复的预约车牌！");
                    }
                    // New orders get a GUID string as OrderNo. Any OrderNo the client sent is used
                    // only to choose update over insert.
                    model.OrderNo = System.Guid.NewGuid().ToString();

                    string sql = @"
                    insert into Park_BookingOrder(InOutCount,[OrderNo],[Credential],[CredentialType],[StartTime],[EndTime],[Type],[Status],[CDateTime],[BookingPerson],[BookingPersonTel],[Remark],InControllerNoGroup,CertificateType,CertificateNo,PersonPhoto,[IsLockCar],VisitReason,BerthNo,OutControllerNoGroup)
                    values({16},'{0}','{1}',{2},'{3}','{4}',{5},{6},'{7}','{8}','{9}','{10}','{11}','{12}','{13}','{14}',{15},'{17}','{18}','{19}')";
                    // The fixed values 1, 1, 1 fill CredentialType, Type and Status. Status 1 is
                    // one of the states ExistPlateNo treats as active, so later bookings check
                    // against this order.
                    sql = string.Format(sql, EscapeSql(model.OrderNo), EscapeSql(model.PlateNo), 1, model.StartTime, model.EndTime, 1, 1
                        , DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"), EscapeSql(model.VisitorName), EscapeSql(model.VisitorTel), EscapeSql(model.Comment), EscapeSql(model.InControllerNoGroup), EscapeSql(model.CertificateType), EscapeSql(model.CertificateNo), EscapeSql(model.PersonPhoto)
                        , Convert.ToInt32(model.IsLockCar), allowEnterTimes, EscapeSql(model.VisitReason), EscapeSql(model.BerthNo), EscapeSql(model.OutControllerNoGroup));
                    Service.Excute(sql);

                    // If the car is already parked, the stored procedure is asked (operType 0) to
                    // change its charge type. A non-positive result aborts the save.
                    bool plateExists = ExsisPlate(model.PlateNo);
                    if (plateExists)
                    {
                        if (!Update(model.PlateNo, 0))
                        {
                            throw new Exception("访客登记时将收费车型修改为访客的收费车型失败");
                        }
                    }

                    if (model.IsLockCar)
                    {
                        // Adds an active lock (Status 1, AreaID 0) only when no active lock exists
                        // for the plate, so repeated saves do not create duplicates.
                        Service.Excute(string.Format(@" INSERT INTO Park_LockCar(
                                                        AreaID,LicensePlate,UserID,LockDate,Status)
                                                        select 0
                                                        ,'{0}' as LicensePlate
                                                        ,NULL as UserID
                                                        ,getdate() as LockDate
                                                        ,1 as Status
                                                        where not exists (
                                                            select LicensePlate 
                                                            from Park_LockCar 
                                                            where LicensePlate='{0}' 
                                                            and Status=1
                                                        );", EscapeSql(model.PlateNo)));
                    }
                }
                else
                {
                    //修改
                    optType = 2;

                    //同一天只能存在一个访客预约单
                    if (ExistPlateNo(true, model.PlateNo, model.OrderNo, model.StartTime, model.EndTime))
                    {
                        throw new Exception("修改失败！重复的预约车牌！");
                    }
                    // An update rewrites the booking fields and sets UploadStatus back to 0.
                    // InOutCount, IsLockCar, Type and Status are left as stored, and no lock row
                    // is added on this path.
                    string sql = @"update Park_BookingOrder set Credential='{1}',StartTime='{2}',EndTime='{3}',BookingPerson='{4}',BookingPersonTel= '{5}',LMDateTime= '{6}', Remark = '{7}', InControllerNoGroup='{8}'
                            , CertificateType='{9}', CertificateNo='{10}', PersonPhoto='{11}', VisitReason='{12}', BerthNo='{13}', OutControllerNoGroup='{14}'
                            , UploadStatus = 0 WHERE OrderNo = '{0}'";
                    sql = string.Format(sql, EscapeSql(model.OrderNo), EscapeSql(model.PlateNo), model.StartTime, model.EndTime, EscapeSql(model.VisitorName), EscapeSql(model.VisitorTel), DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"), EscapeSql(model.Comment)
                        , EscapeSql(model.InControllerNoGroup), EscapeSql(model.CertificateType), EscapeSql(model.CertificateNo), EscapeSql(model.PersonPhoto), EscapeSql(model.VisitReason), EscapeSql(model.BerthNo), EscapeSql(model.OutControllerNoGroup));
                    Service.Excute(sql);
                }

                try
                {
                    // The uploaded photo file is deleted once its content has been written to the
                    // row. Errors from the delete are ignored, and the delete happens before
                    // Commit, so a later rollback does not bring the file back.
                    if (!string.IsNullOrEmpty(model.PersonPhotoPath))
                    {
                        File.Delete(model.PersonPhotoPath);
                    }
                }
                catch { }
            }
            catch (Exception ex)
            {
                // Any failure in the insert or update path undoes the transaction and is rethrown
                // with the original exception as the inner one.
                Service.Rollback();
                PELVOTO.Common.Log.Error(string.Format("访客预约车保存时出现错误：{0}=>{1}:", model.BerthNo, model.PlateNo), ex);
                throw new Exception("访客预约车保存失败.", ex);
            }

            try
            {
                // Runs only when a berth was chosen and sync is enabled. optType 1 or 2 tells the
                // service whether this was an insert or an update.
                if (!string.IsNullOrEmpty(model.BerthNo) && SyncParkVisitingBookCar)
                {
                    var ws = WSProxyFactory.GetFileWebService();
                    var resInfo = ws.SyncBookingInfo(optType, model.BerthNo, model.PlateNo, model.StartTime, model.EndTime);
                    if (resInfo.ResStatus != 1)
                    {
                        throw new Exception(resInfo.ResStatusDesc);
                    }
                }
            }
            catch (Exception ex)
            {
                // The sync runs before Commit, so a service error or a ResStatus other than 1
                // discards the saved order.
                Service.Rollback();
                PELVOTO.Common.Log.Error(string.Format("同步访客预约车至车位引导系统时出现错误：{0}=>{1}:", model.BerthNo, model.PlateNo), ex);
                throw new Exception(ex.Message, ex);
            }

            // Commit is reached only after both the database work and the optional sync have
            // succeeded.
            Service.Commit();

            /******************************************************************************
            !!!!!!!! 【业务日志】T(resource.resx) 不能改变 及 不能修改资源文件(resource.resx)的名字，否则没有相应的业务日志 !!!!!!!!!!!  
            ******************************************************************************/
            Log("16010704", 16, optType, T.T("访客预约车"), string.Format("单号={0},车牌={1},开始时间={2},结束时间={3},可进={4},可出={5}"
                , model.OrderNo, model.PlateNo, model.StartTime.ToString("yyyy-MM-dd HH:mm:ss"), model.EndTime.ToString("yyyy-MM-dd HH:mm:ss"), model.InControllerNoGroup, model.OutControllerNoGroup));

            return new JsonResult { Data = result };
        }

        /// <summary>
        /// 删除车辆
        /// </summary>
        public ActionResult Delete(string orderNo)
        {
            // Deletes an order and reports the outcome as JSON true or false. Unlike Save, every
            // failure is logged and turned into false rather than thrown.
            Service.BeginTransaction();
            try
            {
                string sqlPlateNo = string.Format("select Credential from Park_BookingOrder where OrderNo ='{0}'", EscapeSql(orderNo));
                // The plate is read before the delete because the steps below still need it after
                // the row is gone.
                string plateNo = Service.GetSingle<string>(sqlPlateNo);
                //像客户端发送删除消息
                if (!string.IsNullOrEmpty(plateNo))
                {
                    // Records the removed plate with type 5 in CaldaFen_DeleteRecord, but only
                    // when the order existed and had a plate.
                    string sqlAdd = string.Format("insert into CaldaFen_DeleteRecord([Plate],[Type]) values('{0}',5)", EscapeSql(plateNo));
                    Service.Excute(sqlAdd);
                }

                string sql = "DELETE Park_BookingOrder WHERE OrderNo='{0}'";
                sql = string.Format(sql, EscapeSql(orderNo));
                Service.Excute(sql);
                // If the car is still parked, operType 1 asks the stored procedure to change its
                // charge type back. A non-positive result rolls the delete back.
                bool plateExists = ExsisPlate(plateNo);
                if (plateExists)
                {
                    if (!Update(plateNo, 1))
                    {
                        throw new Exception("访客登记时将收费车型修改为访客的收费车型失败");
                    }
                }

                try
                {
                    if (!string.IsNullOrEmpty(plateNo) && SyncParkVisitingBookCar)
                    {
                        var ws = WSProxyFactory.GetFileWebService();
                        // Operation 3 sends no berth and default dates, so the service is given
                        // only the plate to remove.
                        var resInfo = ws.SyncBookingInfo(3, null, plateNo, new DateTime(), new DateTime());
                        if (resInfo.ResStatus != 1)
                        {
                            throw new Exception(resInfo.ResStatusDesc);
                        }
                    }
                }
                catch (Exception ex)
                {
                    PELVOTO.Common.Log.Error(string.Format("同步访客预约车至车位引导系统时出现错误：{0}=>{1}:", orderNo, plateNo), ex);
                    throw new Exception(ex.Message, ex);
                }

                Service.Commit();

                /******************************************************************************
                !!!!!!!! 【业务日志】T(resource.resx) 不能改变 及 不能修改资源文件(resource.resx)的名字，否则没有相应的业务日志 !!!!!!!!!!!  
                ******************************************************************************/
                Log("16010704", 16, 3, T.T("访客预约车"), string.Format("单号={0},车牌={1}", orderNo, plateNo));
            }
            catch (Exception ex)
            {
                Service.Rollback();
                PELVOTO.Common.Log.Error(string.Format("删除访客车辆登记记录时出现错误：{0}:", orderNo), ex);
                // The outer catch also receives sync errors rethrown above, so a failed sync rolls
                // back the delete and returns false.
                return new JsonResult { Data = false };
            }
            return new JsonResult { Data = true };
        }

        public ActionResult GetInControllers()
        {
            // Entry controllers have inoutflag 1, shaped as Key/Value pairs for a picker list.
            IEnumerable<Object> list = Service.Query("select ControllerNo [Key],FullName [Value] from Park_Controller where inoutflag=1");
            return new JsonResult { Data = list };
        }

        public ActionResult GetOutControllers()
        {
            // Exit controllers have inoutflag 2, in the same Key/Value shape.
            IEnumerable<Object> list = Service.Query("select ControllerNo [Key],FullName [Value] from Park_Controller where inoutflag=2");
            return new JsonResult { Data = list };
        }

        public ActionResult GetBookingBerths()
        {
            PLS_ParkLotInfo[] list = null;
            try
            {
                // Asks the web service for parking lots whose _IsBookShared is "true". Any error
                // is logged, and the JSON data is then null.
                var ws = WSProxyFactory.GetFileWebService();
                PLS_ParkLotInfo model = new PLS_ParkLotInfo();
                model._IsBookShared = "true";
                list = ws.GetParkLotInfos(model);
            }
            catch (Exception ex)
            {
                PELVOTO.Common.Log.Error("获取预约车位列表时出现错误：", ex);
            }
            return new JsonResult { Data = list };
        }

        /// <summary>
        /// 判断车场内是否已存在该车辆
        /// </summary>
        private bool ExsisPlate(string plateNo)
        {
            // Returns true when at least one Park_InData row holds this plate, meaning the car is
            // currently in the park.
            string sql = "select COUNT(LicensePlate) from park_indata where LicensePlate='{0}'";
            sql = string.Format(sql, EscapeSql(plateNo));
            int column = Service.GetSingle<int>(sql);
            return column > 0;
        }

        /// <summary>
        /// 判断车牌是否已存在预约单
        /// </summary>
        private bool ExistPlateNo(bool edit, string plateNo, string orderNo, DateTime startTime, DateTime endTime)
        {
            // Counts other active bookings (Status 0 or 1) for the plate. Save calls this before
            // insert and update, and any count above zero makes the save fail.
            bool canMultBooking = false;//不允许同一车牌同一天做多次预约
            try
            {
                // If the AllowMultBookingsEveryDay lookup fails, the stricter one-per-day rule
                // stays in effect.
                canMultBooking = Service.GetSingle<string>(
                    "Select ItemValue from sys_infoset where SysType='Parking' and ItemName='AllowMultBookingsEveryDay'") == "1";
            }
            catch (Exception) { }

            string sql = "select COUNT(Credential) from Park_BookingOrder where Credential='{0}' and Status in (0,1)";
            sql = string.Format(sql, EscapeSql(plateNo));
            // Here a clash means any active booking whose StartTime falls on the same calendar day
            // (style 112 keeps only the date). A booking starting at 09:00 therefore blocks
            // another starting at 18:00 on that day.
            if (!canMultBooking)
            {
                //启用限制每辆车每天发起预约次数
                sql += string.Format(" and CONVERT(VARCHAR(8),StartTime,112)='{0}'", DateUtil.ToShortText(startTime));
            }
            else
            {
                // When several bookings per day are allowed, only a booking with exactly the same
                // start and end, compared to the second (style 120), counts as a duplicate.
                sql += string.Format(" and CONVERT(VARCHAR(19),StartTime,120)='{0}' and CONVERT(VARCHAR(19),EndTime,120)='{1}'", DateUtil.Format(startTime), DateUtil.Format(endTime));
            }
            if (edit)
            {
                // On edit, the order being changed is excluded so that it does not clash with
                // itself.
                sql += " and OrderNo<>'" + EscapeSql(orderNo) + "'";
            }
            int column = Service.GetSingle<int>(sql);
            return column > 0;
        }

        /// <summary>
        /// 查找车辆是否在场
        /// </summary>
        private long FindCarInPark(string plateNo)
        {
            // Returns the CardInId of the plate's Park_InData row, or -1 when the plate has none.
            // With several rows, GetSingle picks which one is returned.
            string sql = string.Format("SELECT Count(CardInId) FROM Park_InData WHERE Licenseplate = '{0}'", EscapeSql(plateNo));
            int exists = Service.GetSingle<int>(sql);

            if (exists != 0)
            {
                string sqlGetId = string.Format("SELECT CardInId FROM Park_InData WHERE Licenseplate = '{0}'", EscapeSql(plateNo));
                long id = Service.GetSingle<long>(sqlGetId);
                return id;
            }
            else
            {
                return -1;
            }
        }

        private Park_VisitoCarRegister GetParkVisitoCarRegisterByOrderNo(string orderNo)
        {
            // Only the first matching row is mapped, and null is returned when there is none.
            string sql = "select * from Park_BookingOrder where OrderNo='" + EscapeSql(orderNo) + "'";
            DataTable queryData = Service.QueryTable(sql);
            if (queryData.Rows.Count < 1) return null;

            DataRow dr = queryData.Rows[0];

            Park_VisitoCarRegister modelPark_VisitoCarRegister = new Park_VisitoCarRegister();
            modelPark_VisitoCarRegister.OrderNo = orderNo;
            try
            {
                modelPark_VisitoCarRegister.PlateNo = Convert.ToString(dr["Credential"]);
                modelPark_VisitoCarRegister.VisitorName = Convert.ToString(dr["BookingPerson"]);
                modelPark_VisitoCarRegister.VisitorTel = Convert.ToString(dr["BookingPersonTel"]);
                modelPark_VisitoCarRegister.StartTime = DateTime.Parse(dr["StartTime"].ToString());
                modelPark_VisitoCarRegister.EndTime = DateTime.Parse(dr["EndTime"].ToString());
                modelPark_VisitoCarRegister.Comment = Convert.ToString(dr["Remark"]);
                modelPark_VisitoCarRegister.InControllerNoGroup = Convert.ToString(dr["InControllerNoGroup"]);
                modelPark_VisitoCarRegister.OutControllerNoGroup = Convert.ToString(dr["OutControllerNoGroup"]);
                modelPark_VisitoCarRegister.CertificateType = Convert.ToString(dr["CertificateType"]);
                modelPark_VisitoCarRegister.CertificateNo = Convert.ToString(dr["CertificateNo"]);
                modelPark_VisitoCarRegister.PersonPhoto = Convert.ToString(dr["PersonPhoto"]);
                // A NULL IsLockCar column reads as false instead of failing the conversion.
                modelPark_VisitoCarRegister.IsLockCar = (DBNull.Value != dr["IsLockCar"]) && Convert.ToBoolean(dr["IsLockCar"]);
                modelPark_VisitoCarRegister.OrderNo = Convert.ToString(dr["OrderNo"]);
                modelPark_VisitoCarRegister.VisitReason = Convert.ToString(dr["VisitReason"]);
                modelPark_VisitoCarRegister.BerthNo = Convert.ToString(dr["BerthNo"]);
            }
            catch (Exception ex)
            {
                throw new Exception("获取访客预约车失败", ex);
            }
            return modelPark_VisitoCarRegister;
        }

        /// <summary>
        /// Runs spSetChargeType for the plate. operType 0 is used after a booking insert and 1
        /// after a delete. The call reports success only when the procedure's result output is
        /// positive, and any exception is wrapped and rethrown.
        /// </summary>
        public bool Update(string plateNo, int operType)
        {
            try
            {
                int result = 0;
                SqlParameter[] paras = new SqlParameter[] { 
                  new SqlParameter( "@PlateNo" , SqlDbType.VarChar , 20), 
                  new SqlParameter( "@OperType" , SqlDbType.Int)
                };
                // The plate goes in as a VarChar(20) parameter, so a longer value is cut or
                // rejected by the provider instead of being concatenated into SQL.
                paras[0].Value = plateNo;
                paras[1].Value = operType;

                DbHelperMSSQL.RunProcedure("spSetChargeType", paras, ref result);
                if (result > 0)
                {
                    return true;
                }
                return false;
            }
            catch (Exception ex)
            {
                throw new Exception("将收费车型修改为访客的收费车型时失败.", ex);
            }
        }
        public string _plateNoOld = "";

        /// <summary>
        /// Doubles single quotes so that a value can sit inside a '...' SQL literal; for example,
        /// a'b becomes a''b. Null stays null, and string.Format renders it as an empty literal.
        /// </summary>
        private static string EscapeSql(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }
    }
}
