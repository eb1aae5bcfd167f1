/*
 * Posts parking-data sync requests to a remote HTTP service and turns each outcome into an
 * AlriRexResponse. Each AlriRexBusiness method serializes its request to JSON, logs the URL and
 * body, posts through HttpHelper with a timeout read from AlriRexConfig, then reads and
 * deserializes the reply. Errors while posting, reading or parsing are caught and returned as a
 * locally built response with Code -1, so callers check Code instead of catching. No method calls
 * another, so each can be used on its own.
 */
using tordenia.os.Util;
using System;
using System.Net;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Json;

namespace tordenia.os.Custom.AlriRex
{
    /// <summary>
    /// Envelope of a reply: under data-contract serialization the DataMember names bind the JSON
    /// keys code, msg and result to these properties.
    /// </summary>
    [DataContract]
    public class AlriRexResponse
    {
        [DataMember(Name = "code")]
        public int Code { get; set; }

        [DataMember(Name = "msg")]
        public string Msg { get; set; }

        /// <summary>
        /// UcChargeBillDto declares no data members, so under data-contract serialization a result
        /// object in the reply yields an empty instance and none of its fields are kept.
        /// </summary>
        [DataMember(Name = "result")]
        public UcChargeBillDto Result { get; set; }

        public AlriRexResponse()
        { }

        /// <summary>
        /// Used for failures produced locally; every such call in AlriRexBusiness passes -1 as the
        /// code and leaves Result null.
        /// </summary>
        public AlriRexResponse(int code, string msg)
        {
            this.Code = code;
            this.Msg = msg;
        }
    }
    [DataContract]
    public class UcChargeBillDto
    {
        public UcChargeBillDto()
        {
        }
    }



    /// <summary>
    /// Each method posts one request type as JSON to its own path under AlriRexConfig.Url, with
    /// its own timeout setting. All of them follow the same two-stage pattern documented on
    /// ParkMonthFee.
    /// </summary>
    public class AlriRexBusiness : AlriRexService
    {

        /// <summary>
        /// The two stages share the response variable as a flag: stage one posts and, on failure,
        /// fills response with Code -1; stage two reads and parses the reply only while response is
        /// still null. A transport error therefore skips parsing. Serialization and the Info log
        /// run before any try block, so an exception there reaches the caller.
        /// </summary>
        public AlriRexResponse ParkMonthFee(ParkMonthFeeRequest request)
        {
            AlriRexResponse response = null;
            HttpWebResponse httpRes = null;
            // Plain concatenation, so Url is expected without a trailing slash, otherwise the path
            // contains a doubled slash.
            var url = AlriRexConfig.Url + "/syn/parkMonthFeeModel";
            var postData = ObjectFactory.JsonSerializeWithFormat(request);
            Logger.GetRoot().Info(string.Format("【星河集团停车平台-临停／月卡类型收费标准修改信息同步】：url:{0} /r/n postdata:{1}", url, postData));
            try
            {
                // httpRes is assigned only when this call returns; if it throws, a catch below
                // sets response and httpRes stays null, which is why stage two tests response
                // first.
                httpRes = HttpHelper.CreatePostHttpResponse(url, postData, AlriRexConfig.ParkMonthFeeModelTimeout);
            }
            catch (WebException e)
            {
                // WebException has to be caught before Exception, since C# rejects a general catch
                // placed ahead of a more specific one; here the transport's own message is passed
                // back in Msg.
                Logger.GetRoot().Error("【星河集团停车平台-临停／月卡类型收费标准修改信息同步】失败", e);
                response = new AlriRexResponse(-1, e.Message);
            }
            catch (Exception e)
            {
                // Any other failure from the post returns fixed text in Msg and keeps the
                // exception detail only in the log.
                Logger.GetRoot().Error("【星河集团停车平台-临停／月卡类型收费标准修改信息同步】失败", e);
                response = new AlriRexResponse(-1, "【星河集团停车平台-临停／月卡类型收费标准修改信息同步】失败");
            }
            try
            {
                // Null here means the post succeeded, so httpRes is set and its body can be read.
                if (response == null)
                {
                    var httpResponseString = HttpHelper.GetResponseString(httpRes);
                    // The raw body is logged before parsing, so it is still on record when
                    // deserialization fails.
                    Logger.GetRoot().Debug("【星河集团停车平台-临停／月卡类型收费标准修改信息同步】返回数据：\r\n" + httpResponseString);
                    // Code and Msg come straight from the remote reply; local failures also carry
                    // Code -1, so a reply with code -1 cannot be told apart from them by Code
                    // alone.
                    response = ObjectFactory.JsonDeserialize<AlriRexResponse>(httpResponseString);
                }
            }
            catch (Exception e)
            {
                // Failures in reading the body and in parsing both land here; Msg gets the fixed
                // text with the exception message appended, with no separator.
                Logger.GetRoot().Error("无法解析【星河集团停车平台-临停／月卡类型收费标准修改信息同步】返回的结果", e);
                response = new AlriRexResponse(-1, "无法解析【星河集团停车平台-临停／月卡类型收费标准修改信息同步】返回的结果" + e.Message);
            }

            // Returns whatever response holds: the deserialized reply or a Code -1 response built
            // in one of the three catch blocks.
            return response;
        }



