/*
 * Holds the settings, conversions and relay call used to issue electronic invoices through an
 * online invoice platform. Endpoint URLs, method names and timeouts are read from configuration,
 * and each falls back to a built-in value when its key is missing or empty.
 * ConvertToEInvoiceOpenRequest looks up the invoice's order and builds the request model, using
 * ConvertToEInvoiceGoodsList and ConvertToEInvoiceGoods for the line items. NuoNuoSdkOpenInJava
 * sends the request as JSON over TCP to a Java relay and returns its result text.
 * GetEInvoiceOpenResponse and GetEInvoiceQueryResponse copy the platform's reply back onto the
 * local invoice, and the query path uses GetTime for the update time.
 */
using tordenia.os.Park.Invoice;
using tordenia.os.Park.Area;
using tordenia.os.Util;
using Newtonsoft.Json.Linq;
using System;
using System.Runtime.Serialization;
using System.Collections.Generic;
using tordenia.os.Park.Order;
using tordenia.os.CATone.Order;
using System.Net.Sockets;
using System.Net;
using System.Text;

namespace tordenia.os.CATone.Invoice.NuoNuoSdk
{
    public class NuoNuoSdkUtil
    {
        /// <summary>
        /// Code the platform returns on success; both response converters leave the invoice
        /// untouched when the response code differs.
        /// </summary>
        public const string SUCCESS = "E0000";

        /// <summary>
        /// 开票通知平台的url
        /// </summary>
        public static string OpenEinvoiceNotifyServiceUrl
        {
            // Has no built-in default, unlike the other settings: with the key missing or empty it
            // returns an empty string.
            get
            {
                if (!string.IsNullOrEmpty(Config.Get("NuoNuoSdk.OpenNotify.Url")))
                    return Config.Get("NuoNuoSdk.OpenNotify.Url");
                return "";
            }
        }

        /// <summary>
        /// 开票提取平台的url地址
        /// </summary>
        public static string OpenEinvoiceServiceUrl
        {
            // Config.Get is called twice, once for the test and once for the value; a missing or
            // empty key yields the public services URL below.
            get
            {
                if (!string.IsNullOrEmpty(Config.Get("NuoNuoSdk.OpenEinvoice.Url")))
                    return Config.Get("NuoNuoSdk.OpenEinvoice.Url");
                return "https://sdk.nuonuo.com/open/v1/services";
            }
        }

        /// <summary>
        /// 开票方法
        /// </summary>
        public static string OpenEinvoiceMethod
        {
            get
            {
                if (!string.IsNullOrEmpty(Config.Get("NuoNuoSdk.OpenEinvoice.Method")))
                    return Config.Get("NuoNuoSdk.OpenEinvoice.Method");
                return "nuonuo.OpeMplatform.requestBillingNew";
            }
        }

        /// <summary>
        /// Method name for saving a red-letter confirmation, overridable by configuration.
        /// </summary>
        public static string SaveInvoiceRedConfirm
        {
            get
            {
                if (!string.IsNullOrEmpty(Config.Get("NuoNuoSdk.SaveInvoiceRedConfirm.Method")))
                    return Config.Get("NuoNuoSdk.SaveInvoiceRedConfirm.Method");
                return "nuonuo.OpeMplatform.saveInvoiceRedConfirm";
            }
        }

        /// <summary>
        /// Method name for querying a red-letter confirmation, overridable by configuration.
        /// </summary>
        public static string QueryInvoiceRedConfirm
        {
            get
            {
                if (!string.IsNullOrEmpty(Config.Get("NuoNuoSdk.QueryInvoiceRedConfirm.Method")))
                    return Config.Get("NuoNuoSdk.QueryInvoiceRedConfirm.Method");
                return "nuonuo.OpeMplatform.queryInvoiceRedConfirm";
            }
        }

