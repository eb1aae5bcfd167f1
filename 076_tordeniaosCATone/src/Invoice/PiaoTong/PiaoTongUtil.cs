/*
 * Builds, signs, encrypts and sends electronic invoice requests, and turns their replies back into
 * invoice models. ConvertToEInvoiceOpenRequest maps an EInvoiceModel and its account into a
 * PiaoTongRequest whose Data holds the goods and rental lists. CreatePostHttpResponse then
 * encrypts that Data into Content, signs the envelope and posts it as JSON.
 * GetEInvoiceQueryResponse reads a query reply and writes the status and invoice numbers into the
 * EInvoiceModel. Endpoints and timeouts come from Config with built-in fallbacks, and the shared
 * SerialNoRandom feeds both serial number generators.
 */
using System;
using System.Collections.Generic;
using System.Web.Util;
using tordenia.os.Park.Area;
using tordenia.os.Park.Invoice;
using tordenia.os.Park.Order;
using tordenia.os.Util;
using Newtonsoft.Json;

namespace tordenia.os.CATone.Invoice.PiaoTong
{
    public class PiaoTongUtil
    {
        /// <summary>
        /// This success code is compared against both the envelope Code and the query Status in
        /// GetEInvoiceQueryResponse.
        /// </summary>
        public const string SUCCESS = "0000";


        /// <summary>
        /// 测试环境：
        /// http://fpkj.testnw.vpiaotong.cn/tp/openapi/invoiceBlue.pt
        /// </summary>
        public static string OpenEInvoiceUrl
        {
            get
            {
                // A missing or empty config entry falls back to the built-in address. Config is
                // read twice, once to test the value and once to return it.
                if (!String.IsNullOrEmpty(Config.Get("PiaoTong.OpenEinvoice.Url")))
                {
                    return Config.Get("PiaoTong.OpenEinvoice.Url");
                }
                return "http://fpkj.testnw.vpiaotong.cn/tp/openapi/invoiceBlue.pt";
            }
        }

        /// <summary>
        /// 测试环境：
        /// http://fpkj.testnw.vpiaotong.cn/tp/openapi/queryInvoice.pt
        /// </summary>
        public static string QueryEInvoiceUrl
        {
            get
            {
                // This follows the same fallback rule as OpenEInvoiceUrl, keyed on the query
                // setting.
                if (!String.IsNullOrEmpty(Config.Get("PiaoTong.QueryEInvoice.Url")))
                {
                    return Config.Get("PiaoTong.QueryEInvoice.Url");
                }
                return "http://fpkj.testnw.vpiaotong.cn/tp/openapi/queryInvoice.pt";
            }
        }


        public static int OpenEInvoiceTimeout
        {
            get
            {
                // The default is 20 seconds. An unparsable or out-of-range setting throws inside
                // the try, and the exception is swallowed so this default stays in place.
                int timeout = 20;
                try
                {
                    if (!String.IsNullOrEmpty(Config.Get("PiaoTong.OpenEinvoice.Timeout")))
                    {
                        timeout = int.Parse(Config.Get("PiaoTong.OpenEinvoice.Timeout"));
                    }
                }
                catch (Exception)
                {
                    
                    
                }
                // The value is converted to milliseconds, so a setting of "30" gives 30000.
                return timeout*1000;
                
            }
        }

        public static int QueryEInvoiceTimeout
        {
            get
            {
                // The query default is 120 seconds, returned as 120000 ms. Parse failures keep it,
                // just as in OpenEInvoiceTimeout.
                int timeout = 120;
                try
                {
                    if (!String.IsNullOrEmpty(Config.Get("PiaoTong.QueryEInvoice.Timeout")))
                    {
                        timeout = int.Parse(Config.Get("PiaoTong.QueryEInvoice.Timeout"));
                    }
                }
                catch (Exception)
                {


                }
                return timeout * 1000;

            }
        }

