/*
 * Posts heartbeat, vehicle entry, vehicle exit and photo data to the platform's URL, each on its
 * own path. Every method encrypts a payload with PelsarexUtil.RsaCipher, then signs that cipher
 * text, serializes the envelope to JSON and posts it with PelsarexConfig.UploadHeartbeatTimeout. A
 * transport error or an unreadable reply is turned into a response object with code 0 and a
 * message, instead of being thrown. The reply body is read and deserialized only when the post
 * itself raised nothing.
 */
using tordenia.os.Pub;
using tordenia.os.Util;
using System;

namespace tordenia.os.Custom.Pelsarex
{
    public class PelsarexBusiness: PelsarexService
    {
        /// <summary>
        /// 上传心跳信息
        /// </summary>
        /// <param name="heartbeat"></param>
        /// <returns></returns>
        public PelsarexResponse UpLoadHeartbeat(PelsarexHeartbeat heartbeat)
        {
            // response doubles as a failure flag: once a catch block fills it, the body-reading
            // step below is skipped.
            PelsarexResponse response = null;
            System.Net.HttpWebResponse httpResponse = null;
            // PelsarexConfig.Url is used as a base and the method path is appended directly, so a
            // trailing slash in the configured URL yields "//Heartbeat".
            var url = PelsarexConfig.Url + "/Heartbeat";
            var request = new PelsarexRequest();
            // Sign is computed over the cipher text, not the plain heartbeat, so Cipher must be
            // set first.
            request.Cipher = PelsarexUtil.RsaCipher(heartbeat);
            request.Sign = PelsarexUtil.RsaSign(request.Cipher);
            var postdata = ObjectFactory.JsonSerializeWithFormat(request);
            Logger.GetRoot().Info(string.Format("（青山智慧停车平台）车场上报心跳-Url:{0} \r\n postdata:{1}", url, postdata));

            try
            {
                // The timeout setting is the heartbeat one, and the other three uploads reuse it
                // too.
                httpResponse = HttpHelper.CreatePostHttpResponse(url, postdata, PelsarexConfig.UploadHeartbeatTimeout, "application/json");
            }
            catch (System.Net.WebException wex)
            {
                Logger.GetRoot().Error("车场服务器无法上报心跳信息", wex);
                // For network failures, the WebException message becomes the response message,
                // with code 0.
                response = new PelsarexResponse(0, wex.Message);
            }
            catch (Exception ex)
            {
                Logger.GetRoot().Error("车场服务器无法上报心跳信息", ex);
                response = new PelsarexResponse(0, "车场服务器无法上报心跳信息");
            }
            try
            {
                // This runs only when the post succeeded. An exception from reading or parsing the
                // body is caught below and becomes a code-0 response.
                if (response == null)
                {
                    string rtn = HttpHelper.GetResponseString(httpResponse);
                    Logger.GetRoot().Info("返回数据：\r\n" + rtn);
                    response = ObjectFactory.JsonDeserialize<PelsarexResponse>(rtn);
                }
            }
            catch (Exception ex)
            {
                Logger.GetRoot().Error("无法解析车场服务器上报心跳信息的结果", ex);
                response = new PelsarexResponse(0, "无法解析车场服务器上报心跳信息的结果");
            }

            // Callers receive either the server's parsed reply or a locally built code-0 response;
            // network and parse errors are never thrown from here.
            return response;
        }

        /// <summary>
        /// 上传车辆入场信息
        /// </summary>
        /// <param name="carIn"></param>
        /// <returns></returns>
        public PelsarexResponse UpLoadCarIn(PelsarexCarInData carIn)
        {
            PelsarexResponse response = null;
            System.Net.HttpWebResponse httpResponse = null;
            // This follows the same encrypt-sign-post-parse sequence as the heartbeat, with the
            // entry data as the encrypted payload.
            var url = PelsarexConfig.Url + "/CarIn";
            var request = new PelsarexRequest();
            request.Cipher = PelsarexUtil.RsaCipher(carIn);
            request.Sign = PelsarexUtil.RsaSign(request.Cipher);
            var postdata = ObjectFactory.JsonSerializeWithFormat(request);
            Logger.GetRoot().Info(string.Format("（青山智慧停车平台）车场上报车辆入场信息-Url:{0} \r\n postdata:{1}", url, postdata));

            try
            {
                httpResponse = HttpHelper.CreatePostHttpResponse(url, postdata, PelsarexConfig.UploadHeartbeatTimeout, "application/json");
            }
            catch (System.Net.WebException wex)
            {
                Logger.GetRoot().Error("车场服务器无法上报车辆入场信息", wex);
                response = new PelsarexResponse(0, wex.Message);
            }
            catch (Exception ex)
            {
                Logger.GetRoot().Error("车场服务器无法上报车辆入场信息", ex);
                response = new PelsarexResponse(0, "车场服务器无法上报车辆入场信息");
            }
            try
            {
                if (response == null)
                {
                    string rtn = HttpHelper.GetResponseString(httpResponse);
                    // The reply is logged at Debug here, whereas the heartbeat logs it at Info.
                    Logger.GetRoot().Debug("返回数据：\r\n" + rtn);
                    response = ObjectFactory.JsonDeserialize<PelsarexResponse>(rtn);
                }
            }
            catch (Exception ex)
            {
                Logger.GetRoot().Error("无法解析车场服务器上报车辆入场信息的结果", ex);
                response = new PelsarexResponse(0, "无法解析车场服务器上报车辆入场信息的结果");
            }

            return response;
        }