        /// <summary>
        /// 发票红冲方法
        /// </summary>
        public static string InvoiceRedMethod
        {
            get
            {
                if (!string.IsNullOrEmpty(Config.Get("NuoNuoSdk.InvoiceRed.Method")))
                    return Config.Get("NuoNuoSdk.InvoiceRed.Method");
                return "nuonuo.OpeMplatform.fastInvoiceRed";
            }
        }

        /// <summary>
        /// 查询方法
        /// </summary>
        public static string QueryMethod
        {
            get
            {
                if (!string.IsNullOrEmpty(Config.Get("NuoNuoSdk.Query.Method")))
                    return Config.Get("NuoNuoSdk.Query.Method");
                return "nuonuo.OpeMplatform.queryInvoiceResult";
            }
        }
        /// <summary>
        /// 指定权限，比如开具电子发票时，可使用queryElectricKp.action路由。
        /// </summary>
        public static string QueryServiceUrl
        {
            // Unlike the other settings, this one uses a lower-case configuration key.
            get
            {
                if (!string.IsNullOrEmpty(Config.Get("nuonuo.query.server.url")))
                    return Config.Get("nuonuo.query.server.url");
                return "http://nnfpbox.nuonuocs.cn/shop/buyer/allow/ecOd/queryElectricKp.action";
            }
        }

        /// <summary>
        /// nuonuo.einvoice.open.timeout
        /// </summary>
        public static int OpenEInvoiceTimeout
        {
            // The setting is in seconds and the result is in milliseconds, e.g. "30" gives 30000.
            // With no setting it gives 20000.
            get
            {
                int timeout = 20;
                // A value that int.Parse rejects, such as "abc", throws here and is swallowed, so
                // the 20 second default stays.
                try
                {
                    if (!string.IsNullOrEmpty(Config.Get("nuonuo.einvoice.open.timeout")))
                    {
                        timeout = int.Parse(Config.Get("nuonuo.einvoice.open.timeout"));
                    }
                }
                catch (Exception)
                { }
                return timeout * 1000;
            }
        }

        /// <summary>
        /// nuonuo.einvoice.query.timeout
        /// </summary>
        public static int QueryEInvoiceTimeout
        {
            get
            {
                // Same parsing as OpenEInvoiceTimeout, but with a 120 second default, so an unset
                // key gives 120000 ms.
                int timeout = 120;
                try
                {
                    if (!string.IsNullOrEmpty(Config.Get("nuonuo.einvoice.query.timeout")))
                    {
                        timeout = int.Parse(Config.Get("nuonuo.einvoice.query.timeout"));
                    }
                }
                catch (Exception)
                { }
                return timeout * 1000;
            }
        }

        public static bool ResultCheckFlag = false;

