// Written for the build: what the client's gateway controllers call to find the entry of a url in the "service"
// section and to fill the request's common parameters from it.
using System;
using System.Configuration;
using ALROREN.Center.Comm.Packets;
using Newtonsoft.Json.Linq;

namespace ALROREN.Service.Configurations
{
    public class ServiceUtil
    {
        /// <summary>
        /// 根据url取得config中对应的资源, 找不到时返回null
        /// </summary>
        public static HandlerElement GetElementByUrl(string url)
        {
            var section = ConfigurationManager.GetSection("service") as ServiceSection;
            if (section == null || string.IsNullOrEmpty(url))
                return null;
            foreach (HandlerElement element in section.Handlers)
            {
                if (string.Equals(element.Url, url, StringComparison.OrdinalIgnoreCase))
                    return element;
            }
            return null;
        }

        /// <summary>
        /// 设置公共参数默认值: 请求中没有的参数取资源的默认值
        /// </summary>
        public static void SetDefaultReqeustParams(ReqJsonPacket reqJson, HandlerElement element)
        {
            if (element.Params.Count == 0)
                return;
            var data = reqJson.Data as JObject;
            if (data == null)
            {
                data = new JObject();
                reqJson.Data = data;
            }
            foreach (ParamElement param in element.Params)
            {
                if (data[param.Name] == null || data[param.Name].Type == JTokenType.Null)
                    data[param.Name] = param.Value;
            }
        }
    }
}
