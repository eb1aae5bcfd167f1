/*
 * Receives JSON commands and dispatches on the code field. Con_Code requests are parsed into a
 * car-certificate sync and passed, with a default area name, to DalladexService.SyncCarUserInfo.
 * Pic_Code requests are parsed into a picture query and passed to RespCarIOPicture. Any other code
 * gets retcode "9999". Every reply is a ResponseResult stamped with the current local time and
 * sent through ReturnDorretraParkRes, which logs it. The two Convert helpers build typed
 * RequestModel objects from the raw body and return null on any parse error, which the caller
 * answers as missing or bad parameters.
 */
using System;
using System.Web.Http;
using tordenia.os.Custom.Dorretra;
using tordenia.os.Util;
using Newtonsoft.Json.Linq;
using Config = tordenia.os.Util.Config;

namespace tordenia.WSConsole.Controllers
{
    /// <summary>
    ///     反诈平台 00002-车辆停车场
    /// </summary>
    public class DorretraParkController : ApiController
    {
        /// <summary>
        /// Resolved once per controller instance in the constructor.
        /// </summary>
        private readonly DalladexService _szgaService;

        public DorretraParkController()
        {
            _szgaService = ObjectFactory.GetService<DalladexService>();
        }

        /// <summary>
        ///     00002车辆
        /// </summary>
        /// <param name="req"></param>
        /// <returns></returns>
        [HttpPost]
        public ResponseResult Post([FromBody] JObject req)
        {
            Logger.GetRoot().InfoFormat("第三方传入的参数：{0}", Newtonsoft.Json.JsonConvert.SerializeObject(req));
            // A null body gets retcode "9999" with empty code and cmd.
            if (null == req)
                return ReturnDorretraParkRes(new ResponseResult
                {
                    code = "",
                    cmd = "",
                    time = DateTime.Now.ToString(),
                    retcode = "9999",
                    retmsg = "请求参数为空",
                    data = null
                });

            // A body without a code key makes ToString throw here, before either branch is tried.
            if (req["code"].ToString() == DalladexConfig.Con_Code)
            {
                var param = ConvertToSyncCarUserRequest(req);
                // A null model from a parse failure, a null param or an empty code all give
                // retcode "9999". The null-conditional reads leave code and cmd null in the reply
                // when parsing failed.
                if (param == null || param.param == null || param.code == "")
                    return ReturnDorretraParkRes(new ResponseResult
                    {
                        code = param?.code,
                        cmd = param?.cmd,
                        time = DateTime.Now.ToString(),
                        retcode = "9999",
                        retmsg = "参数缺失或错误",
                        data = null
                    });

                // The default area name comes from the config key Dorretra.right.default and falls
                // back to "地面" when that key is missing or empty.
                var defaultAreaName = Config.Get("Dorretra.right.default");
                if (string.IsNullOrEmpty(defaultAreaName))
                {
                    defaultAreaName = "地面";
                }

                var result = _szgaService.SyncCarUserInfo(param, defaultAreaName);
                // Retcode "0" means success, and the reply carries the service's data. Any other
                // retcode is passed back together with the service's own message.
                if (result.retcode == "0")
                    return ReturnDorretraParkRes(new ResponseResult
                    {
                        code = DalladexConfig.Con_Code,
                        cmd = "sendcarinfo",
                        time = DateTime.Now.ToString(),
                        retcode = "0",
                        retmsg = "同步车证信息成功！",
                        data = result.data
                    });
                return ReturnDorretraParkRes(new ResponseResult
                {
                    code = DalladexConfig.Con_Code,
                    cmd = "sendcarinfo",
                    time = DateTime.Now.ToString(),
                    retcode = result.retcode,
                    retmsg = result.retmsg,
                    data = null
                });
            }

            // Reached only when the code is not Con_Code.
            if (req["code"].ToString() == DalladexConfig.Pic_Code)
            {
                var param = ConvertToRespCarIOPicRequest(req);
                if (param == null || param.param == null || param.code == "")
                    return ReturnDorretraParkRes(new ResponseResult
                    {
                        code = param?.code,
                        cmd = param?.cmd,
                        time = DateTime.Now.ToString(),
                        retcode = "9999",
                        retmsg = "参数缺失或错误",
                        data = null
                    });

                // Both replies in this branch put Con_Code in the code field. On failure, a fixed
                // message takes the place of the service's retmsg.
                var result = _szgaService.RespCarIOPicture(param);
                if (result.retcode == "0")
                    return ReturnDorretraParkRes(new ResponseResult
                    {
                        code = DalladexConfig.Con_Code,
                        cmd = "getpicture",
                        time = DateTime.Now.ToString(),
                        retcode = "0",
                        retmsg = "返回车辆通行照片路径成功！",
                        data = result.data
                    });
                return ReturnDorretraParkRes(new ResponseResult
                {
                    code = DalladexConfig.Con_Code,
                    cmd = "getpicture",
                    time = DateTime.Now.ToString(),
                    retcode = result.retcode,
                    retmsg = "返回车辆通行照片路径失败！",
                    data = null
                });
            }
            
            // An unrecognised code is echoed back with retcode "9999".
            return ReturnDorretraParkRes(new ResponseResult
            {
                code = req["code"].ToString(),
                cmd = "",
                time = DateTime.Now.ToString(),
                retcode = "9999",
                retmsg = "无法识别的参数命令！",
                data = null
            });
        }

