/*
 * Receives a subsystem's status report as JSON with a plain "code" and an AES-encrypted "data"
 * field. The code is looked up through the subsystem info service. The registered subsystem's
 * communication password then decrypts data into JSON holding funcType and status, which is saved
 * against the subsystem's AutoID. Every outcome is written as a ResJsonPacket: a CAException keeps
 * its code and message, while any other exception becomes code 500 with a generic message and is
 * logged.
 */
using ObjectFactory = tordenia.Util.ObjectFactory;
using ResResult = tordenia.CATone.WSModel.ResResult;
using Logger = tordenia.Util.Logger;
using tordenia.os.Util.CaCenter;
using System;
using System.Web;
using System.Web.SessionState;
using Newtonsoft.Json.Linq;

using tordenia.os.Util;
using tordenia.Util;
using tordenia.Util.Packets;
using tordenia.CATone.Common;
using tordenia.CATone.WSModel;
using tordenia.CATone.WSProxy;

namespace tordenia.CATone.Web.Api
{
   /// <summary>
    /// 保存子系统运行状态
   /// </summary>
    public class SubSystemStateSave : PageBase
    {
        public override void Post(string postData)
        {
            ResJsonPacket pkResult = null;
            try
            {
                if (string.IsNullOrEmpty(postData))
                {
                    throw new CAException(500, "参数为空");
                }

                JObject requestParam = JObject.Parse(postData);

                // Missing keys and empty values both give code 500 before any service is called.
                if (requestParam["code"] == null || requestParam["data"] == null)
                {
                    throw new CAException(500, "参数为空");
                }

                string code = requestParam["code"].ToString();
                string cipherData = requestParam["data"].ToString();
                if (string.IsNullOrEmpty(code))
                {
                    throw new CAException(500, "子系统代码为空");
                }

                if (string.IsNullOrEmpty(cipherData))
                {
                    throw new CAException(500, "数据为空");
                }

                SubSystemInfoModel subSystem = null;
                CAToneSubSystemInfoWebService subSystemInfoWebService = ObjectFactory.GetWebService<CAToneSubSystemInfoWebService>();

                //验证code有效性
                ResResult result = subSystemInfoWebService.GetSubSystemInfoByCode(code);
                if (result.ErrCode == 0)
                {
                    // A lookup that succeeds with no data means the code is not registered, which
                    // is reported as code 3. A service error passes its own code and message
                    // through.
                    if (result.Data == null)
                    {
                        throw new os.Util.CAException(3, "子系统未注册");
                    }
                    else
                    {
                        subSystem = result.Data as SubSystemInfoModel;
                    }
                }
                else
                {
                    throw new os.Util.CAException(result.ErrCode, result.ErrMsg);
                }

                CAToneSubSystemStateWebService systemStateWebService = ObjectFactory.GetWebService<CAToneSubSystemStateWebService>();

                // The decryption uses AES in ECB mode with PKCS7 padding, keyed by this
                // subsystem's ComPassword, so the code lookup above must succeed first.
                string jsonData = SecurityUtil.DecryptByAesEcbPKCS7(cipherData, subSystem.ComPassword, "");
                
                JObject param = JObject.Parse(jsonData);

                SubSystemStateModel paramModel = new SubSystemStateModel();
                paramModel.SysID = subSystem.AutoID;
                paramModel.FuncType = param["funcType"].ToString();
                // A missing funcType or status, or a status that is not an integer, throws and is
                // answered with the generic 500 error.
                paramModel.State = int.Parse(param["status"].ToString());

                result = systemStateWebService.SaveSubSystemState(paramModel);
                if (result.ErrCode == 0)
                {
                    pkResult = new ResJsonPacket(true, 0, "保存成功");
                }
                else
                {
                    throw new os.Util.CAException(result.ErrCode, result.ErrMsg);
                }
            }
            catch (tordenia.os.Util.CAException ex)
            {
                pkResult = new ResJsonPacket(false, ex.Code, ex.Message);
            }
            catch (Exception ex)
            {
                pkResult = new ResJsonPacket(false, 500, "保存子系统运行状态时出现错误");

                Logger.GetRoot().Error("保存子系统运行状态时出现错误：", ex);
            }

            Response.Write(pkResult.ToJObject().ToString());
        }
    }
}
