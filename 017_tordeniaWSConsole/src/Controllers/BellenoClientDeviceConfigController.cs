/*
 * Receives a device parameter query as a POST, reads the raw body into a request object, maps its
 * device code to a controller number and looks up the matching video controller record. Through
 * the vendor-specific face service it may set the device clock and reset the device to factory
 * defaults, then adds the configured device version to the response. Every outcome, failures
 * included, is logged and returned in the same response object.
 */
using System;
using System.Web.Http;
using Newtonsoft.Json.Linq;
using tordenia.os.Util;
using Newtonsoft.Json;
using tordenia.os.Custom.Belleno;
using tordenia.os.Pub.User;
using tordenia.os.Pub.VideoCtrl;
using tordenia.os.Pub.SDK;
using tordenia.os.Pub.SDK.FaceDevice;
using HttpResponseException = tordenia.os.Util.HttpResponseException;

namespace tordenia.WSConsole.Controllers
{
    /// <summary>
    /// 设备参数配置查询
    /// </summary>
    public class BellenoClientDeviceConfigController : ApiController
    {
        public BellenoClientDeviceConfigController()
        {
        }

        /// <summary>
        /// 查询接口
        /// </summary>
        /// <param name="req"></param>
        /// <returns></returns>
        [HttpPost]
        public object Post([FromBody]JObject req, string productCode)
        {
            ResResult res = new ResResult();
            BellenoDeviceQueryResponse hzRes = new BellenoDeviceQueryResponse();
            hzRes.Data = new DeviceQueryData();
            try
            {
                // The body is read again as a raw string and deserialized below, so the bound req
                // parameter does not drive the logic.
                string content = Request.Content.ReadAsStringAsync().Result;
                Logger.GetRoot().Info($"杭州公租房的请求:{Request.RequestUri.OriginalString}\r\n{content}");

                VideoCtrlService vcService = ObjectFactory.GetService<VideoCtrlService>();
                var hzReq = ObjectFactory.JsonDeserializeWithFormat<BellenoDeviceQueryRequest>(content);
                // A blank device code skips all device work, and the response then carries only
                // its default values.
                if (!string.IsNullOrWhiteSpace(hzReq.DeviceCode))
                {
                    string controllerNo = BellenoUtil.GetDeviceId(hzReq.DeviceCode);
                    VideoCtrlModel videoCtrlEn = vcService.GetVideoCtrlByControllerNo(controllerNo);
                    if (videoCtrlEn!=null)
                    {
                        IFaceService faceService = SDKFactory.GetFaceService(videoCtrlEn.Vendor);
                        // Only the presence of CurrentTime matters: the device is set to this
                        // server's local time, and that time is echoed back only if the SDK
                        // reports success.
                        if (!string.IsNullOrWhiteSpace(hzReq.CurrentTime))
                        {
                            DateTime dt = DateTime.Now;
                            bool ret =faceService.SetTime(videoCtrlEn.Address, videoCtrlEn.PortNo, videoCtrlEn.Password, videoCtrlEn.DeviceID, dt);
                            if (ret)
                            {
                                hzRes.Data.CurrentTime = dt.ToString("yyyy-MM-dd HH:mm:ss");
                            }
                        }
                        // A value of 1 requests a reset. The result maps SDK code "0" to 1 and any
                        // other code to 2, and a missing "code" key throws into the general catch.
                        if (hzReq.ResetFactory==1)
                        {
                            JObject jres = faceService.SetFactoryDefault(videoCtrlEn.Address, videoCtrlEn.PortNo, videoCtrlEn.Password);
                            hzRes.Data.ResetFactory = jres["code"].ToString() == "0" ? 1 : 2;
                        }

                        hzRes.Data.DeviceVersion = Config.Get("Belleno.DeviceVersion");
                    }
                    else
                    {
                        hzRes.ErrCode = 500;
                        hzRes.ErrMsg = $"不存在该设备:{controllerNo}";
                    }
                }
                

                res.ErrCode = 0;
                res.Success = true;

            }
            catch (HttpResponseException ex)
            {
                // This exception type only sets the error message. Unlike other exceptions, it is
                // not logged as an error.
                hzRes.ErrCode = 500;
                hzRes.ErrMsg = ex.Message;
            }
            catch (Exception ex)
            {
                hzRes.ErrCode = 500;
                hzRes.ErrMsg = ex.Message;
                Logger.GetRoot().Error("杭州公租房的设备参数配置查询请求失败", ex);
            }

            Logger.GetRoot().Info($"杭州公租房的设备参数配置查询应答:{ObjectFactory.JsonSerializeNoFormat(hzRes)}");

            return hzRes;
        }


    }
}
