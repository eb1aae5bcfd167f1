using System;
using System.Collections.Generic;
using System.Linq;
using tordenia.os.Util;
using System.Net;
using System.Data;
using tordenia.os.Park.Area;
using tordenia.os.Custom;
using Newtonsoft.Json;
namespace tordenia.os.Custom.Lorratia
{
    /// <summary>
    /// Sends heartbeats and entry/exit records to the platform and reads pending records from the
    /// local database. It also maps each row of that query into a LorratiaCarInAndOutModel.
    /// </summary>
    public class LorratiaBusiness : DaoBase,LorratiaService,DBResultSetProcessor
    {
        /// <summary>
        /// Never throws. Every failure comes back as a response whose Status is
        /// LorratiaConfig.STATUS_FAILURE and whose ParkTime is the local time when the failure
        /// happened.
        /// </summary>
        public LorratiaHeartBeatResponse UpLoadHeatBeat(LorratiaHeartBeatRequest request)
        {
            LorratiaHeartBeatResponse result = null;
            HttpWebResponse response = null;
            // Server is used as a prefix with no separator added, so the configured URL must end
            // with "/". If it is missing from config, Server is "" and the request fails inside
            // the first try.
            string url = LorratiaConfig.Server + "checkParkNetWork";
            try
            {
                // The values are put in as they are, with no URL encoding. A code or time that
                // contains "&", "=" or a space would change the form fields.
                string param = string.Format("park_code={0}&park_client_time={1}", request.ParkCode, request.ParkClientTime);
                Logger.GetRoot().Info(string.Format("示例广场上报心跳url:{0}，数据：{1}", url, param));
                response = HttpHelper.CreatePostHttpResponse(url, param, LorratiaConfig.UploadHeartBeatTimeout, "application/x-www-form-urlencoded;charset=UTF-8");
            }
            catch (System.Net.WebException we)
            {
                Logger.GetRoot().Error("示例广场无法上报心跳信息", we);
                result = new LorratiaHeartBeatResponse(LorratiaConfig.STATUS_FAILURE, DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"));
            }
            catch (Exception ex)
            {
                Logger.GetRoot().Error("示例广场无法上报心跳信息", ex);
                result = new LorratiaHeartBeatResponse(LorratiaConfig.STATUS_FAILURE, DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"));
            }

            // This second step runs only when the send succeeded, which is when result is still
            // null. A network error therefore never reaches the parsing code.
            try
            {
                if (result == null)
                {
                    var responseString = HttpHelper.GetResponseString(response);
                    Logger.GetRoot().Info("示例广场上报心跳信息返回数据：\r\n" + responseString);
                    result = ObjectFactory.JsonDeserializeWithFormat<LorratiaHeartBeatResponse>(responseString);
                }
            }
            catch (Exception ex)
            {
                Logger.GetRoot().Error("无法解析车场服务器上报心跳的结果", ex);
                result = new LorratiaHeartBeatResponse(LorratiaConfig.STATUS_FAILURE, DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"));
            }
            return result;
        }

        /// <summary>
        /// Same two-step pattern as the heartbeat. The failure message includes the exception text,
        /// so the caller can log why the upload failed.
        /// </summary>
        public LorratiaCarInAndOutResponse UpLoadCarInAndOut(LorratiaCarInAndOutRequest request)
        {
            LorratiaCarInAndOutResponse result = null;
            HttpWebResponse response = null;

            string url = LorratiaConfig.Server + "updateCarEntryRecords";
            try
            {
                // The body is JSON, but the content type says form-urlencoded. The receiver has to
                // accept that pairing.
                var param = ObjectFactory.JsonSerializeNoFormat(request);
                Logger.GetRoot().Info(string.Format("车场服务器上报高新区服务平台车辆进出场信息的URL:{0},数据：{1}", url, param));
                response = HttpHelper.CreatePostHttpResponse(url, param, LorratiaConfig.UploadCarInAndOutTimeout, "application/x-www-form-urlencoded;charset=UTF-8");
            }
            catch (System.Net.WebException we)
            {
                Logger.GetRoot().Error("车场服务器无法上报车辆进出场信息", we);
                result = new LorratiaCarInAndOutResponse(LorratiaConfig.STATUS_FAILURE, "车场服务器无法上报车辆进出场信息" + we);
            }
            catch (Exception ex)
            {
                Logger.GetRoot().Error("车场服务器无法上报车辆进出场信息", ex);
                result = new LorratiaCarInAndOutResponse(LorratiaConfig.STATUS_FAILURE, "车场服务器无法上报车辆进出场信息" + ex);
            }

            try
            {
                if (result == null)
                {
                    var responseString = HttpHelper.GetResponseString(response);
                    Logger.GetRoot().Info("车场服务器上报高新区服务平台车辆进出场信息的返回结果：\r\n" + responseString);
                    result = ObjectFactory.JsonDeserialize<LorratiaCarInAndOutResponse>(responseString);
                }
            }
            catch (Exception ex)
            {
                Logger.GetRoot().Error("无法解析车场服务器上报车辆进出场信息的结果", ex);
                result = new LorratiaCarInAndOutResponse(LorratiaConfig.STATUS_FAILURE, "无法解析车场服务器上报车辆进出场信息的结果");
            }
            return result;
        }

        /// <summary>
        /// Returns at most four rows: up to two from Park_InData and up to two from Park_InOutData.
        /// Only detail rows whose Uploaded is null or not 1 are included, so a row stays pending
        /// until something else marks it uploaded.
        /// </summary>
        public List<LorratiaCarInAndOutModel> GetCarInAndOutData()
        {
            // UNION, not UNION ALL, so rows that are exactly the same collapse into one. InOutType
            // is '1' for the first part and '0' for the second, and ProcessResultSet uses it to
            // choose the branch. The OutLicensePlate filter applies only to the second select.
            string strSql = @" select  top 2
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
                                    where b.OutLicensePlate != ''";
            return DBAccessor.Query<LorratiaCarInAndOutModel>(strSql, this);

        }

        /// <summary>
        /// A row with an empty InOutType gives back a default model, with every string null and
        /// every int 0.
        /// </summary>
        public object ProcessResultSet(DataRow row)
        {
            LorratiaCarInAndOutModel model = new LorratiaCarInAndOutModel();
            if (row["InOutType"] != DBNull.Value && !string.IsNullOrEmpty(row["InOutType"].ToString()))
            {
                // The stall info is fetched once for each row. Total is overwritten from config
                // before Available is read, so ParkLotTotal must parse as an integer; an empty
                // value throws a FormatException here.
                AreaService areaService = ObjectFactory.GetService<AreaService>();
                AreaRealtimeStallInfo areaInfo = areaService.GetRealtimeStallInfo();
                model.ParkCode = LorratiaConfig.ParkCode;
                model.CarLicence = row["LicensePlate"] is DBNull ? "" : row["LicensePlate"].ToString();
                model.CarLicenceType = 1;
                model.FeePayOffline = "0.0";
                areaInfo.Total = Convert.ToInt32(LorratiaConfig.ParkLotTotal);
                model.ParkingSpaceLeft = areaInfo.Available;
                model.NeedReturnnsInfo = "";
                model.CarType = 1;
                model.ClientRecordId = row["CardInID"] is DBNull ? "" : row["CardInID"].ToString();
                // When InDateTime is null, the time stays DateTime.Now. The picture name then
                // carries the current time even though EntryClientTime is "".
                if (row["InOutType"].ToString() == "1")
                {
                    DateTime inTime = DateTime.Now;
                    model.LaneNumber = row["InDeviceName"] is DBNull ? "" : row["InDeviceName"].ToString();
                    if (row["InDateTime"] is DBNull)
                    {
                        model.EntryClientTime = "";
                    }
                    else
                    {
                        inTime = Convert.ToDateTime(row["InDateTime"].ToString());
                        model.EntryClientTime = inTime.ToString("yyyy-MM-dd HH:mm:ss");
                    }
                    // Example: park P1, plate A123, in at 2000-01-01 08:00:00, record 42 gives
                    // P1_A123_20000101080000_42_I.jpg.
                    model.EntryPicture = string.Format("{0}_{1}_{2}_{3}_{4}.jpg",
                        model.ParkCode, model.CarLicence, inTime.ToString("yyyyMMddHHmmss"), model.ClientRecordId, "I");
                    model.IoType = "I";
                }
                if (row["InOutType"].ToString() == "0")
                {
                    DateTime outTime = DateTime.Now;
                    model.LaneNumber = row["OutDeviceName"] is DBNull ? "" : row["OutDeviceName"].ToString();
                    if (row["OutDateTime"] is DBNull)
                    {
                        // Exit rows also write their time into EntryClientTime, because the
                        // request has only one time field for both directions.
                        model.EntryClientTime = "";
                    }
                    else
                    {
                        outTime = Convert.ToDateTime(row["OutDateTime"].ToString());
                        model.EntryClientTime = outTime.ToString("yyyy-MM-dd HH:mm:ss");
                    }
                    // Same naming as the entry picture, but it uses the exit time and ends with
                    // "O".
                    model.EntryPicture = string.Format("{0}_{1}_{2}_{3}_{4}.jpg",
                        model.ParkCode, model.CarLicence, outTime.ToString("yyyyMMddHHmmss"), model.ClientRecordId, "O");
                    model.IoType = "O";
                }
            }
            return model;
        }
    }
}
