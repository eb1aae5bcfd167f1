/*
 * Reports a car park's heartbeat and its vehicle entry and exit records to a remote platform, and
 * reads records not yet uploaded from the local database. Both upload methods follow one pattern:
 * a POST whose failure builds a STATUS_FAILURE response, then a parse of the reply only if no such
 * response was built. As a result, each method returns a response rather than throwing. Rows from
 * the pending-record query become upload models with the platform's field layout, the lane, time
 * and picture name depending on direction.
 */
using tordenia.os.Park.Area;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Net;
using tordenia.os.Util;

namespace tordenia.os.Custom.Lorratia {
    /// <summary>
    /// ProcessResultSet maps the rows for GetCarInAndOutData, which passes this instance as the row
    /// processor.
    /// Sends heartbeats and entry/exit records to the platform and reads pending records from the
    /// local database. It also maps each row of that query into a LorratiaCarInAndOutModel.
    /// </summary>
    public class LorratiaBusiness : DaoBase, LorratiaService, DBResultSetProcessor {
        public LorratiaHeartBeatResponse UpLoadHeatBeat(LorratiaHeartBeatRequest request) {
            // Stays null until a failure response is built; the second try block takes null to
            // mean the POST succeeded and its reply still needs parsing.
            LorratiaHeartBeatResponse response = null;
            HttpWebResponse webResponse = null;
            string url = LorratiaConfig.Server + "checkParkNetWork";
            try {
                // The heartbeat is sent as the form fields park_code and park_client_time, not as
                // JSON.
                string urlParam = $"park_code={request.ParkCode}&park_client_time={request.ParkClientTime}";
                Logger.GetRoot().Info($"示例商业街上报心跳url:{url}，数据：{urlParam}");
                webResponse = HttpHelper.CreatePostHttpResponse(url, urlParam, LorratiaConfig.UploadHeartBeatTimeout,"application/x-www-form-urlencoded;charset=UTF-8");
            } catch (WebException ex) {
                Logger.GetRoot().Error("示例商业街无法上报心跳信息", ex);
                // The failure response is built with STATUS_FAILURE and the current local time as
                // "yyyy-MM-dd HH:mm:ss".
                response = new LorratiaHeartBeatResponse(LorratiaConfig.STATUS_FAILURE, DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"));
            } catch (Exception ex) {
                Logger.GetRoot().Error("示例商业街无法上报心跳信息", ex);
                response = new LorratiaHeartBeatResponse(LorratiaConfig.STATUS_FAILURE, DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"));
            }

            try {
                if (response == null) {
                    // Reading or deserializing the reply can throw; the catch below turns that
                    // into a failure response as well.
                    string result = HttpHelper.GetResponseString(webResponse);
                    Logger.GetRoot().Info("示例商业街上报心跳信息返回数据：\r\n" + result);
                    response = ObjectFactory.JsonDeserializeWithFormat<LorratiaHeartBeatResponse>(result);
                }
            } catch (Exception ex) {
                Logger.GetRoot().Error("无法解析车场服务器上报心跳的结果", ex);
                response = new LorratiaHeartBeatResponse(LorratiaConfig.STATUS_FAILURE, DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"));
            }

            return response;
        }

        public LorratiaCarInAndOutResponse UpLoadCarInAndOut(LorratiaCarInAndOutRequest request) {
            LorratiaCarInAndOutResponse response = null;
            HttpWebResponse webResponse = null;
            string url = LorratiaConfig.Server + "updateCarEntryRecords";
            try {
                // The request object is serialized to unformatted JSON and sent as the body.
                string urlParam = ObjectFactory.JsonSerializeNoFormat(request);
                Logger.GetRoot().Info($"车场服务器上报高新区服务平台车辆进出场信息的URL:{url},数据：{urlParam}");
                webResponse = HttpHelper.CreatePostHttpResponse(url, urlParam, LorratiaConfig.UploadCarInAndOutTimeout, "application/x-www-form-urlencoded;charset=UTF-8");
            } catch (WebException ex) {
                Logger.GetRoot().Error("车场服务器无法上报车辆进出场信息", ex);
                // The message includes the exception text, so the caller can see why the POST
                // failed.
                response = new LorratiaCarInAndOutResponse(LorratiaConfig.STATUS_FAILURE, "车场服务器无法上报车辆进出场信息" + ex);
            } catch (Exception ex) {
                Logger.GetRoot().Error("车场服务器无法上报车辆进出场信息", ex);
                response = new LorratiaCarInAndOutResponse(LorratiaConfig.STATUS_FAILURE, "车场服务器无法上报车辆进出场信息" + ex);
            }

            try {
                if (response == null) {
                    string result = HttpHelper.GetResponseString(webResponse);
                    Logger.GetRoot().Info("车场服务器上报高新区服务平台车辆进出场信息的返回结果：\r\n" + result);
                    // Unlike the heartbeat reply, this one is read with JsonDeserialize rather
                    // than JsonDeserializeWithFormat.
                    response = ObjectFactory.JsonDeserialize<LorratiaCarInAndOutResponse>(result);
                }
            } catch (Exception ex) {
                Logger.GetRoot().Error("无法解析车场服务器上报车辆进出场信息的结果", ex);
                response = new LorratiaCarInAndOutResponse(LorratiaConfig.STATUS_FAILURE, "无法解析车场服务器上报车辆进出场信息的结果");
            }

            return response;
        }

        public List<LorratiaCarInAndOutModel> GetCarInAndOutData() {
            // Unions two branches, each capped at two rows by TOP 2: detail rows from Park_InData
            // tagged '1' and from Park_InOutData tagged '0', both only where Uploaded is NULL or
            // not 1. The second branch also needs a non-empty OutLicensePlate. UNION drops
            // identical rows, so at most four records come back per call.
            return DBAccessor.Query<LorratiaCarInAndOutModel>(@" select  top 2
		                            a.CardInID,a.LicensePlate,b.InDateTime,f.FullName as 'InDeviceName',
		                            b.OutDateTime,g.FullName as 'OutDeviceName',b.Photo_In,b.Photo_Out,'1' as 'InOutType'
                            from	Park_InData a
		                            inner join Park_InDataDetail b on b.CardInID=a.CardInID and (b.Uploaded is null or b.Uploaded<>1)
		                            left join Park_Controller f on f.ControllerNo=b.InControllerNo
		                            left join Park_Controller g on g.ControllerNo=b.OutControllerNo
                            union
                            select	top 2
		                            a.CardInOutID as CardInID,a.LicensePlate,b.InDateTime,f.FullName as 'InDeviceName',
		                            b.OutDateTime,g.FullName as 'OutDeviceName',b.Photo_In,b.Photo_Out,'0' as 'InOutType'
                            from	Park_InOutData a
		                            inner join Park_InOutDataDetail b on b.CardInOutID=a.CardInOutID and (b.Uploaded is null or b.Uploaded<>1)
		                            left join Park_Controller f on f.ControllerNo=b.InControllerNo
		                            left join Park_Controller g on g.ControllerNo=b.OutControllerNo
                                    where b.OutLicensePlate != ''",this);
        }

        /// <summary>
        /// Returns an empty model when InOutType is NULL or empty; otherwise it fills the shared
        /// fields first and then the fields for the row's direction.
        /// </summary>
        public object ProcessResultSet(DataRow row) {
            LorratiaCarInAndOutModel model=new LorratiaCarInAndOutModel();
            if (row["InOutType"] !=DBNull.Value && !string.IsNullOrEmpty(row["InOutType"].ToString())) {
                AreaService areaService = ObjectFactory.GetService<AreaService>();
                // Fetched once per row, so each record carries the count of available spaces at
                // the moment it is mapped.
                AreaRealtimeStallInfo info = areaService.GetRealtimeStallInfo();
                model.ParkCode = LorratiaConfig.ParkCode;
                model.CarLicence = row["LicensePlate"] is DBNull ? "" : row["LicensePlate"].ToString();
                model.CarLicenceType = 1;
                model.FeePayOffline = "0.0";
                // Total is set from ParkLotTotal on the fetched info, but only Available is copied
                // into the model.
                info.Total = Convert.ToInt32(LorratiaConfig.ParkLotTotal);
                model.ParkingSpaceLeft =info.Available;
                model.NeedReturnnsInfo = "";
                model.CarType = 1;
                model.ClientRecordId = row["CardInID"] is DBNull ? "" : row["CardInID"].ToString();
                if (row["InOutType"].ToString()=="1") {
                    // If InDateTime is NULL, the picture name falls back to the current time while
                    // EntryClientTime stays empty.
                    DateTime inTime = DateTime.Now;
                    model.LaneNumber = row["InDeviceName"] is DBNull ? "" : row["InDeviceName"].ToString();
                    if (row["InDateTime"] is DBNull) {
                        model.EntryClientTime = "";
                    } else {
                        inTime = Convert.ToDateTime(row["InDateTime"].ToString());
                        model.EntryClientTime = inTime.ToString("yyyy-MM-dd HH:mm:ss");
                    }
                    // The picture name is park_plate_time_record_direction: for park P1, plate
                    // AB123 and record 42 it becomes "P1_AB123_<yyyyMMddHHmmss>_42_I.jpg".
                    model.EntryPicture = string.Format("{0}_{1}_{2}_{3}_{4}.jpg", model.ParkCode, model.CarLicence, inTime.ToString("yyyyMMddHHmmss"), model.ClientRecordId, "I"); ;
                    model.IoType = "I";
                }
                // Exit rows also store their time in EntryClientTime, take the exit lane, and use
                // "O" as picture suffix and IoType.
                if (row["InOutType"].ToString() == "0") {
                    DateTime outTime = DateTime.Now;
                    model.LaneNumber = row["OutDeviceName"] is DBNull ? "" : row["OutDeviceName"].ToString();
                    if (row["OutDateTime"] is DBNull) {
                        model.EntryClientTime = "";
                    } else {
                        outTime = Convert.ToDateTime(row["OutDateTime"].ToString());
                        model.EntryClientTime = outTime.ToString("yyyy-MM-dd HH:mm:ss");
                    }
                    model.EntryPicture = string.Format("{0}_{1}_{2}_{3}_{4}.jpg", model.ParkCode, model.CarLicence, outTime.ToString("yyyyMMddHHmmss"), model.ClientRecordId, "O"); ;
                    model.IoType = "O";
                }
            }
            // The model is returned even when the InOutType check fails, with every field left at
            // its default.
            return model;
        }
    }
}