        /// <summary>
        /// Posts a ParkPayDetailRequest to /syn/parkPayDetail, bounded by
        /// AlriRexConfig.ParkPayDetailTimeout; the handling matches ParkMonthFee and differs only
        /// in log and message text.
        /// </summary>
        public AlriRexResponse ParkPayDetail(ParkPayDetailRequest request)
        {
            AlriRexResponse response = null;
            HttpWebResponse httpRes = null;
            var url = AlriRexConfig.Url + "/syn/parkPayDetail";
            var postData = ObjectFactory.JsonSerializeWithFormat(request);
            Logger.GetRoot().Info(string.Format("【星河集团停车平台-临停／月卡缴费信息同步】：url:{0} /r/n postdata:{1}", url, postData));
            try
            {
                httpRes = HttpHelper.CreatePostHttpResponse(url, postData, AlriRexConfig.ParkPayDetailTimeout);
            }
            catch (WebException e)
            {
                Logger.GetRoot().Error("【星河集团停车平台-临停／月卡缴费信息同步】失败", e);
                response = new AlriRexResponse(-1, e.Message);
            }
            catch (Exception e)
            {
                Logger.GetRoot().Error("【星河集团停车平台-临停／月卡缴费信息同步】失败", e);
                response = new AlriRexResponse(-1, "【星河集团停车平台-临停／月卡缴费信息同步】失败");
            }
            try
            {
                if (response == null)
                {
                    var httpResponseString = HttpHelper.GetResponseString(httpRes);
                    Logger.GetRoot().Debug("【星河集团停车平台-临停／月卡缴费信息同步】返回数据：\r\n" + httpResponseString);
                    response = ObjectFactory.JsonDeserialize<AlriRexResponse>(httpResponseString);
                }
            }
            catch (Exception e)
            {
                Logger.GetRoot().Error("无法解析【星河集团停车平台-临停／月卡缴费信息同步】返回的结果", e);
                response = new AlriRexResponse(-1, "无法解析【星河集团停车平台-临停／月卡缴费信息同步】返回的结果" + e.Message);
            }

            return response;
        }


        /// <summary>
        /// Same flow for a ParkMonthCarRequest posted to /syn/parkMonthCar, bounded by
        /// ParkMonthCarTimeout.
        /// </summary>
        public AlriRexResponse ParkMonthCar(ParkMonthCarRequest request)
        {
            AlriRexResponse response = null;
            HttpWebResponse httpRes = null;
            var url = AlriRexConfig.Url + "/syn/parkMonthCar";
            var postData = ObjectFactory.JsonSerializeWithFormat(request);
            Logger.GetRoot().Info(string.Format("【星河集团停车平台-月卡车牌信息同步】：url:{0} /r/n postdata:{1}", url, postData));
            try
            {
                httpRes = HttpHelper.CreatePostHttpResponse(url, postData, AlriRexConfig.ParkMonthCarTimeout);
            }
            catch (WebException e)
            {
                Logger.GetRoot().Error("【星河集团停车平台-月卡车牌信息同步】失败", e);
                response = new AlriRexResponse(-1, e.Message);
            }
            catch (Exception e)
            {
                Logger.GetRoot().Error("【星河集团停车平台-月卡车牌信息同步】失败", e);
                response = new AlriRexResponse(-1, "【星河集团停车平台-月卡车牌信息同步】失败");
            }
            try
            {
                if (response == null)
                {
                    var httpResponseString = HttpHelper.GetResponseString(httpRes);
                    Logger.GetRoot().Debug("【星河集团停车平台-月卡车牌信息同步】返回数据：\r\n" + httpResponseString);
                    response = ObjectFactory.JsonDeserialize<AlriRexResponse>(httpResponseString);
                }
            }
            catch (Exception e)
            {
                Logger.GetRoot().Error("无法解析【星河集团停车平台-月卡车牌信息同步】返回的结果", e);
                response = new AlriRexResponse(-1, "无法解析【星河集团停车平台-月卡车牌信息同步】返回的结果" + e.Message);
            }

            return response;
        }