        /// <summary>
        /// 诺诺网全电平台-开电子卷票（java转发）
        /// </summary>
        /// <returns></returns>
        public static string NuoNuoSdkOpenInJava(string taxnum, string appKey, string appSecret, string token, string content, string url, string method)
        {
            // Stays empty unless the relay reports success, so callers get an empty string on any
            // connection, parse or status failure.
            string returnvalue = "";
            try
            {
                IPAddress ip = IPAddress.Parse(Config.JavaProxyIP);
                IPEndPoint ipe = new IPEndPoint(ip, Config.JavaProxyPort);
                // The connection is a TCP stream to the relay's configured IP and port, whatever
                // the variable name suggests.
                Socket udpSocket = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);
                udpSocket.Connect(ipe);

                JObject param = new JObject();

                JObject value = new JObject();
                value["taxnum"] = taxnum;
                value["appKey"] = appKey;
                value["appSecret"] = appSecret;
                value["token"] = token;
                value["content"] = content;
                value["url"] = url;
                value["method"] = method;
                param["data"] = value;
                // The relay gets a class-and-method prefix, a colon, then the compact JSON with
                // the credentials and content under "data".
                string msg = string.Format("cn.tordenia.javaproxy.nuonuosdk.NuoNuoSdkUtil|openEInvoice:{0}", param.ToString(Newtonsoft.Json.Formatting.None));
                // The log copy is a deep clone so that masking the secret and token does not alter
                // the data already serialized into msg.
                JToken logValue = value.DeepClone();
                logValue["appSecret"] = "******";
                logValue["token"] = "******";
                Logger.GetRoot().Info(string.Format("正在向JAVA代理服务器发送诺诺网全电平台的请求method: {0}\r\n data:{1}", method, logValue.ToString(Newtonsoft.Json.Formatting.None)));
                // The message is encoded as GB2312, so the relay must decode with the same code
                // page.
                byte[] data = Encoding.GetEncoding("GB2312").GetBytes(msg);
                udpSocket.Send(data);

                //接受
                byte[] buffers = new byte[1024 * 8];
                // The reply is read in 8 KB chunks and gathered until it forms a whole JSON
                // object or the relay closes the connection.
                string recMsg = tordenia.UmsService.JavaProxyReply.Receive(udpSocket, buffers);
                Logger.GetRoot().Info(string.Format("从JAVA代理服务器获取诺诺网全电发票开票的应答: {0}", recMsg));
                udpSocket.Close();
                JObject jsonResponse = JObject.Parse(recMsg);
                // JValue.ToString on a JSON boolean true gives "True", which matches
                // true.ToString(), so a true status passes the test whether it is sent as a
                // boolean or as the string "True".
                if (jsonResponse["status"].ToString() == true.ToString())
                {
                    // The open result is passed back as raw text for the caller to parse.
                    returnvalue = jsonResponse["data"]["openResult"].ToString();
                }
                else
                {
                    Logger.GetRoot().Error(string.Format("向JAVA代理服务器发送诺诺网全电发票开票请求时出现错误:{0}", jsonResponse["message"].ToString()));
                }

            }
            catch (Exception ex)
            { 
                Logger.GetRoot().Error("向JAVA代理服务器发送诺诺网全电发票开票请求时出现错误。", ex);
            }
            return returnvalue;
        }

        /// <summary>
        /// 转换成诺易票的开票商品明细
        /// </summary>
        /// <param name="goodsList"></param>
        /// <param name="eInvoiceAccount"></param>
        /// <returns></returns>
        public static List<InvoiceDetailData> ConvertToEInvoiceGoodsList(List<EInvoiceGoodsModel> goodsList, EInvoiceAccountModel eInvoiceAccount)
        {
            // A null or empty list gives null, not an empty list, and that null goes straight into
            // the request's InvoiceDetail.
            if (goodsList == null || goodsList.Count == 0)
                return null;
            List<InvoiceDetailData> nuoNuoGoods = new List<InvoiceDetailData>();
            foreach (var goods in goodsList)
            {
                // One detail per goods item, in input order; a null item yields a null entry.
                nuoNuoGoods.Add(ConvertToEInvoiceGoods(goods, eInvoiceAccount));
            }
            return nuoNuoGoods;
        }

        public static InvoiceDetailData ConvertToEInvoiceGoods(tordenia.os.Park.Invoice.EInvoiceGoodsModel goods, EInvoiceAccountModel eInvoiceAccount)
        {
            if (goods == null)
                return null;
            InvoiceDetailData nuoNuoGoods = new InvoiceDetailData();
            // Name and code come from the account settings, not from the goods item, so every line
            // carries the same product.
            nuoNuoGoods.GoodsName = eInvoiceAccount.ParkGoodsName;
            nuoNuoGoods.GoodsCode = eInvoiceAccount.ParkGoodsCode;
            //1代表不含税，0代表含税
            nuoNuoGoods.WithTaxFlag = "1";
            nuoNuoGoods.TaxRate = goods.TaxRate.ToString("F2");
            // Amount is treated as tax-inclusive. For example, with Amount 106 and TaxAmount 6,
            // TaxExcludedAmount is "100.00", Tax is "6.00", and TaxIncludedAmount and Price are
            // both "106.00".
            nuoNuoGoods.TaxExcludedAmount = (goods.Amount - goods.TaxAmount).ToString("F2");
            nuoNuoGoods.Tax = goods.TaxAmount.ToString("F2");
            nuoNuoGoods.TaxIncludedAmount = goods.Amount.ToString("F2");
            nuoNuoGoods.Price = goods.Amount.ToString("F2");

            // Only account flag 2 sets policy flag "09"; any other value leaves the field unset.
            if (eInvoiceAccount.FavouredPolicyFlag == 2)
            {
                nuoNuoGoods.FavouredPolicyFlag = "09";
            }
            return nuoNuoGoods;
        }

