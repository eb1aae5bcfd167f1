/*
 * Runs a scan-code check for a door controller. It loads that controller's settings, builds a
 * signature from them and the QR code, posts a form request, and parses the JSON reply into
 * CcbMJ0003. Every failure is returned as a result with SUCCESS "N" and the error message rather
 * than thrown.
 */
using System.Net;
using MELTERIA.BLL;
using System;
using ALROREN.AM.Unity;
using System.Configuration;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using ALROREN.Monitor.CaCenter;
using System.Text;

namespace ALROREN.Monitor.Services.Ccb
{
    public class CcbService : ICcbService
    {
        #region 建行门禁 - 被扫认证
        /// <summary>
        /// 建行MJ0003就餐码
        /// </summary>
        /// <param name="controllerNo"></param>
        /// <param name="qrCode"></param>
        /// <param name="orderId"></param>
        public CcbMJ0003 DiningCodeB2C(string controllerNo, string qrCode, string orderId)
        {
            CcbMJ0003 result = new CcbMJ0003();
            // This preset "Y" result is replaced by the parsed reply on the normal path.
            result = new CcbMJ0003("Y", "建行食堂码被扫认证成功");
            try
            {
                MELTERIA.Entity.Acss_CcbDoorSet ccbSet = MELTERIA.BLL.Acss_CcbDoorSet.Instance().GetModelByControllerNo(controllerNo);
                if (ccbSet == null)
                {
                    // The outer catch turns this into an "N" result.
                    throw new Exception("获取建行门禁信息失败，控制器编号：" + controllerNo);
                }

                // The signed text is the trimmed MerchantId, SCode and raw QR code joined
                // together. The result is passed twice through CcbUtil.MD5Encrypt32.
                string content = ccbSet.MerchantId.Trim() + ccbSet.SCode.Trim() + qrCode.Trim();
                Logger.Info(string.Format("建行食堂码被扫认证SIGN加密前数据：{0}", content));
                string signText = CcbUtil.MD5Encrypt32(CcbUtil.MD5Encrypt32(content));
                Logger.Info(string.Format("建行食堂码被扫认证SIGN加密后数据：{0}", signText));

                HttpWebResponse respond = null;
                // The base URL comes from the appSettings key "CcbDoorSet.Url", with a fixed path
                // appended.
                string postUrl = ConfigurationManager.AppSettings["CcbDoorSet.Url"] + "/CCBIS/B2CMainPlat_00_SLHZ";
                try
                {
                    // The QR code is URL-encoded here, while the signature was built from the raw
                    // trimmed code. The MAC field carries ServerAddress. TXNDT and TXNTM are the
                    // local date as yyyyMMdd and the local time as HHmmss.
                    string postData = string.Format("CCB_IBSVersion=V6&PT_STYLE=8&PT_LANGUAGE=CN&isAjaxRequest=true&TERMINALID={0}&SCODE={1}&MERFLAG=3&MERCHANTID={2}&POSID={3}&BRANCHID={4}&TXCODE=MJ0003&QRCODE={5}&ORDERID={6}&MAC={7}&FIRM_CODE={8}&DEVICE_CODE={9}&SIGN={10}&TXNDT={11}&TXNTM={12}",
                                     ccbSet.DeviceNumber, ccbSet.SCode.Trim(), ccbSet.MerchantId.Trim(), ccbSet.PosId.Trim(), ccbSet.BranchId.Trim(),
                                     HttpHelper.UrlEncode(qrCode, Encoding.UTF8), orderId.Trim(), ccbSet.ServerAddress.Trim(),
                                     ccbSet.FirmCode.Trim(), "421I", signText.Trim(), DateTime.Now.ToString("yyyyMMdd"), DateTime.Now.ToString("HHmmss"));
                    Logger.Info(string.Format("建行门禁食堂码被扫认证url:{0}，数据：{1}", postUrl, postData));
                    respond = HttpHelper.CreatePostHttpResponse(postUrl, postData, 30000, "application/x-www-form-urlencoded;charset=UTF-8");
                }
                catch (WebException ex)
                {
                    Logger.Error("建行食堂码被扫认证失败", ex);
                    throw new Exception("建行食堂码被扫认证失败" + ex.Message);
                }
                catch (Exception ex)
                {
                    Logger.Error("建行食堂码被扫认证失败", ex);
                    return new CcbMJ0003("N", ex.Message);
                }
                var content2 = HttpHelper.GetResponseString(respond);
                Logger.Info("建行食堂码被扫认证返回数据：\r\n" + content2);
                // Removes any literal text "/r/n" before parsing. Json.NET maps the reply's
                // upper-case keys through the DataMember names.
                result = JsonConvert.DeserializeObject<CcbMJ0003>(content2.Replace("/r/n", ""));
            }
            catch (Exception ex)
            {
                Logger.Error("建行食堂码被扫认证失败：" + ex.Message);
                return new CcbMJ0003("N", ex.Message);
            }
            return result;
        }
        #endregion
    }
}
