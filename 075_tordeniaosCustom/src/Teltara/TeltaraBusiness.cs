/*
 * Sends parking data to a city parking supervision centre and reads back its reply. Each of the
 * five public methods serialises a TeltaraRequest to JSON and posts it to the single
 * TeltaraConfig.Url with its own timeout setting. The reply is then read either as plain JSON or
 * as an envelope whose Data is 3DES-decrypted with TeltaraConfig.Key. Failures inside the guarded
 * steps never escape: any send or read error becomes a TeltaraResponse built with -300. All
 * methods also cut request.Data to 100 characters for logging, which changes the caller's request
 * object after the body has been serialised.
 */
using tordenia.os.Util;
using ikvm.extensions;
using Newtonsoft.Json;
using System;
using System.Net;

namespace tordenia.os.Custom.Teltara
{
    /// <summary>
    /// 兰州市停车监管中心上报接口
    /// </summary>
    public class TeltaraBusiness : TeltaraService
    {
        /// <summary>
        /// Posts a heartbeat to TeltaraConfig.Url and returns the parsed reply; every failure,
        /// whether sending, reading or parsing, comes back as a response with code -300 instead of
        /// an exception.
        /// </summary>
        public TeltaraResponse UpLoadHeatBeat(TeltaraRequest request)
        {
            TeltaraResponse teltaraRespond = null;
            HttpWebResponse response = null;
            string URI = TeltaraConfig.Url;
            // The body is serialised here, before Data is shortened below, so the posted JSON
            // carries the full Data and only the log sees the cut copy.
            string data = ObjectFactory.JsonSerializeWithFormat(request);
            try
            {
                response = HttpHelper.CreatePostHttpResponse(URI, data, TeltaraConfig.UploadHeartBeatTimeout);
                
                // Runs only after a successful send, so a failed send logs nothing about the
                // request. A null Data throws inside this try, giving -300 even though the post
                // already went out. The cut writes back into request.Data: a 250-character Data
                // leaves the caller holding its first 100.
                if (request.Data.Length > 100)
                {
                    request.Data = request.Data.Substring(0, 100);
                }
                string logData = ObjectFactory.JsonSerializeWithFormat(request);
                Logger.GetRoot().Info(string.Format("兰州市停车场上报心跳url:{0}，数据：{1}", URI, logData));
            }
            catch (WebException exception)
            {
                // WebException and other exceptions are logged the same way and both give -300;
                // response stays null, which is why the read step must not run.
                Logger.GetRoot().Error("车场服务器无法上报心跳信息", exception);
                teltaraRespond = new TeltaraResponse(-300);
            }
            catch (Exception ex)
            {
                Logger.GetRoot().Error("车场服务器无法上报心跳信息", ex);
                teltaraRespond = new TeltaraResponse(-300);
            }
            // This step runs only when the send step left teltaraRespond null, meaning a response
            // object exists to read.
            try
            {
                if (teltaraRespond == null)
                {
                    string stringFromStream = HttpHelper.GetResponseString(response);
                    Logger.GetRoot().Info("车场服务器上报心跳信息返回数据：\r\n" + stringFromStream);
                    // A reply that contains "code" anywhere is taken as a plain response; any
                    // other reply is treated as an envelope whose Data must be 3DES-decrypted with
                    // TeltaraConfig.Key.
                    if (stringFromStream.contains("code"))
                    {
                        // Returns straight from inside the try; if this deserialisation throws,
                        // the catch below still turns it into -300.
                        return ObjectFactory.JsonDeserialize<TeltaraResponse>(stringFromStream);
                    }
                    TeltaraSynchronizeResponse orgin = ObjectFactory.JsonDeserializeWithFormat<TeltaraSynchronizeResponse>(stringFromStream);
                    // A null envelope is thrown as an exception below and lands in the same catch.
                    if (orgin != null)
                    {
                        // The decrypted text, not the envelope, is what becomes the returned
                        // response.
                        string deData = SecurityUtil.Decode3Des(orgin.Data, TeltaraConfig.Key);
                        Logger.GetRoot().Info("3des解密车场服务器上报心跳信息返回数据：" + deData);
                        teltaraRespond = ObjectFactory.JsonDeserialize<TeltaraResponse>(deData);
                    }
                    else
                    {
                        throw new Exception("无法解析车场服务器上报心跳同步参数的结果");
                    }

                }
            }
            catch (Exception ex)
            {
                Logger.GetRoot().Error("无法解析车场服务器上报心跳的结果", ex);
                // Read, decrypt and parse errors all collapse to -300, the same code a send
                // failure gives.
                teltaraRespond = new TeltaraResponse(-300);
            }
            return teltaraRespond;
        }