        /// <summary>
        /// 上传车辆出场信息
        /// </summary>
        /// <param name="carOut"></param>
        /// <returns></returns>
        public PelsarexResponse UpLoadCarOut(PelsarexCarOutData carOut)
        {
            PelsarexResponse response = null;
            System.Net.HttpWebResponse httpResponse = null;
            // Same sequence with the exit data as the encrypted payload; failures give code-0
            // responses.
            var url = PelsarexConfig.Url + "/CarOut";
            var request = new PelsarexRequest();
            request.Cipher = PelsarexUtil.RsaCipher(carOut);
            request.Sign = PelsarexUtil.RsaSign(request.Cipher);
            var postdata = ObjectFactory.JsonSerializeWithFormat(request);
            Logger.GetRoot().Info(string.Format("（青山智慧停车平台）车场上报车辆出场信息-Url:{0} \r\n postdata:{1}", url, postdata));

            try
            {
                httpResponse = HttpHelper.CreatePostHttpResponse(url, postdata, PelsarexConfig.UploadHeartbeatTimeout, "application/json");
            }
            catch (System.Net.WebException wex)
            {
                Logger.GetRoot().Error("车场服务器无法上报车辆出场信息", wex);
                response = new PelsarexResponse(0, wex.Message);
            }
            catch (Exception ex)
            {
                Logger.GetRoot().Error("车场服务器无法上报车辆出场信息", ex);
                response = new PelsarexResponse(0, "车场服务器无法上报车辆出场信息");
            }
            try
            {
                if (response == null)
                {
                    string rtn = HttpHelper.GetResponseString(httpResponse);
                    Logger.GetRoot().Debug("返回数据：\r\n" + rtn);
                    response = ObjectFactory.JsonDeserialize<PelsarexResponse>(rtn);
                }
            }
            catch (Exception ex)
            {
                Logger.GetRoot().Error("无法解析车场服务器上报车辆出场信息的结果", ex);
                response = new PelsarexResponse(0, "无法解析车场服务器上报车辆出场信息的结果");
            }

            return response;
        }

        /// <summary>
        /// 上传图片
        /// </summary>
        /// <param name="photo"></param>
        /// <returns></returns>
        public PelsarexPhotoResponse UploadPhoto(PelsarexPhoto photo)
        {
            PelsarexPhotoResponse response = null;
            System.Net.HttpWebResponse httpResponse = null;
            var url = PelsarexConfig.Url + "/UploadPhoto";
            var request = new PelsarexPhotoRequest();
            // The cipher is built from a new, empty PelsarexPhotoRequest, and Cipher and Sign are
            // written onto the photo object.
            photo.Cipher = PelsarexUtil.RsaCipher(request);
            photo.Sign = PelsarexUtil.RsaSign(photo.Cipher);
            // The photo object itself is the posted body, so its Photo field travels alongside
            // Cipher and Sign.
            var postdata = ObjectFactory.JsonSerializeWithFormat(photo);
            Logger.GetRoot().Info(string.Format("（青山智慧停车平台）车场上报图片信息-Url:{0} \r\n postdata:{1}", url, postdata));

            try
            {
                httpResponse = HttpHelper.CreatePostHttpResponse(url, postdata, PelsarexConfig.UploadHeartbeatTimeout, "application/json");
            }
            catch (System.Net.WebException wex)
            {
                Logger.GetRoot().Error("车场服务器无法上报图片信息", wex);
                response = new PelsarexPhotoResponse(0, wex.Message);
            }
            catch (Exception ex)
            {
                Logger.GetRoot().Error("车场服务器无法上报图片信息", ex);
                response = new PelsarexPhotoResponse(0, "车场服务器无法上报图片信息");
            }
            try
            {
                if (response == null)
                {
                    string rtn = HttpHelper.GetResponseString(httpResponse);
                    Logger.GetRoot().Debug("返回数据：\r\n" + rtn);
                    // The reply is parsed as PelsarexPhotoResponse, and local failures also build
                    // that type with code 0.
                    response = ObjectFactory.JsonDeserialize<PelsarexPhotoResponse>(rtn);
                }
            }
            catch (Exception ex)
            {
                Logger.GetRoot().Error("无法解析车场服务器上报图片信息的结果", ex);
                response = new PelsarexPhotoResponse(0, "无法解析车场服务器上报图片信息的结果");
            }

            return response;
        }
    }
}