        /// <summary>
        /// 加签
        /// </summary>
        /// <param name="data"></param>
        /// <param name="privateKey"></param>
        /// <returns></returns>
        public static string Sign(string data, string privateKey)
        {
            // Signs the UTF-8 text of data with the private key. CreatePostHttpResponse passes it
            // the key=value string built from the envelope fields.
            return SecurityUtil.Sign(data, privateKey, "UTF-8");
        }

        /// <summary>
        /// 验证签名
        /// </summary>
        /// <param name="data"></param>
        /// <param name="sign"></param>
        /// <param name="publicKey"></param>
        /// <returns></returns>
        public static bool ValidateSign(string data, string sign, string publicKey)
        {
            // Checks a signature against the public key, using the same UTF-8 encoding as Sign.
            return SecurityUtil.verify(data, sign, publicKey, "UTF-8");
        }

        /// <summary>
        /// 解密数据
        /// </summary>
        /// <param name="data"></param>
        /// <param name="key"></param>
        /// <returns></returns>
        public static string DecryptData(string data, string key)
        {
            // Every NUL character is stripped from the decrypted text, so trailing NULs left in
            // the plaintext never reach callers.
            return SecurityUtil.Decode3Des(data, key).Replace("\0","");
        }

        /// <summary>
        /// 加密数据
        /// </summary>
        /// <param name="data"></param>
        /// <param name="key"></param>
        /// <returns></returns>
        public static string EncryptData(string data, string key)
        {
            // This is the counterpart of DecryptData, and its result is placed in
            // PiaoTongRequest.Content.
            string str = SecurityUtil.EncryptBy3DesEcb(data, key);
            return str;
        }

        /// <summary>
        /// 以表单方式提交
        /// </summary>
        /// <param name="desKey"></param>
        /// <param name="privateKey"></param>
        /// <param name="posturl"></param>
        /// <param name="request"></param>
        /// <param name="timeout"></param>
        /// <returns>应答对象</returns>
        public static PiaoTongResponse CreatePostHttpResponse(string desKey, string privateKey, string posturl, PiaoTongRequest request,
           int timeout = 10000,string msg="")
        {
            PiaoTongResponse response = null;
            System.Net.HttpWebResponse serverResponser = null;
            // Data is detached so that the serialized envelope carries only the encrypted Content;
            // because EmitDefaultValue is false, a null Data is left out of the JSON. The send
            // failure, the null reply and the finally block below each put it back.
            var reqData = request.Data;
            request.Data = null;
            // The business data is serialized to JSON on its own and then encrypted with desKey.
            request.Content = PiaoTongUtil.EncryptData(ObjectFactory.JsonSerializeWithFormat(reqData), desKey);
            // The signed string lists the envelope fields in alphabetical key order as key=value
            // pairs joined by &. Sign must be set before the envelope is serialized on the next
            // line, because it is part of the body.
            request.Sign = PiaoTongUtil.Sign(String.Format("content={0}&format={1}&platformCode={2}&serialNo={3}&signType={4}&timestamp={5}&version={6}",
                request.Content, request.Format, request.PlatformCode, request.SerialNo, request.SignType, request.Timestamp, request.Version), privateKey);
            string requestBody = ObjectFactory.JsonSerializeWithFormat(request);
            Logger.GetRoot().Info(String.Format("发送请求：{0}\r\n{1}", posturl,requestBody));
            try
            {
                // A transport failure becomes CAException code 1, after Data has been restored.
                serverResponser = HttpHelper.CreatePostHttpResponse(posturl, requestBody, timeout, "application/json");
            }
            catch (Exception e)
            {
                request.Data = reqData;
                Logger.GetRoot().Error("发送请求时出现错误。", e);
                throw new CAException(1, "发送请求时出现错误：" + e.Message);
            }
            // A null reply is reported as CAException 800.
            if (serverResponser == null)
            {
                request.Data = reqData;
                Logger.GetRoot().Error("服务器无应答。");
                throw new CAException(800, "服务器无应答。");
            }
            try
            {
                string responseBody = HttpHelper.GetResponseString(serverResponser);
                // Only the first 1024 characters of a long reply are logged.
                Logger.GetRoot().Info("返回数据：" + (responseBody.Length > 1024 ? responseBody.Substring(0,1024) +"......（数据太长，此处省略）" : responseBody));
                response = ObjectFactory.JsonDeserialize<PiaoTongResponse>(responseBody);
            }
            catch (Exception e)
            {
                Logger.GetRoot().Error("解析应答数据时出现错误。", e);
                throw new CAException(1, "解析应答数据时出现错误：" + e.Message);
            }
            finally
            {
                // This runs whether parsing succeeds or throws, so once a reply has arrived the
                // caller always gets its Data back.
                request.Data = reqData;
            }
            return response;
            
        }