        /// <summary>
        /// Same two-step flow as UpLoadHeatBeat, using the UploadCarInTimeout setting and its own
        /// log texts; the request is logged only after a successful send.
        /// </summary>
        public TeltaraResponse UpLoadCarIn(TeltaraRequest request)
        {
            TeltaraResponse teltaraRespond = null;
            HttpWebResponse response = null;
            string URI = TeltaraConfig.Url;
            // Serialised before the truncation, so the full Data is what gets posted.
            string data = ObjectFactory.JsonSerializeWithFormat(request);
            try
            {
                response = HttpHelper.CreatePostHttpResponse(URI, data, TeltaraConfig.UploadCarInTimeout);
               
                // Writes the 100-character cut back into the caller's request.
                if (request.Data.Length > 100)
                {
                    request.Data = request.Data.Substring(0, 100);
                }
                string logData = ObjectFactory.JsonSerializeWithFormat(request);
                Logger.GetRoot().Info(string.Format("车场服务器上报兰州市停建中心车辆入场信息的URL:{0},数据：{1}", URI, logData));
            }
            catch (WebException exception)
            {
                Logger.GetRoot().Error("车场服务器无法上报车辆入场信息", exception);
                teltaraRespond = new TeltaraResponse(-300);
            }
            catch (Exception ex)
            {
                Logger.GetRoot().Error("车场服务器无法上报车辆入场信息", ex);
                teltaraRespond = new TeltaraResponse(-300);
            }
            try
            {
                // Skipped when the send failed, since response is then null.
                if (teltaraRespond == null)
                {
                    string stringFromStream = HttpHelper.GetResponseString(response);
                    Logger.GetRoot().Info("车场服务器上报兰州市停建中心车辆入场信息的返回结果：\r\n" + stringFromStream);
                    if (stringFromStream.contains("code"))
                    {
                        // Early return from inside the try; parse errors here still end as -300.
                        return ObjectFactory.JsonDeserialize<TeltaraResponse>(stringFromStream);
                    }
                    TeltaraSynchronizeResponse orgin = ObjectFactory.JsonDeserializeWithFormat<TeltaraSynchronizeResponse>(stringFromStream);
                    if (orgin != null)
                    {
                        string deData = SecurityUtil.Decode3Des(orgin.Data, TeltaraConfig.Key);
                        Logger.GetRoot().Info("3des解密车场服务器上报车辆入场信息返回数据：" + deData);
                        teltaraRespond = ObjectFactory.JsonDeserialize<TeltaraResponse>(deData);
                    }
                    else
                    {
                        // Caught by this block's own catch, so the caller receives -300, not this
                        // exception.
                        throw new Exception("无法解析车场服务器上报车辆入场信息同步参数的结果");
                    }

                }
            }
            catch (Exception ex)
            {
                Logger.GetRoot().Error("无法解析车场服务器上报车辆入场信息的结果", ex);
                teltaraRespond = new TeltaraResponse(-300);
            }
            return teltaraRespond;
        }