        /// <summary>
        /// Same flow for a ParkDevicesRequest posted to /syn/parkDevices; note its timeout setting
        /// is named ParkDevicesOutTimeout, unlike the others.
        /// </summary>
        public AlriRexResponse ParkDevices(ParkDevicesRequest request)
        {
            AlriRexResponse response = null;
            HttpWebResponse httpRes = null;
            var url = AlriRexConfig.Url + "/syn/parkDevices";
            var postData = ObjectFactory.JsonSerializeWithFormat(request);
            Logger.GetRoot().Info(string.Format("【星河集团停车平台-车场设备数同步】：url:{0} /r/n postdata:{1}", url, postData));
            try
            {
                httpRes = HttpHelper.CreatePostHttpResponse(url, postData, AlriRexConfig.ParkDevicesOutTimeout);
            }
            catch (WebException e)
            {
                Logger.GetRoot().Error("【星河集团停车平台-车场设备数同步】失败", e);
                response = new AlriRexResponse(-1, e.Message);
            }
            catch (Exception e)
            {
                Logger.GetRoot().Error("【星河集团停车平台-车场设备数同步】失败", e);
                response = new AlriRexResponse(-1, "【星河集团停车平台-车场设备数同步】失败");
            }
            try
            {
                if (response == null)
                {
                    var httpResponseString = HttpHelper.GetResponseString(httpRes);
                    Logger.GetRoot().Debug("【星河集团停车平台-车场设备数同步】返回数据：\r\n" + httpResponseString);
                    response = ObjectFactory.JsonDeserialize<AlriRexResponse>(httpResponseString);
                }
            }
            catch (Exception e)
            {
                Logger.GetRoot().Error("无法解析【星河集团停车平台-车场设备数同步】返回的结果", e);
                response = new AlriRexResponse(-1, "无法解析【星河集团停车平台-车场设备数同步】返回的结果" + e.Message);
            }

            return response;
        }


        /// <summary>
        /// Same flow for a ParkSeatsRequest posted to /syn/parkSeats, bounded by ParkSeatsTimeout.
        /// </summary>
        public AlriRexResponse ParkSeats(ParkSeatsRequest request)
        {
            AlriRexResponse response = null;
            HttpWebResponse httpRes = null;
            var url = AlriRexConfig.Url + "/syn/parkSeats";
            var postData = ObjectFactory.JsonSerializeWithFormat(request);
            Logger.GetRoot().Info(string.Format("【星河集团停车平台-车场车位数同步】：url:{0} /r/n postdata:{1}", url, postData));
            try
            {
                httpRes = HttpHelper.CreatePostHttpResponse(url, postData, AlriRexConfig.ParkSeatsTimeout);
            }
            catch (WebException e)
            {
                Logger.GetRoot().Error("【星河集团停车平台-车场车位数同步】失败", e);
                response = new AlriRexResponse(-1, e.Message);
            }
            catch (Exception e)
            {
                Logger.GetRoot().Error("【星河集团停车平台-车场车位数同步】失败", e);
                response = new AlriRexResponse(-1, "【星河集团停车平台-车场车位数同步】失败");
            }
            try
            {
                if (response == null)
                {
                    var httpResponseString = HttpHelper.GetResponseString(httpRes);
                    Logger.GetRoot().Debug("【星河集团停车平台-车场车位数同步】返回数据：\r\n" + httpResponseString);
                    response = ObjectFactory.JsonDeserialize<AlriRexResponse>(httpResponseString);
                }
            }
            catch (Exception e)
            {
                Logger.GetRoot().Error("无法解析【星河集团停车平台-车场车位数同步】返回的结果", e);
                response = new AlriRexResponse(-1, "无法解析【星河集团停车平台-车场车位数同步】返回的结果" + e.Message);
            }

            return response;
        }