        /// <summary>
        /// 转换开票明细列表
        /// </summary>
        /// <param name="einvoice"></param>
        /// <param name="eInvoiceAccount"></param>
        /// <param name="order"></param>
        public static void ConvertToEInvoiceGoodsList(EInvoiceModel einvoice, EInvoiceAccountModel eInvoiceAccount, PiaoTongEInvoiceOpenRequestData order)
        {
            // When there are no goods, both lists stay null rather than empty.
            if (einvoice.GoodsList == null || einvoice.GoodsList.Count == 0)
            {
                return;
            }
            // The two lists are filled in step, with one goods line and one rental entry per
            // source item, so index i in each list refers to the same goods. A null item adds null
            // to both lists.
            order.GoodsList = new List<PiaoTongEInvoiceGoods>(einvoice.GoodsList.Count);
            order.RealPropertyRentList = new List<RealPropertyRentInfoData>(einvoice.GoodsList.Count);

            foreach (var goods in einvoice.GoodsList)
            {
                order.GoodsList.Add(ConvertToEInvoiceGoods(goods, eInvoiceAccount));
                order.RealPropertyRentList.Add(ConvertToEInvoiceRealPropertyRentInfo(goods, eInvoiceAccount));
            }
        }

        /// <summary>
        /// 转换发票明细
        /// </summary>
        /// <param name="goods"></param>
        /// <param name="eInvoiceAccount"></param>
        /// <returns></returns>
        public static PiaoTongEInvoiceGoods ConvertToEInvoiceGoods(EInvoiceGoodsModel goods, EInvoiceAccountModel eInvoiceAccount)
        {
            if (goods == null)
            {
                return null;
            }
            var detail = new PiaoTongEInvoiceGoods();
            // Name and code come from the account, so every line carries the same goods identity
            // whatever the source item holds.
            detail.GoodsName = eInvoiceAccount.ParkGoodsName;
            detail.GoodsCode = eInvoiceAccount.ParkGoodsCode;
            detail.Model = goods.Model;
            // Each line has quantity 1 and a tax-inclusive price equal to its amount, so price
            // times quantity matches InvoiceAmount. Values are fixed to two decimals, so 12.5
            // becomes "12.50".
            detail.Quantity = "1";
            detail.IncludeTaxFlag = "1";
            detail.TaxRate = goods.TaxRate.ToString("F2");
            detail.Tax = goods.TaxAmount.ToString("F2");
            detail.InvoiceAmount = goods.Amount.ToString("F2");
            detail.Price = goods.Amount.ToString("F2");
            // Only an account flag value of 2 turns the favoured-policy flag on, sent as "1"; any
            // other value leaves it unset.
            if (eInvoiceAccount.FavouredPolicyFlag == 2)
            {
                detail.FavouredPolicyFlag = "1";
            }
            // A zero or negative zero-tax flag is omitted, while a positive one is sent as its
            // number.
            if (eInvoiceAccount.ZeroTaxFlag > 0)
            {
                detail.ZeroTaxFlag = eInvoiceAccount.ZeroTaxFlag.ToString();
            }
            return detail;
        }