        /// <summary>
        /// Unlike the heartbeat and car-in methods, this one shortens and logs the request before
        /// sending, so the log entry is written even when the post fails.
        /// </summary>
        public TeltaraResponse UpLoadCarOut(TeltaraRequest request)
        {
            TeltaraResponse teltaraRespond = null;
            HttpWebResponse response = null;
            string URI = TeltaraConfig.Url;
            // Captured before the cut below, so the post still carries the full Data.
            string data = ObjectFactory.JsonSerializeWithFormat(request);
            if (request.Data.Length > 100)
            {
                request.Data = request.Data.Substring(0, 100);
            }
            string logData = ObjectFactory.JsonSerializeWithFormat(request);
            Logger.GetRoot().Info(string.Format("车场服务器上报兰州市停建中心车辆离场信息URL:{0},数据：{1}", URI, logData));
            try
            {
                // Only the post is guarded here; a null request.Data or a serialisation error
                // above is not caught and reaches the caller.
                response = HttpHelper.CreatePostHttpResponse(URI, data, TeltaraConfig.UploadCarOutTimeout);
               
            }
            catch (WebException exception)
            {
                Logger.GetRoot().Error("车场服务器无法上报多辆车辆离场数据", exception);
                teltaraRespond = new TeltaraResponse(-300);
            }
            catch (Exception ex)
            {
                Logger.GetRoot().Error("车场服务器无法上报车辆离场数据", ex);
                teltaraRespond = new TeltaraResponse(-300);
            }
            try
            {
                // The response is read only when the post succeeded; otherwise the -300 set above
                // is returned.
                if (teltaraRespond == null)
                {
                    string stringFromStream = HttpHelper.GetResponseString(response);
                    Logger.GetRoot().Info("车场服务器上报兰州市停建中心车辆离场信息的返回结果：\r\n" + stringFromStream);
                    if (stringFromStream.contains("code"))
                    {
                        return ObjectFactory.JsonDeserialize<TeltaraResponse>(stringFromStream);
                    }
                    TeltaraSynchronizeResponse orgin = ObjectFactory.JsonDeserializeWithFormat<TeltaraSynchronizeResponse>(stringFromStream);
                    if (orgin != null)
                    {
                        string deData = SecurityUtil.Decode3Des(orgin.Data, TeltaraConfig.Key);
                        Logger.GetRoot().Info("3des解密车场服务器上报车辆离场信息返回数据：" + deData);
                        teltaraRespond = ObjectFactory.JsonDeserialize<TeltaraResponse>(deData);
                    }
                    else
                    {
                        throw new Exception("无法解析车场服务器上报车辆离场信息同步参数的结果");
                    }

                }
            }
            catch (Exception ex)
            {
                Logger.GetRoot().Error("无法解析车场服务器上报车辆离场数据的结果", ex);
                teltaraRespond = new TeltaraResponse(-300);
            }
            return teltaraRespond;
        }