        public static NuoNuoSdkOpenRequest ConvertToEInvoiceOpenRequest(EInvoiceModel einvoice, EInvoiceAccountModel eInvoiceAccount)
        {
            if (einvoice == null)
                return null;
            tordenia.os.CATone.Order.OrderService orderService = ObjectFactory.GetService<tordenia.os.CATone.Order.OrderService>();
            //一张电子发票只能包含一个订单数据
            ResResult getOrderResult = orderService.GetOrder(einvoice.AreaID, einvoice.OrderNos.Split(',')[0]);
            // Any order lookup failure makes the whole request null, so the caller must handle a
            // null request.
            if (getOrderResult.ErrCode == 1 || getOrderResult.Data2 == null)
                return null;
            //订单信息
            OrderModel order = getOrderResult.Data2 as OrderModel;
            NuoNuoSdkOpenRequest nuoNuoSdk = new NuoNuoSdkOpenRequest();
            NuoNuoSdkOrderData orderModel = new NuoNuoSdkOrderData();
            //不动产租赁
            if (eInvoiceAccount.SpecificFactor == 1)
            {
                RealPropertyRentInfoData nuoNuoRealPro = new RealPropertyRentInfoData();
                nuoNuoRealPro.RentStartDate = order.InDate.ToString("yyyy-MM-dd");
                nuoNuoRealPro.RentEndDate = order.OutDate.ToString("yyyy-MM-dd");
                nuoNuoRealPro.RealPropertyAddress = eInvoiceAccount.RealPropertyAddress;
                nuoNuoRealPro.DetailAddress = eInvoiceAccount.DetailAddress;
                nuoNuoRealPro.CrossCityFlag = Convert.ToString(eInvoiceAccount.CrossCityFlag);
                nuoNuoRealPro.Unit = Convert.ToString(eInvoiceAccount.Unit);
                orderModel.SpecificFactor = "6";
                orderModel.RealPropertyRentInfo = nuoNuoRealPro;
            }
            //无特殊票种
            else if (eInvoiceAccount.SpecificFactor == 0)
            {
                orderModel.SpecificFactor = "0";
            }

            // ExtensionNumber is dereferenced without a null check, so a null value throws here.
            orderModel.ExtensionNumber = eInvoiceAccount.ExtensionNumber.ToString();
            List<InvoiceDetailData> nuoNuoGoodsList = ConvertToEInvoiceGoodsList(einvoice.GoodsList, eInvoiceAccount);
            if (!string.IsNullOrWhiteSpace(einvoice.Gfyhmczh))
            {
                orderModel.BuyerAccount = einvoice.Gfyhmczh;
            }
            if (!string.IsNullOrWhiteSpace(einvoice.Gfdzdh))
            {
                orderModel.BuyerAddress = einvoice.Gfdzdh;
            }
            // The seller tax number comes from the invoice's Account field.
            orderModel.BuyerTaxNum = einvoice.Gfnsrsbh;
            orderModel.Buyername = einvoice.Gfmc;
            orderModel.SalerTaxNum = einvoice.Account;
            orderModel.OrderNo = einvoice.EInvoiceNo;
            orderModel.InvoiceDate = einvoice.CreateTime.ToString("yyyy-MM-dd HH:mm:ss");
            orderModel.Clerk = einvoice.Kpr;
            // Push mode is chosen from the contacts: phone only gives "1", email only gives "0",
            // and both give "2" with both fields set. With neither, PushMode stays unset.
            if (!string.IsNullOrWhiteSpace(einvoice.Phone))
            {
                orderModel.PushMode = "1";
                orderModel.BuyerPhone = einvoice.Phone;
            }
            if (!string.IsNullOrWhiteSpace(einvoice.Email))
            {
                orderModel.PushMode = "0";
                orderModel.Email = einvoice.Email;
            }
            if (!string.IsNullOrWhiteSpace(einvoice.Phone) && !string.IsNullOrWhiteSpace(einvoice.Email))
            {
                orderModel.PushMode = "2";
                orderModel.BuyerPhone = einvoice.Phone;
                orderModel.Email = einvoice.Email;
            }
            orderModel.InvoiceType = "1";
            // The order is attached before its detail list is set, which is harmless because both
            // hold the same object reference.
            nuoNuoSdk.Order = orderModel;
            orderModel.InvoiceDetail = nuoNuoGoodsList;
            return nuoNuoSdk;
        }