        /// <summary>
        /// Same flow for a ParkCarsRequest posted to /syn/parkCars, bounded by ParkCarsTimeout.
        /// </summary>
        public AlriRexResponse ParkCars(ParkCarsRequest request) 
        {
            AlriRexResponse response = null;
            HttpWebResponse httpRes = null;
            var url = AlriRexConfig.Url + "/syn/parkCars";
            var postData = ObjectFactory.JsonSerializeWithFormat(request);
            Logger.GetRoot().Info(string.Format("【星河集团停车平台-进出场车辆信息同步】：url:{0} /r/n postdata:{1}", url, postData));
            try
            {
            httpRes = HttpHelper.CreatePostHttpResponse(url, postData, AlriRexConfig.ParkCarsTimeout);
            }
            catch (WebException e)
            {
                Logger.GetRoot().Error("【星河集团停车平台-进出场车辆信息同步】失败", e);
                response = new AlriRexResponse(-1, e.Message);
            }
            catch (Exception e)
            {
                Logger.GetRoot().Error("【星河集团停车平台-进出场车辆信息同步】失败", e);
                response = new AlriRexResponse(-1, "【星河集团停车平台-进出场车辆信息同步】失败");
            }
            try
            {
                if (response == null)
                {
                    var httpResponseString = HttpHelper.GetResponseString(httpRes);
                    Logger.GetRoot().Debug("【星河集团停车平台-进出场车辆信息同步】返回数据：\r\n" + httpResponseString);
                    response = ObjectFactory.JsonDeserialize<AlriRexResponse>(httpResponseString);
                }
            }
            catch (Exception e)
            {
                Logger.GetRoot().Error("无法解析【星河集团停车平台-进出场车辆信息同步】返回的结果", e);
                response = new AlriRexResponse(-1, "无法解析【星河集团停车平台-进出场车辆信息同步】返回的结果" + e.Message);
            }

            return response;
        }


        /// <summary>
        /// Same flow for a ParkMonthCardRequest posted to /syn/parkMonthCard, bounded by
        /// ParkMonthCardTimeout.
        /// </summary>
        public AlriRexResponse ParkMonthCard(ParkMonthCardRequest request)
        {
            AlriRexResponse response = null;
            HttpWebResponse httpRes = null;
            var url = AlriRexConfig.Url + "/syn/parkMonthCard";
            var postData = ObjectFactory.JsonSerializeWithFormat(request);
            Logger.GetRoot().Info(string.Format("【星河集团停车平台-月卡类型修改同步】：url:{0} /r/n postdata:{1}", url, postData));
            try
            {
                httpRes = HttpHelper.CreatePostHttpResponse(url, postData, AlriRexConfig.ParkMonthCardTimeout);
            }
            catch (WebException e)
            {
                Logger.GetRoot().Error("【星河集团停车平台-月卡类型修改同步】失败", e);
                response = new AlriRexResponse(-1, e.Message);
            }
            catch (Exception e)
            {
                Logger.GetRoot().Error("【星河集团停车平台-月卡类型修改同步】失败", e);
                response = new AlriRexResponse(-1, "【星河集团停车平台-月卡类型修改同步】失败");
            }
            try
            {
                if (response == null)
                {
                    var httpResponseString = HttpHelper.GetResponseString(httpRes);
                    Logger.GetRoot().Debug("【星河集团停车平台-月卡类型修改同步】返回数据：\r\n" + httpResponseString);
                    response = ObjectFactory.JsonDeserialize<AlriRexResponse>(httpResponseString);
                }
            }
            catch (Exception e)
            {
                Logger.GetRoot().Error("无法解析【星河集团停车平台-月卡类型修改同步】返回的结果", e);
                response = new AlriRexResponse(-1, "无法解析【星河集团停车平台-月卡类型修改同步】返回的结果" + e.Message);
            }

            return response;
        }

    }
}
