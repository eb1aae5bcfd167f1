/*
 * Serves a car-park real-time status query as an ASP.NET page. Page_Load runs three steps in a
 * fixed order: ParseRequestInfo builds the request object and a response preset to "0000",
 * ValidateSign checks the signature, and DoRequest does the work. Each step runs only while
 * ErrCode is still "0000". Any exception is turned into a "999" code with a message and logged.
 * The response object is shared state: DoRequest fills it in, and Page_Load always serializes it
 * to JSON, writes it and ends the response. Subclasses supply GetKey for the per-car-park signing
 * key and DoRequest for the query itself.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Xml.Serialization;
using System.Data.SqlClient;
using log4net;
using tordenia.Util;
using PageParser = tordenia.Util.PageParser;


namespace tordenia.UmsService.UmsParking
{
    /// <summary>
    /// 实时状态查询处理类
    /// </summary>
    public abstract class UmsParkingRealtimeStatusQueryPage : Page
    {
        //商户请求参数的实体
        private UmsParkingRequest umsParkingRequest;
        //应答给商户的实体
        private UmsParkingResponse2 umsParkingResponse;

        /// <summary>
        /// 返回请求字符串的字符编码(只读)
        /// </summary>
        protected virtual string Charset
        {
            // Returns the fixed string "UTF-8". It is virtual, so a subclass can report another
            // encoding.
            get { return "UTF-8"; }
        }

        /// <summary>
        /// Http Post过来转化后的请求对象
        /// </summary>
        protected virtual UmsParkingRequest UmsParkingRequest
        {
            // ParseRequestInfo always stores an UmsParkingRealtimeStatusQueryRequest here.
            // ValidateSign relies on that when it casts.
            get { return this.umsParkingRequest; }
            set { this.umsParkingRequest = value; }
        }

        /// <summary>
        /// 处理完请求后返回的应答对象
        /// </summary>
        protected virtual UmsParkingResponse2 UmsParkingResponse
        {
            get { return this.umsParkingResponse; }
            set { this.umsParkingResponse = value; }
        }

        /// <summary>
        /// 获取指定参数的停车场私钥
        /// </summary>
        /// <param name="parkCode">停车场编号</param>
        /// <returns>私钥</returns>
        protected abstract string GetKey(string parkCode);

        /// <summary>
        /// 处理交易请求的抽象方法
        /// </summary>
        protected abstract bool DoRequest();

        /// <summary>
        /// 页面加载的处理
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            //从request流中解析请求
            try
            {
                // If parsing fails, the catch replaces the response with a new "999" object. The
                // later "0000" checks then skip signature validation and DoRequest, and only the
                // error reply is written.
                ParseRequestInfo();
            }
            catch (Exception ex)
            {
                //有异常则返回错误
                this.UmsParkingResponse = new UmsParkingResponse2("999", "把请求内容解析成对象时出现错误");

                Logger.GetRoot().Error("在银联智慧通行停车场实时状态查询中把请求内容解析成对象时出现错误。", ex);
            }

            //验证签名
            if (this.UmsParkingResponse.ErrCode == "0000")
            {
                // A false result and an exception both become "999". They are told apart only by
                // the message and the log entry.
                try
                {
                    if (!ValidateSign())
                    {
                        this.UmsParkingResponse.ErrCode = "999";
                        this.UmsParkingResponse.ErrMsg = "签名非法";

                        Logger.GetRoot().Error("在银联智慧通行停车场实时状态查询中签名非法。");
                    }
                }
                catch (Exception ex)
                {
                    this.UmsParkingResponse.ErrCode = "999";
                    this.UmsParkingResponse.ErrMsg = "验证签名时出现错误";

                    Logger.GetRoot().Error("在银联智慧通行停车场实时状态查询中验证签名时出现错误。", ex);
                }
            }

            //处理请求
            if (this.UmsParkingResponse.ErrCode == "0000")
            {
                try
                {
                    // The bool returned by DoRequest is not read. Any failure it needs to report
                    // must be written into UmsParkingResponse, which is serialized below whatever
                    // it contains.
                    DoRequest();
                }
                catch (Exception ex)
                {
                    this.UmsParkingResponse.ErrCode = "999";
                    this.UmsParkingResponse.ErrMsg = "处理请求时出现错误";

                    Logger.GetRoot().Error("在银联智慧通行停车场实时状态查询中处理请求时出现错误。", ex);
                }
            }
            //应答给商户
            string responseJson = ObjectFactory.JsonSerializeWithFormat<UmsParkingResponse2>(this.UmsParkingResponse);

            // The JSON is logged before it is written, so every reply, including error replies,
            // appears in the info log.
            Logger.GetRoot().Info(string.Format("在银联智慧通行停车场实时状态查询中应答：{0}", responseJson));

            Context.Response.Write(responseJson);
            // Ending the response stops any further page output from being appended after the
            // JSON.
            Context.Response.End();
        }

        /// <summary>
        /// 验证签名
        /// </summary>
        /// <returns>true-签名通过，false-签名不通过</returns>
        protected virtual bool ValidateSign()
        {
            //取得停车场的私钥
            string key = GetKey(((UmsParkingRealtimeStatusQueryRequest)UmsParkingRequest).ParkCode);

            // 验证签名是否合法
            bool result = UmsParkingTradeUtil.ValidateSignNoUrlConvert(key, this.UmsParkingRequest, this.UmsParkingRequest.Sign);

            // The key comes from GetKey for the request's ParkCode. The check is done by
            // UmsParkingTradeUtil.ValidateSignNoUrlConvert over the whole request object and its
            // Sign. If the request is not an UmsParkingRealtimeStatusQueryRequest, the cast
            // throws, and Page_Load reports that as "验证签名时出现错误".
            return result;
        }

        /// <summary>
        /// 从Request中解析请求信息
        /// </summary>
        private void ParseRequestInfo()
        {
            //取得http post请求流
            PageParser parser = new PageParser(Context, PageContentType.Json);
            // The body is parsed as JSON before any parameter is read. The JSON field names appId,
            // parkId and signature differ from the property names they fill.
            parser.Parse();

            //appId
            string appId = parser.GetParameter("appId").ToString();

            //停车场编号
            string parkCode = parser.GetParameter("parkId").ToString();

            //检验请求数据合法性：字段为空检验
            //验签名
            string signature = parser.GetParameter("signature").ToString();

            // The fields are checked in this order, and the first empty one throws. A body missing
            // both parkId and signature therefore reports only parkId.
            if (string.IsNullOrEmpty(appId))
            {
                throw new Exception("appId is null or empty");
            }

            if (string.IsNullOrEmpty(parkCode))
            {
                throw new Exception("parkId is null or empty");
            }

            if (string.IsNullOrEmpty(signature))
            {
                throw new Exception("signature is null or empty");
            }

            //构造请求对象
            UmsParkingRealtimeStatusQueryRequest umsParkingRealtimeStatusQueryRequest = new UmsParkingRealtimeStatusQueryRequest();

            umsParkingRealtimeStatusQueryRequest.AppId = appId;
            umsParkingRealtimeStatusQueryRequest.ParkCode = parkCode;
            umsParkingRealtimeStatusQueryRequest.Sign = signature;

            // The request is stored only after all three checks pass, so a failed parse never
            // leaves a half-built request behind.
            this.UmsParkingRequest = umsParkingRealtimeStatusQueryRequest;

            //创建响应对象
            this.UmsParkingResponse = new UmsParkingResponse2();
            // "0000" is the success marker that lets Page_Load continue to signature validation.
            // It is set only on the path where parsing succeeds.
            this.UmsParkingResponse.ErrCode = "0000";
        }
    }
}
