/*
 * Receives an encrypted charging-order request as a JSON POST body and AES-decrypts its "data"
 * field. It passes the decoded request to PushQualatiaElcOrder and answers with an encrypted
 * result. Every reply, success or failure, is the serialized QualatiaElcChargingRespone encrypted
 * with the same key and IV, placed in Result.Data and written as UTF-8 JSON before the response
 * ends. An empty body, a parse or decryption error and a failed push all give Code -1 and Flag "0"
 * with a message.
 */
using tordenia.CATone.Web.Api.Qualatia;
using tordenia.CATone.WSModel;
using tordenia.CATone.WSProxy;
using tordenia.Util;
using Newtonsoft.Json.Linq;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace tordenia.CATone.Web.Api
{
    /// <summary>
    /// 国网电动汽车充电优惠信息
    /// </summary>
    public class QualatiaChargingOrder : System.Web.UI.Page
    {
        /// <summary>
        /// Holds the request JSON's top-level fields by name, filled through SetParameter; only
        /// "data" is read afterwards.
        /// </summary>
        private Hashtable _parameters;
        protected void Page_Load(object sender, EventArgs e)
        {
            string content = "";//加密字符串
            QualatiaElcChargingRespone qualatiaElcChargingRespone = new QualatiaElcChargingRespone();

            // Header encoding, content encoding and charset are all set to UTF-8 before anything
            // is written, so the JSON carrying Chinese messages is encoded and declared the same
            // way.
            Response.HeaderEncoding = Encoding.UTF8;
            Response.ContentEncoding = Encoding.UTF8;
            Response.Charset = "utf-8";
            Response.ContentType = "application/json";
            string reqData = GetPostData();
            // An empty body gets an encrypted error reply. WriteRespone ends the response, so the
            // return is only a guard.
            if (string.IsNullOrEmpty(reqData)) {
                qualatiaElcChargingRespone = new QualatiaElcChargingRespone(-1, "0", "国家电网平台请求参数为空");
                WriteRespone(qualatiaElcChargingRespone);
                return;
            }

            try
            {
                _jObjectParameters = JObject.Parse(reqData);
                _parameters = new Hashtable();
                // needAddJson is false because the pairs come from _jObjectParameters itself, and
                // writing them back would only replace the same keys with string copies.
                foreach (KeyValuePair<string, JToken> kvp in _jObjectParameters)
                {
                    this.SetParameter(kvp.Key, kvp.Value,false);
                }

                // A body without "data" makes this throw, and the generic catch turns that into
                // the failure reply.
                string dataEncrypted = _parameters["data"].ToString();

                Logger.GetRoot().Info(string.Format("国家电网平台请求的data数据,解密前：{0}",dataEncrypted));

                string data = QualatiaElcChargingUtil.AesDecrypt(dataEncrypted, QualatiaElcChargingUtil.SKey, QualatiaElcChargingUtil.IvStr);

                Logger.GetRoot().Info(string.Format("国家电网平台请求的data数据,解密后：{0}", data));


                QualatiaElcChargingRequest qualatiaElcChargingRequest = ObjectFactory.JsonDeserialize<QualatiaElcChargingRequest>(data);

                ResResult result =QualatiaElcChargingUtil.PushQualatiaElcOrder(qualatiaElcChargingRequest);

                // Only ErrCode 0 counts as success: Code 0 and Flag "1" are set, and the park id
                // and order number are echoed from the decrypted request. Otherwise the service's
                // ErrMsg is returned with Code -1 and Flag "0".
                if (result.ErrCode == 0)
                {
                    qualatiaElcChargingRespone.ParkId = qualatiaElcChargingRequest.ParkId;
                    qualatiaElcChargingRespone.OrderNo = qualatiaElcChargingRequest.OrderNo;
                    qualatiaElcChargingRespone.Code = 0;
                    qualatiaElcChargingRespone.Flag = "1";
                }
                else
                {
                    qualatiaElcChargingRespone = new QualatiaElcChargingRespone(-1, "0", result.ErrMsg);
                }

                string qualatiaElcChargingResponeStr = ObjectFactory.JsonSerializeWithFormat<QualatiaElcChargingRespone>(qualatiaElcChargingRespone);

                Logger.GetRoot().Info(string.Format("国家电网平台响应的数据,加密前：{0}", qualatiaElcChargingResponeStr));

                content = QualatiaElcChargingUtil.AesEncrypt(qualatiaElcChargingResponeStr, QualatiaElcChargingUtil.SKey, QualatiaElcChargingUtil.IvStr);

                Logger.GetRoot().Info(string.Format("国家电网平台响应的数据,加密后：{0}", content));

                Result finResult = new Result();

                finResult.Data = content;

                Context.Response.Write(ObjectFactory.JsonSerializeWithFormat<Result>(finResult));
                // Response.End stops the page by raising ThreadAbortException.
                Context.Response.End();
            }
            catch (System.Threading.ThreadAbortException)
            {
                // Rethrown so that the abort raised by Response.End is not taken for a failure by
                // the catch below, which would log an error and write a second reply.
                throw;
            }
            catch (Exception ex)
            {
                Logger.GetRoot().Error("国家电网车辆充电记录优惠失败", ex);
                WriteRespone(new QualatiaElcChargingRespone(-1, "0", "国家电网车辆充电记录优惠失败"));
            }
        }

        /// <summary>
        /// Shared error path. It serializes and encrypts with the same key and IV as the success
        /// path, wraps the result in Result.Data and ends the response, so nothing runs after it in
        /// the caller.
        /// </summary>
        private void WriteRespone(QualatiaElcChargingRespone respone)
        {
            string responeStr = ObjectFactory.JsonSerializeWithFormat<QualatiaElcChargingRespone>(respone);
            Result finResult = new Result();
            finResult.Data = QualatiaElcChargingUtil.AesEncrypt(responeStr, QualatiaElcChargingUtil.SKey, QualatiaElcChargingUtil.IvStr);
            Context.Response.Write(ObjectFactory.JsonSerializeWithFormat<Result>(finResult));
            Context.Response.End();
        }

        /// <summary>
        /// 获取post请求的原始数据
        /// </summary>
        /// <returns></returns>
        private string GetPostData()
        {
            // Reads the whole body in 1024-byte chunks until Read returns 0, decoding each chunk
            // as UTF-8, then closes the request stream.
            System.IO.Stream inputStream = Request.InputStream;// 以流的形式接收数据    

            int size = 0;
            byte[] bytes = new byte[1024];
            StringBuilder sb = new StringBuilder();
            while ((size = inputStream.Read(bytes, 0, 1024)) > 0)
            {
                sb.Append(System.Text.Encoding.UTF8.GetString(bytes, 0, size));
            }

            inputStream.Flush();
            inputStream.Close();
            inputStream.Dispose();

            Logger.GetRoot().Debug("接收国家电网平台的请求信息 : " + sb.ToString());

            return sb.ToString();
        }

        /// <summary>
        /// 向字典列表中添加参数
        /// </summary>
        /// <param name="name"></param>
        /// <param name="value"></param>
        private void SetParameter(string name, object value,bool needAddJson=true)
        {
            // Null or empty names are ignored. An existing name is removed first, so a repeated
            // name keeps the last value instead of making Hashtable.Add throw.
            if (!string.IsNullOrEmpty(name))
            {
                if (_parameters.Contains(name))
                {
                    _parameters.Remove(name);
                }

                _parameters.Add(name, value);

                // With needAddJson set, the value is also stored in _jObjectParameters as a
                // string, and the object is created on first use; value.ToString() needs a
                // non-null value.
                if (needAddJson)
                {
                    if (_jObjectParameters == null)
                    {
                        _jObjectParameters = new JObject();
                    }
                    _jObjectParameters[name] = value.ToString();
                }
            }
        }

        private JObject _jObjectParameters = null;
    }
}