        /// <summary>
        /// 从诺诺网的开票应答转化成电子发票
        /// </summary>
        /// <param name="nuoNuoResponse"></param>
        /// <param name="einvoice"></param>
        public static void GetEInvoiceOpenResponse(NuoNuoSdkQueryResponse nuoNuoResponse, EInvoiceModel einvoice)
        {
            // Only the first result entry is read. A null response, a non-success code or a null
            // Result list leaves the invoice unchanged.
            if (nuoNuoResponse == null || nuoNuoResponse.Code != SUCCESS || nuoNuoResponse.Result == null)
                return;
            //状态 -1:开票处理中  1：成功 2：红冲成功 3: 取消成功 8：失败 9：已经红冲；10：已经取消
            string status = nuoNuoResponse.Result[0].Status;
            // Status "20" or "21" maps to RED_PROCESSING and "2" maps to OPEN_SUCCESS. Every other
            // value, including those named in the comment above, maps to CANCEL_PROCESSING.
            switch (status)
            {
                //状态 20:开票/取消中   21:开/取/冲 发起
                case "21":
                case "20":
                    einvoice.Status = (byte)Enums.EnumStatus.RED_PROCESSING;
                    break;
                case "2":
                    einvoice.Status = (byte)Enums.EnumStatus.OPEN_SUCCESS;
                    break;
                //状态 22：开/取/冲 避免重复提交 24:开/取/冲 等待提交
                case "22":
                case "24":
                    einvoice.Status = (byte)Enums.EnumStatus.CANCEL_PROCESSING;
                    break;
                default:
                    einvoice.Status = (byte)Enums.EnumStatus.CANCEL_PROCESSING;
                    break;
            }
            // The platform's serial number, buyer name and tax number, invoice code, invoice
            // number and PDF URL are copied whatever the status.
            einvoice.OtherEInvoiceID = nuoNuoResponse.Result[0].SerialNo;
            einvoice.Gfmc = nuoNuoResponse.Result[0].PayerName;
            einvoice.Gfnsrsbh = nuoNuoResponse.Result[0].PayerTaxNo;
            einvoice.EInvoiceCode = nuoNuoResponse.Result[0].InvoiceCode;
            einvoice.EInvoiceNumber = nuoNuoResponse.Result[0].InvoiceNo;
            einvoice.URL = nuoNuoResponse.Result[0].PdfUrl;
        }