        /// <summary>
        /// 获取缴费记录对象
        /// </summary>
        /// <param name="areaId"></param>
        /// <param name="orderNo"></param>
        /// <returns></returns>
        private static OrderModel GetPayOrder(int areaId, string orderNo)
        {
            // A failure from the order service keeps its own error code, and a missing order gives
            // code 72. The final cast yields null if Data2 is not an OrderModel.
            var service = ObjectFactory.GetService<tordenia.os.CATone.Order.OrderService>();
            var result = service.GetOrder(areaId, orderNo);
            if (result.ErrCode != 0)
            {
                throw new CAException(result.ErrCode, result.ErrMsg);
            }
            if (result.Data2 == null)
            {
                throw new CAException(72,
                    String.Format("缴费记录不存在，无法开票【场区={0}，订单号={1}】", areaId, orderNo));
            }
            return result.Data2 as OrderModel;
        }

        /// <summary>
        /// 转换房屋租赁信息
        /// </summary>
        /// <param name="goods"></param>
        /// <param name="eInvoiceAccount"></param>
        /// <returns></returns>
        public static RealPropertyRentInfoData ConvertToEInvoiceRealPropertyRentInfo(EInvoiceGoodsModel goods, EInvoiceAccountModel eInvoiceAccount)
        {
            if (goods == null)
            {
                return null;
            }
            var detail = new RealPropertyRentInfoData();
            // Location and unit fields come from the account, not from the goods line.
            detail.Region = eInvoiceAccount.RealPropertyAddress;
            detail.DetailAddress = eInvoiceAccount.DetailAddress;
            detail.CrossCityFlag = Convert.ToString(eInvoiceAccount.CrossCityFlag);
            detail.Unit = InvoicePlatformFactory.ConvertToAreaUnitName(eInvoiceAccount.Unit);
            // Missing entry dates are filled from the pay order and written back into goods, so
            // later uses of the same goods see them. GetPayOrder can throw here and abort the
            // whole conversion.
            if (DateUtil.IsEmpty(goods.InDate))
            {
                var order = GetPayOrder(eInvoiceAccount.AreaID, goods.OrderNo);
                goods.InDate = order.InDate;
                goods.OutDate = order.OutDate;
            }
            // For this goods code the lease term keeps hours and minutes, and the plate number is
            // taken from Model; other codes send dates only. In both cases the start and end are
            // joined by a single space.
            if (eInvoiceAccount.ParkGoodsCode == "3040502020200000000")
            {
                detail.LeaseTerm = String.Format("{0} {1}", goods.InDate.ToString("yyyy-MM-dd HH:mm"), goods.OutDate.ToString("yyyy-MM-dd HH:mm"));
            }
            else
            {
                detail.LeaseTerm = String.Format("{0} {1}", goods.InDate.ToString("yyyy-MM-dd"), goods.OutDate.ToString("yyyy-MM-dd"));
            }
            if (eInvoiceAccount.ParkGoodsCode == "3040502020200000000")
            {
                detail.CarPlateNum = goods.Model;
            }

            return detail;
        }

        /// <summary>
        /// 转换开票请求对象
        /// </summary>
        /// <param name="einvoice"></param>
        /// <param name="eInvoiceAccount"></param>
        /// <returns></returns>
        public static PiaoTongRequest ConvertToEInvoiceOpenRequest(EInvoiceModel einvoice, EInvoiceAccountModel eInvoiceAccount)
        {
            if (einvoice == null)
            {
                return null;
            }
            PiaoTongEInvoiceOpenRequestData order = new PiaoTongEInvoiceOpenRequestData();
            // Goods are converted first. This may query pay orders and throw before any header
            // field is set.
            ConvertToEInvoiceGoodsList(einvoice, eInvoiceAccount, order);
            order.OrderNo = einvoice.EInvoiceNo;
            order.SalerTaxNum = einvoice.Xfnsrsbh;
            order.BuyerTaxNum = einvoice.Gfnsrsbh;
            // The buyer's name and phone are also used as the taker's.
            order.BuyerName = einvoice.Gfmc;
            order.TakerName = einvoice.Gfmc;
            order.BuyerTel = einvoice.Phone;
            order.TakerTel = einvoice.Phone;
            order.TakerEmail = einvoice.Email;
            order.BuyerAddress = einvoice.Gfdzdh;
            order.BuyerBankName = einvoice.Gfyhmc;
            order.BuyerAccount = einvoice.Gfyhzh;
            // The invoice type is fixed for every request built here.
            order.InvoiceType = "82";
            // The account becomes the platform code and AppPre seeds the serial number;
            // GenerateSerialNo throws unless AppPre has exactly four characters.
            return new PiaoTongRequest(eInvoiceAccount.Account, GenerateSerialNo(eInvoiceAccount.AppPre)){Data = order};
        }