        #region 公用方法，记录日志返回值等

        /// <summary>
        /// Every reply, successful or not, is logged at error level with its code and message
        /// before it is returned.
        /// </summary>
        private ResponseResult ReturnDorretraParkRes(ResponseResult res)
        {
            Logger.GetRoot().ErrorFormat("code:[{0}, msg:[{1}]]", res.code, res.retmsg);
            return res;
        }

        #endregion 公用方法，记录日志返回值等

        #region Parameter Transform

        /// <summary>
        ///     JSON数据转换为车证同步请求实体
        /// </summary>
        /// <param name="req">JSON数据，包含请求参数信息</param>
        /// <returns>车证同步请求实体对象</returns>
        private RequestModel<CarCertData> ConvertToSyncCarUserRequest(JObject req)
        {
            // A missing code, cmd, time or param key, or a param that does not deserialize into
            // CarCertData, throws. The stack trace is logged and null is returned.
            try
            {
                var model = new RequestModel<CarCertData>();
                model.code = req["code"].ToString();
                model.cmd = req["cmd"].ToString();
                model.time = req["time"].ToString();
                // param is taken as JSON text and deserialized separately. A JSON object gives its
                // serialized form, and a string value gives the raw string.
                var param = req["param"].ToString();
                var cert = ObjectFactory.JsonDeserialize<CarCertData>(param);
                model.param = cert;
                return model;
            }
            catch (Exception ex)
            {
                Logger.GetRoot().ErrorFormat("参数错误：{0}", ex.StackTrace);
                return null;
            }
        }

        
        /// <summary>
        ///     JSON数据转换为车辆通行照片请求实体
        /// </summary>
        /// <param name="req">JSON数据，包含请求参数信息</param>
        /// <returns>车辆通行照片请求实体对象</returns>
        private RequestModel<ParkCarIOPicture> ConvertToRespCarIOPicRequest(JObject req)
        {
            // Same rules as the car-certificate converter, but param deserializes into
            // ParkCarIOPicture.
            try
            {
                var model = new RequestModel<ParkCarIOPicture>();
                model.code = req["code"].ToString();
                model.cmd = req["cmd"].ToString();
                model.time = req["time"].ToString();
                var param = req["param"].ToString();
                var picinfo = ObjectFactory.JsonDeserialize<ParkCarIOPicture>(param);
                model.param = picinfo;
                return model;
            }
            catch (Exception ex)
            {
                Logger.GetRoot().ErrorFormat("参数错误：{0}", ex.StackTrace);
                return null;
            }
        }
        #endregion
    }

}
