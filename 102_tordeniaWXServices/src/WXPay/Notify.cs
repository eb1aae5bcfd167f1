/*
 * Base for WeChat Pay asynchronous notification handlers bound to an ASP.NET Page. A subclass
 * reads the POSTed XML body in one of two ways. GetNotifyData verifies the signature with
 * WXPayUtil.PartnerKey while parsing. GetNotifyDataNotCheckSign only parses, and CheckSign can be
 * called afterwards with a key chosen later, for example once UpdateMerchantInfo has set the
 * merchant. ProcessNotify is the override point for acting on the data. On any parse or signature
 * failure these methods write a return_code FAIL XML reply to the page and end the response, so
 * the request stops there.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Text;
using System.Web;
using System.Web.UI;
using System.IO;
using tordenia.Util;
namespace tordenia.WXServices.WXPay
{
    /// <summary>
    /// 通用通知接口
    /// </summary>
    public class Notify
    {
        #region 字段
        private Page m_Page;
        /// <summary>
        /// Set to a fresh instance by the constructor; the base UpdateMerchantInfo leaves it
        /// unchanged, so any filling is up to subclasses.
        /// </summary>
        private WXMerchantInfo m_merchantInfo;
        #endregion

        #region 属性
        public Page page
        {
            get { return m_Page; }
            set { m_Page = value; }
        }

        public WXMerchantInfo MerchantInfo
        {
            get { return m_merchantInfo; }
            set { m_merchantInfo = value; }
        }
        #endregion

        public Notify(Page page)
        {
            this.page = page;
            this.MerchantInfo = new WXMerchantInfo();
        }

        /// <summary>
        /// 接收从微信后台POST过来的数据
        /// </summary>
        /// <returns>微信后台POST过来的对象数据</returns>
        public WxPayData GetNotifyData()
        {
            //接收从微信后台POST过来的数据
            Stream s = page.Request.InputStream;
            // The body is read in 1024-byte chunks through one Decoder, which carries a partial
            // multi-byte UTF-8 sequence over to the next read, so a character split between chunks
            // still decodes correctly.
            int count = 0;
            byte[] buffer = new byte[1024];
            Decoder decoder = Encoding.UTF8.GetDecoder();
            StringBuilder builder = new StringBuilder();
            while ((count = s.Read(buffer, 0, 1024)) > 0)
            {
                char[] chars = new char[decoder.GetCharCount(buffer, 0, count)];
                decoder.GetChars(buffer, 0, count, chars, 0);
                builder.Append(chars);
            }
            // The input stream is closed and disposed after reading, so the body is consumed by
            // this single call.
            s.Flush();
            s.Close();
            s.Dispose();

            Logger.GetRoot().Info("Receive data from WeChat : " + builder.ToString());
            //转换数据格式并验证签名
            WxPayData data = new WxPayData();
            try
            {
                // The partner key and the true flag make FromXml check the signature as it parses;
                // a signature mismatch surfaces as WxPayException and its message is sent back in
                // return_msg.
                data.FromXml(builder.ToString(), WXPayUtil.PartnerKey, true);
            }
            catch (WxPayException ex)
            {   //若签名错误，则立即返回结果给微信支付后台
                WxPayData res = new WxPayData();
                res.SetValue("return_code", "FAIL");
                res.SetValue("return_msg", ex.Message);
                Logger.GetRoot().Error("Sign check error : " + res.ToXml());
                page.Response.Write(res.ToXml());
                // Response.End stops the request here, so on failure the return below is not
                // reached and the caller never sees unverified data.
                page.Response.End();
            }
            catch (Exception)
            {   //若签名错误，则立即返回结果给微信支付后台
                // Other exceptions, such as malformed XML, get a generic reply, and the log
                // records the caller's IP address instead of the exception message.
                WxPayData res = new WxPayData();
                res.SetValue("return_code", "FAIL");
                res.SetValue("return_msg", "非法请求");
                Logger.GetRoot().Error("非法请求来自" + HttpHelper.GetIpAddress());
                page.Response.Write(res.ToXml());
                page.Response.End();
            }

            return data;
        }

        /// <summary>
        /// 接收从微信后台POST过来的数据
        /// </summary>
        /// <returns>微信后台POST过来的对象数据</returns>
        public WxPayData GetNotifyDataNotCheckSign()
        {
            //接收从微信后台POST过来的数据
            Stream s = page.Request.InputStream;
            int count = 0;
            byte[] buffer = new byte[1024];
            Decoder decoder = Encoding.UTF8.GetDecoder();
            StringBuilder builder = new StringBuilder();
            while ((count = s.Read(buffer, 0, 1024)) > 0)
            {
                char[] chars = new char[decoder.GetCharCount(buffer, 0, count)];
                decoder.GetChars(buffer, 0, count, chars, 0);
                builder.Append(chars);
            }
            s.Flush();
            s.Close();
            s.Dispose();

            Logger.GetRoot().Info("Receive data from WeChat : " + builder.ToString());
            //转换数据格式
            WxPayData data = new WxPayData();
            try
            {
                // No signature check happens here; the returned fields stay unverified until
                // CheckSign succeeds on them.
                data.FromXmlNotCheckSign(builder.ToString());
            }
            catch (Exception ex)
            {   
                //若解析错误，则立即返回结果给微信支付后台
                WxPayData res = new WxPayData();
                res.SetValue("return_code", "FAIL");
                res.SetValue("return_msg", ex.Message);
                Logger.GetRoot().Error("GetNotifyDataNotCheckSign error : " + res.ToXml());
                page.Response.Write(res.ToXml());
                // Ends the request like GetNotifyData, so the success log and return below run
                // only when parsing succeeded.
                page.Response.End();
            }

            Logger.GetRoot().Info("GetNotifyDataNotCheckSign success");
            return data;
        }

        /// <summary>
        /// 回调函数（根据报文事件处理自定义逻辑）
        /// </summary>
        public virtual void ProcessNotify()
        {
            
        }

        /// <summary>
        /// Hook for subclasses; the base implementation does nothing with the given info.
        /// </summary>
        public virtual void UpdateMerchantInfo(WXMerchantInfo merchantInfo)
        {

        }

        /// <summary>
        /// Verifies the signature of data already parsed by GetNotifyDataNotCheckSign against the
        /// given key. On success it returns true; on any failure it writes the same FAIL reply as
        /// GetNotifyData and ends the response.
        /// </summary>
        protected bool CheckSign(WxPayData notifyData, string key)
        {
            try
            {
                notifyData.CheckSign(key);
                Logger.GetRoot().Info("Check sign success: " + notifyData.AreaID);
            }
            catch (WxPayException ex)
            {   //若签名错误，则立即返回结果给微信支付后台
                WxPayData res = new WxPayData();
                res.SetValue("return_code", "FAIL");
                res.SetValue("return_msg", ex.Message);
                Logger.GetRoot().Error("Sign check error : " + res.ToXml());
                page.Response.Write(res.ToXml());
                page.Response.End();
                return false;
            }
            catch (Exception)
            {
                // As in GetNotifyData, an unexpected error hides its message from the reply and
                // logs the caller's IP address instead.
                WxPayData res = new WxPayData();
                res.SetValue("return_code", "FAIL");
                res.SetValue("return_msg", "非法请求");
                Logger.GetRoot().Error("非法请求来自" + HttpHelper.GetIpAddress());
                page.Response.Write(res.ToXml());
                page.Response.End();
                return false;
            }
            return true;
        }

    }
}
