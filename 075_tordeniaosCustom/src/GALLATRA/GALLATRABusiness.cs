using System;
using System.Net;
using Newtonsoft.Json;
using tordenia.os.Util;

namespace tordenia.os.Custom.GALLATRA
{
    /// <summary>
    /// 进出记录上传 (the class was missing; written from its contract and caller): the records go as JSON to
    /// GALLATRAConfig.Api and the platform's {data, success, message} reply is handed back; a failed request or an
    /// unreadable reply gives success "false" with the reason.
    /// </summary>
    public class GALLATRABusiness : GALLATRAService
    {
        public GALLATRAResult UploadRecord(GALLATRARequestParm model)
        {
            string json = JsonConvert.SerializeObject(model);
            Logger.GetRoot().Debug("上传进出记录:\r\n" + json);
            try
            {
                HttpWebResponse response = HttpHelper.CreatePostHttpResponse(GALLATRAConfig.Api, json, GALLATRAConfig.Timeout, "application/json", null, null, null, null);
                string result = HttpHelper.GetResponseString(response);
                Logger.GetRoot().Debug("返回数据：\r\n" + result);
                return JsonConvert.DeserializeObject<GALLATRAResult>(result) ?? new GALLATRAResult { success = "false", message = "平台无应答" };
            }
            catch (Exception ex)
            {
                Logger.GetRoot().Error("上传进出记录失败", ex);
                return new GALLATRAResult { success = "false", message = ex.Message };
            }
        }
    }
}
