/*
 * Posts a body to one fixed URI over HTTP and turns the reply into a JObject. Every Send overload
 * funnels into the four-argument Send. The parameterless one serializes the packet built and
 * signed by the four-argument constructor, the JObject one serializes compactly, and the string
 * one sets both the request and Accept types to application/json. The final Send blocks the caller
 * until the reply arrives or sendTimeout milliseconds pass.
 */
using ALROREN.Center.Comm.Packets;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Text;
using System.Threading;

namespace ALROREN.Center.Comm
{
    /// <summary>
    /// Http通信
    /// </summary>
    public class DefaultHttpCommunicate : ICommunicate
    {
        /// <summary>
        /// 发送地址
        /// </summary>
        string _uri;

        /// <summary>
        /// 请求对象
        /// </summary>
        ReqJsonPacket _req;


        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="uri">网址</param>
        public DefaultHttpCommunicate(string uri)
        {
            _uri = uri;
        }

        /// <summary>
        /// 构造函数(在下面的Send不用传入数据)
        /// </summary>
        /// <param name="branchNo">分支编号</param>
        /// <param name="uri">网址</param>
        /// <param name="pk">分支的私钥</param>
        /// <param name="data">数据</param>
        public DefaultHttpCommunicate(string branchNo, string uri, string pk, JObject data) : this(uri)
        {
            _uri = uri;
           
            // The packet is built and signed once here, so every parameterless Send posts the same
            // signed content; sending other data means creating a new instance.
            _req = new ReqJsonPacket();
            _req.From = "UT";
            _req.BranchNo = branchNo;
            _req.Data = data;
            _req.Signs(pk);
        }

        /// <summary>
        /// 发送数据
        /// </summary>
        /// <returns>返回受到的数据</returns>
        public JObject Send(int sendTimeout=5000)
        {
            // With the uri-only constructor _req is null, so this posts an empty body rather than
            // throwing.
            return Send(_req == null ? "" : _req.ToJObject().ToString(Newtonsoft.Json.Formatting.None), sendTimeout);
        }
        
        public JObject Send(JObject obj,int sendTimeout=5000)
        {
            // A null JObject is sent as an empty body, the same as a missing packet in the
            // parameterless Send.
            return Send(obj == null ? "" : obj.ToString(Newtonsoft.Json.Formatting.None), sendTimeout);
        }

        /// <summary>
        /// 发送数据
        /// </summary>
        /// <param name="data">发送数据</param>
        /// <returns>返回受到的数据</returns>
        public JObject Send(string data,int sendTimeout)
        {
            return Send(data, "application/json", "application/json", sendTimeout);
        }

        /// <summary>
        /// 发送数据
        /// </summary>
        /// <param name="data">发送的数据</param>
        /// <param name="reqContentType">发送的数据类型</param>
        /// <param name="acceptContentType">允许接收的数据类型</param>
        /// <returns>返回受到的数据</returns>
        public JObject Send(string data, string reqContentType, string acceptContentType, int sendTimeout)
        {
            // A new HttpClient is created and disposed on every call, so headers set here never
            // carry over to the next send.
            using (var client = new HttpClient())
            {
                //设置报头
                var cacheControlHeader = new CacheControlHeaderValue();
                {
                    cacheControlHeader.NoCache = true;
                }
                client.DefaultRequestHeaders.CacheControl = cacheControlHeader;

                // Add an Accept header.
                client.DefaultRequestHeaders.Accept.Add(new System.Net.Http.Headers.MediaTypeWithQualityHeaderValue(acceptContentType));

                var tokenSource = new CancellationTokenSource();
                var resp = client.PostAsync(_uri, new StringContent(data, Encoding.UTF8, reqContentType), tokenSource.Token);

                // Wait returns false once sendTimeout milliseconds pass; the pending post is
                // cancelled before the exception so it does not keep running in the background.
                if (!resp.Wait(sendTimeout))
                {
                    tokenSource.Cancel();
                    throw new Exception(string.Format("远程主机在{0}毫秒内无响应,强制结束当前请求", sendTimeout));
                }

                var result = resp.Result;
                // The HTTP status code is not checked, so whatever body comes back, on success or
                // error, is handled the same way below.
                string str = result.Content.ReadAsStringAsync().Result;

                // Empty bodies and the literal texts null and [] yield null instead of a parse
                // error; any other text that is not a JSON object makes JObject.Parse throw.
                if (!string.IsNullOrEmpty(str) && str != "null" && str != "[]")
                {
                    return JObject.Parse(str);
                }

                return null;
                 
            }
        }
    }
}