        /// <summary>
        /// 获取电子发票查询应答对象
        /// </summary>
        /// <param name="response"></param>
        /// <param name="einvoice"></param>
        /// <param name="desKey"></param>
        public static void GetEInvoiceQueryResponse(PiaoTongResponse response, EInvoiceModel einvoice, string desKey)
        {
            // A missing reply or a non-success envelope code stops here with code 1, carrying the
            // reply's message when there is one.
            if (response == null || response.Code!=SUCCESS)
            {
                throw new CAException(1, response == null ? "无法查询开票结果" : response.Msg);
            }
            PiaoTongEInvoiceQueryResponseData respData = response.Data as PiaoTongEInvoiceQueryResponseData;
            // Status is set on einvoice before each throw, so a caller that catches the exception
            // still sees 9 for the two listed codes or 10 for any other non-success status.
            // Success sets 1 and is the only case that continues.
            switch (respData.Status)
            {
                case "6666":
                case "7777":
                    einvoice.Status = 9;
                    throw new CAException(516, respData.Msg);
                case SUCCESS:
                    einvoice.Status = 1;
                    break;
                default:
                    einvoice.Status = 10;
                    throw new CAException(515, respData.Msg);
            }
            // Identifiers and the download URL are copied only on success.
            einvoice.OtherEInvoiceID = respData.TradeNo;
            einvoice.EInvoiceCode = respData.InvoiceCode;
            einvoice.EInvoiceNumber = respData.InvoiceNo;
            einvoice.URL = respData.DownloadUrl;
            // Without an invoice time, the local time of this call is used.
            if (!String.IsNullOrEmpty(respData.InvoiceTime))
            {
                einvoice.UpdateTime = DateUtil.FromLong(respData.InvoiceTime);
            }
            else
            {
                einvoice.UpdateTime = DateTime.Now;
            }
        }

        /// <summary>
        /// Both generators share this instance. Random is not thread-safe, which is why every call
        /// to Next is made under a lock on it.
        /// </summary>
        private static readonly Random SerialNoRandom = new Random();

        /// <summary>
        /// 生成请求流水号
        /// </summary>
        /// <param name="platformPre"></param>
        /// <returns></returns>
        public static string GenerateSerialNo(string platformPre)
        {
            // The prefix must be exactly four characters.
            if (String.IsNullOrEmpty(platformPre) || platformPre.Length != 4)
            {
                throw new CAException(1, "平台简称的长度为4");
            }
            
            //生成一个8位的随机数
            int RandKey;
            // Next excludes its upper bound, so the value runs from 10000000 to 99999998 and is
            // always 8 digits. With the 4-character prefix and the 14-digit time, the serial is 26
            // characters long.
            lock (SerialNoRandom) RandKey = SerialNoRandom.Next(10000000, 99999999);
            return String.Format("{0}{1}{2}",platformPre, DateTime.Now.ToString("yyyyMMddHHmmss"), RandKey);
        }

        public static string GenerateInvoiceSerialNo(string platformPre)
        {
            if (String.IsNullOrEmpty(platformPre) || platformPre.Length != 4)
            {
                throw new CAException(1, "平台简称的长度为4");
            }

            //生成一个2位的随机数
            int RandKey;
            // This gives a value from 10 to 98, always two digits, so the serial is 20 characters
            // long.
            lock (SerialNoRandom) RandKey = SerialNoRandom.Next(10, 99);
            return String.Format("{0}{1}{2}", platformPre, DateTime.Now.ToString("yyyyMMddHHmmss"), RandKey);
        }
        public static bool ResultCheckFlag = false;
    }
}