        public static void GetEInvoiceQueryResponse(NuoNuoSdkQueryResponse nuoNuoSdkQueryResponse, EInvoiceModel einvoice)
        {
            // Result[0] is read inside the guard itself, and the null check on einvoice comes
            // last, after the response has been inspected.
            if (nuoNuoSdkQueryResponse == null || nuoNuoSdkQueryResponse.Code != SUCCESS || string.IsNullOrEmpty(nuoNuoSdkQueryResponse.Result[0].Status) || einvoice == null)
                return;
            //状态 -1:开票处理中  1：成功 2：红冲成功 3: 取消成功 8：失败 9：已经红冲；10：已经取消
            string Status = nuoNuoSdkQueryResponse.Result[0].Status;
            // Unlike the open converter, every status other than "2" records a status and then
            // throws CAException: 516 for "20" and "21", 515 for the rest, with the platform's
            // fail cause as the message. So the seller and invoice fields below are filled only on
            // success.
            switch (Status)
            {
                //状态 20:开票/取消中   21:开/取/冲 发起
                case "21":
                case "20":
                    einvoice.Status = (byte)Enums.EnumStatus.RED_PROCESSING;
                    throw new CAException(516, nuoNuoSdkQueryResponse.Result[0].FailCause);
                case "2":
                    einvoice.Status = (byte)Enums.EnumStatus.OPEN_SUCCESS;
                    break;
                //状态 22：开/取/冲 避免重复提交 24:开/取/冲 等待提交
                case "22":
                case "24":
                    einvoice.Status = (byte)Enums.EnumStatus.CANCEL_PROCESSING;
                    throw new CAException(515, nuoNuoSdkQueryResponse.Result[0].FailCause);
                default:
                    einvoice.Status = (byte)Enums.EnumStatus.CANCEL_PROCESSING;
                    throw new CAException(515, nuoNuoSdkQueryResponse.Result[0].FailCause);
            }
            einvoice.Xfmc = nuoNuoSdkQueryResponse.Result[0].SaleName;
            einvoice.Xfnsrsbh = nuoNuoSdkQueryResponse.Result[0].SalerTaxNum;
            einvoice.SoldAddress = nuoNuoSdkQueryResponse.Result[0].SalerAddress;
            einvoice.SoldTel = nuoNuoSdkQueryResponse.Result[0].SalerTel;
            einvoice.SoldBank = nuoNuoSdkQueryResponse.Result[0].SalerAccount;
            einvoice.SoldBankAccount = nuoNuoSdkQueryResponse.Result[0].BankAccount;
            einvoice.EInvoiceCode = nuoNuoSdkQueryResponse.Result[0].InvoiceCode;
            einvoice.EInvoiceNumber = nuoNuoSdkQueryResponse.Result[0].InvoiceNo;
            einvoice.URL = nuoNuoSdkQueryResponse.Result[0].PdfUrl;
            // A missing update time falls back to the local current time.
            if (!string.IsNullOrEmpty(nuoNuoSdkQueryResponse.Result[0].UpdateTime))
            {
                einvoice.UpdateTime = GetTime(nuoNuoSdkQueryResponse.Result[0].UpdateTime);
            }
            else
            {
                einvoice.UpdateTime = DateTime.Now;
            }
        }

        /// <summary> 
        /// 时间戳转为C#格式时间 
        /// </summary> 
        /// <param name="timeStamp">Unix时间戳格式</param> 
        /// <returns>C#格式时间</returns> 
        public static DateTime GetTime(string timeStamp)
        {
            // Keeps the first ten digits, so a millisecond timestamp like "1700000000123" is read
            // as the seconds value "1700000000".
            if (timeStamp.Length > 10)
            {
                timeStamp = timeStamp.Substring(0, 10);
            }
            // The epoch is shifted to the machine's local time zone, so the result is local time.
            DateTime dtStart = TimeZone.CurrentTimeZone.ToLocalTime(new DateTime(1970, 1, 1));
            // Appending seven zeros multiplies seconds by 10^7, giving 100-nanosecond ticks; for
            // example, 1700000000 s becomes 17000000000000000 ticks. A non-numeric stamp throws
            // FormatException.
            long lTime = long.Parse(timeStamp + "0000000");
            TimeSpan toNow = new TimeSpan(lTime);
            return dtStart.Add(toNow);
        }

    }
    public partial class NuoNuoSdkOpenResponse
    {
    }
    public partial class ResultData
    {
    }
}