        /// <summary>
        /// Same shape as UpLoadCarOut, using the UploadParkLotTimeout setting.
        /// </summary>
        public TeltaraResponse UpLoadParkLot(TeltaraRequest request)
        {
            TeltaraResponse teltaraRespond = null;
            HttpWebResponse response = null;
            string URI = TeltaraConfig.Url;
            string data = ObjectFactory.JsonSerializeWithFormat(request);
            if (request.Data.Length > 100)
            {
                request.Data = request.Data.Substring(0, 100);
            }
            string logData = ObjectFactory.JsonSerializeWithFormat(request);
            // The placeholders are reversed against the argument order, so the URL still prints
            // before the data.
            Logger.GetRoot().Info(string.Format("车场服务器上报兰州市停建中心车位状况信息URL:{1}, 数据:{0}", logData, URI));
            try
            {
                // A post failure leaves response null and teltaraRespond at -300, so the read
                // below is skipped.
                response = HttpHelper.CreatePostHttpResponse(URI, data, TeltaraConfig.UploadParkLotTimeout);
               
            }
            catch (WebException exception)
            {
                Logger.GetRoot().Error("车场服务器无法上报车位状况数据", exception);
                teltaraRespond = new TeltaraResponse(-300);
            }
            catch (Exception ex)
            {
                Logger.GetRoot().Error("车场服务器无法上报车位状况数据", ex);
                teltaraRespond = new TeltaraResponse(-300);
            }
            try
            {
                if (teltaraRespond == null)
                {
                    string stringFromStream = HttpHelper.GetResponseString(response);
                    Logger.GetRoot().Info("车场服务器上报兰州市停建中心车位状况信息的返回结果：\r\n" + stringFromStream);
                    if (stringFromStream.contains("code"))
                    {
                        return ObjectFactory.JsonDeserialize<TeltaraResponse>(stringFromStream);
                    }
                    TeltaraSynchronizeResponse orgin = ObjectFactory.JsonDeserializeWithFormat<TeltaraSynchronizeResponse>(stringFromStream);
                    // A null envelope is raised as an exception and handled by the catch below as
                    // -300.
                    if (orgin != null)
                    {
                        string deData = SecurityUtil.Decode3Des(orgin.Data, TeltaraConfig.Key);
                        Logger.GetRoot().Info("3des解密车场服务器上报车位状况信息返回数据：" + deData);
                        teltaraRespond = ObjectFactory.JsonDeserialize<TeltaraResponse>(deData);
                    }
                    else
                    {
                        throw new Exception("无法解析车场服务器上报车位状况信息同步参数的结果");
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.GetRoot().Error("无法解析车场服务器上报车位状况数据的结果", ex);
                teltaraRespond = new TeltaraResponse(-300);
            }
            return teltaraRespond;
        }

        /// <summary>
        /// Handover report following the UpLoadCarOut shape with the UploadHandOverTimeout setting.
        /// It returns -300 on any post, read or decrypt failure rather than throwing, except for
        /// errors raised before the first try.
        /// </summary>
        public TeltaraResponse UploadHandOver(TeltaraRequest request)
        {
            TeltaraResponse teltaraRespond = null;
            HttpWebResponse response = null;
            string URI = TeltaraConfig.Url;
            string data = ObjectFactory.JsonSerializeWithFormat(request);
            // Cuts Data before sending, but data above already holds the full serialised body.
            if (request.Data.Length > 100)
            {
                request.Data = request.Data.Substring(0, 100);
            }
            string logData = ObjectFactory.JsonSerializeWithFormat(request);
            // Same reversed placeholders as the parking-space report, so the URL is printed first.
            Logger.GetRoot().Info(string.Format("车场服务器上报兰州市停建中心收费员交班URL:{1}, 数据:{0}", logData, URI));
            try
            {
                response = HttpHelper.CreatePostHttpResponse(URI, data, TeltaraConfig.UploadHandOverTimeout);
               
            }
            catch (WebException exception)
            {
                Logger.GetRoot().Error("车场服务器无法上报收费员交班数据", exception);
                teltaraRespond = new TeltaraResponse(-300);
            }
            catch (Exception ex)
            {
                Logger.GetRoot().Error("车场服务器无法上报收费员交班数据", ex);
                teltaraRespond = new TeltaraResponse(-300);
            }
            try
            {
                if (teltaraRespond == null)
                {
                    string stringFromStream = HttpHelper.GetResponseString(response);
                    Logger.GetRoot().Info("车场服务器上报兰州市停建中心收费员交班信息的返回结果：\r\n" + stringFromStream);
                    if (stringFromStream.contains("code"))
                    {
                        return ObjectFactory.JsonDeserialize<TeltaraResponse>(stringFromStream);
                    }
                    TeltaraSynchronizeResponse orgin = ObjectFactory.JsonDeserializeWithFormat<TeltaraSynchronizeResponse>(stringFromStream);
                    if (orgin != null)
                    {
                        // A decryption failure raises inside the try and is logged as a parse
                        // failure with -300.
                        string deData = SecurityUtil.Decode3Des(orgin.Data, TeltaraConfig.Key);
                        Logger.GetRoot().Info("3des解密车场服务器上报收费员交班信息返回数据：" + deData);
                        teltaraRespond = ObjectFactory.JsonDeserialize<TeltaraResponse>(deData);
                    }
                    else
                    {
                        throw new Exception("无法解析车场服务器上报收费员交班信息同步参数的结果");
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.GetRoot().Error("无法解析车场服务器上报收费员交班数据的结果", ex);
                teltaraRespond = new TeltaraResponse(-300);
            }
            // Reached when the reply needed decryption or when any step failed; a plain reply
            // containing "code" has already returned earlier.
            return teltaraRespond;
        }
    }
}
