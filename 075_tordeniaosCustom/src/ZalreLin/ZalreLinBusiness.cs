/*
 * Calls the ZalreLin service for parking-fee remission, both a query and an execution, each with
 * an overload that builds the request from plain arguments. Both follow one path: wrap the request
 * with a fixed UniqueKey, the local time as yyyy-MM-dd HH:mm:ss and the configured UserNo,
 * serialize, log, POST through ZalreLinConfig, then deserialize the body into a response wrapper.
 * A failed POST leaves response null, so parsing is skipped and the catch's error wrapper is
 * returned. A successful parse replaces any earlier wrapper.
 */
using tordenia.os.Util;
using System;
using System.Net;

namespace tordenia.os.Custom.ZalreLin
{
    /// <summary>
    /// Each call is wrapped in an ZalreLinRequestWrapper whose UniqueKey names the operation. Request
    /// and parse failures come back as a wrapper with HasException set instead of being thrown.
    /// </summary>
    public class ZalreLinBusiness : ZalreLinService
    {
        /// <summary>
        /// 停车缴费减免查询
        /// </summary>
        /// <returns></returns>
        public ZalreLinResponseWrapper<ZalreLinParkFeeQueryResponse> ZalreLinParkFeeQuery(ZalreLinParkFeeQueryRequest request)
        {
            HttpWebResponse response = null;

            var url = ZalreLinConfig.Url;
            // Starts null, and is returned as null when the POST succeeds but the body is empty.
            ZalreLinResponseWrapper<ZalreLinParkFeeQueryResponse> responseWrapper = null;
            //封装AngJieRequestWrapper对象
            ZalreLinRequestWrapper<ZalreLinParkFeeQueryRequest> zalreLinRequest = new ZalreLinRequestWrapper<ZalreLinParkFeeQueryRequest>()
            {
                UniqueKey = "停车缴费减免查询",
                ClientTime = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"),
                ObjectData = request,
                UserNo = ZalreLinConfig.UserNo
            };

            //json格式  
            string data = ObjectFactory.JsonSerialize(zalreLinRequest);

            //打印请求日志
            Logger.GetRoot().Info(string.Format("【正在请求昂捷服务平台停车缴费减免的查询】url={0}，postdata={1}", ZalreLinConfig.Url, data));
            // WebException and all other exceptions are handled alike: logged, with their Message
            // put into an ExceptionData on a wrapper with HasException true; nothing is rethrown.
            try
            {
                //发起请求
                response = ZalreLinConfig.CreatePostHttpResponse(url, data, true);
            }
            catch (WebException webException)
            {
                // Logged with the full exception, while only its Message is kept for the caller.
                Logger.GetRoot().Error("停车缴费减免查询时出现错误", webException);
                ExceptionData exceptionData = new ExceptionData()
                {
                    Message = webException.Message
                };
                responseWrapper = new ZalreLinResponseWrapper<ZalreLinParkFeeQueryResponse>()
                {
                    HasException = true,
                    Exception = exceptionData
                };
            }
            catch (Exception exception)
            {
                Logger.GetRoot().Error("停车缴费减免查询时出现错误", exception);
                ExceptionData exceptionData = new ExceptionData()
                {
                    Message = exception.Message
                };
                responseWrapper = new ZalreLinResponseWrapper<ZalreLinParkFeeQueryResponse>()
                {
                    HasException = true,
                    Exception = exceptionData
                };
            }

            // Parsing has its own try, so a malformed or unexpected body also becomes an error
            // wrapper instead of an exception.
            try
            {
                //解析返回的数据
                if (response != null)
                {
                    // The body is read and logged in full before parsing, so the log shows it even
                    // when deserialization fails.
                    var responseString = HttpHelper.GetResponseString(response);

                    Logger.GetRoot().Info("昂捷服务平台停车缴费减免查询返回的数据：\r\n" + responseString);

                    // An empty body skips deserialization, leaving responseWrapper null for the
                    // caller.
                    if (!string.IsNullOrEmpty(responseString))
                    {
                        // Service-side errors arrive inside the deserialized wrapper's own
                        // HasException and Exception fields.
                        responseWrapper = ObjectFactory.JsonDeserialize<ZalreLinResponseWrapper<ZalreLinParkFeeQueryResponse>>(responseString);

                        if (responseWrapper.HasException && responseWrapper.Exception.Code == "004")
                        {
                        }
                    }
                }
            }
            catch (Exception exception)
            {
                Logger.GetRoot().Error("解析昂捷服务平台停车缴费减免查询返回的数据失败", exception);
                // Here the ExceptionData carries the stack trace, not the exception message as in
                // the other error branches.
                ExceptionData exceptionData = new ExceptionData()
                {
                    Message = exception.StackTrace
                };
                responseWrapper = new ZalreLinResponseWrapper<ZalreLinParkFeeQueryResponse>()
                {
                    HasException = true,
                    Exception = exceptionData
                };
            }
            return responseWrapper;
        }

        /// <summary>
        /// Copies the six arguments into a request unchanged; strEnterTime is passed as given, with
        /// no format check.
        /// </summary>
        public ZalreLinResponseWrapper<ZalreLinParkFeeQueryResponse> ZalreLinParkFeeQuery(string strOrderNo,
                                                                                    string strStoreId,
                                                                                    string strCarNo,
                                                                                    string strEnterTime,
                                                                                    decimal decPay,
                                                                                    int intElapsedTime)
        {
            ZalreLinParkFeeQueryRequest request = new ZalreLinParkFeeQueryRequest()
            {

                StrOrderNo = strOrderNo,
                StrStoreId = strStoreId,
                StrCarNo = strCarNo,
                StrEnterTime = strEnterTime,
                DecPay = decPay,
                IntElapsedTime = intElapsedTime
            };
            // Delegates, so wrapping, logging and error handling are the same for both overloads.
            return ZalreLinParkFeeQuery(request);
        }

        /// <summary>
        ///停车缴费减免执行
        /// </summary>
        /// <returns></returns>
        public ZalreLinResponseWrapper<ZalreLinParkFeeRemissResponse> ZalreLinParkFeeRemiss(ZalreLinParkFeeRemissRequest request)
        {
            HttpWebResponse response = null;

            var url = ZalreLinConfig.Url;
            // Null until one of the catches or the parse step assigns it.
            ZalreLinResponseWrapper<ZalreLinParkFeeRemissResponse> responseWrapper = null;
            //封装AngJieRequestWrapper对象
            ZalreLinRequestWrapper<ZalreLinParkFeeRemissRequest> zalreLinRequest = new ZalreLinRequestWrapper<ZalreLinParkFeeRemissRequest>()
            {
                UniqueKey = "停车缴费减免执行",
                ClientTime = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"),
                ObjectData = request,
                UserNo = ZalreLinConfig.UserNo
            };

            //json格式  
            string data = ObjectFactory.JsonSerialize(zalreLinRequest);

            //打印请求日志
            Logger.GetRoot().Info(string.Format("【正在请求昂捷服务平台停车缴费减免的执行】url={0}，postdata={1}", ZalreLinConfig.Url, data));
            // Same error handling as in the query call.
            try
            {
                //发起请求
                response = ZalreLinConfig.CreatePostHttpResponse(url, data, false);
            }
            catch (WebException webException)
            {
                Logger.GetRoot().Error("停车缴费减免执行时出现错误", webException);
                ExceptionData exceptionData = new ExceptionData()
                {
                    Message = webException.Message
                };
                responseWrapper = new ZalreLinResponseWrapper<ZalreLinParkFeeRemissResponse>()
                {
                    HasException = true,
                    Exception = exceptionData
                };
            }
            catch (Exception exception)
            {
                Logger.GetRoot().Error("停车缴费减免执行时出现错误", exception);
                ExceptionData exceptionData = new ExceptionData()
                {
                    Message = exception.Message
                };
                responseWrapper = new ZalreLinResponseWrapper<ZalreLinParkFeeRemissResponse>()
                {
                    HasException = true,
                    Exception = exceptionData
                };
            }

            try
            {
                //解析返回的数据
                if (response != null)
                {
                    // Logged before deserialization, as in the query.
                    var responseString = HttpHelper.GetResponseString(response);

                    Logger.GetRoot().Info("昂捷服务平台停车缴费减免执行返回的数据：\r\n" + responseString);

                    // Unlike the query, no empty-body check comes before deserialization; whatever
                    // JsonDeserialize does with an empty string decides the result, and a throw
                    // lands in the catch below.
                    responseWrapper = ObjectFactory.JsonDeserialize<ZalreLinResponseWrapper<ZalreLinParkFeeRemissResponse>>(responseString);
                }
            }
            catch (Exception exception)
            {
                Logger.GetRoot().Error("解析昂捷服务平台停车缴费减免执行返回的数据失败", exception);
                // Uses the exception Message here, where the query's parse branch uses StackTrace.
                ExceptionData exceptionData = new ExceptionData()
                {
                    Message = exception.Message
                };
                responseWrapper = new ZalreLinResponseWrapper<ZalreLinParkFeeRemissResponse>()
                {
                    HasException = true,
                    Exception = exceptionData
                };
            }
            return responseWrapper;
        }

        /// <summary>
        /// Sets only StrOrderNo; every other request property keeps its default.
        /// </summary>
        public ZalreLinResponseWrapper<ZalreLinParkFeeRemissResponse> ZalreLinParkFeeRemiss(string strOrderNo)
        {
            ZalreLinParkFeeRemissRequest request = new ZalreLinParkFeeRemissRequest()
            {
                StrOrderNo = strOrderNo
            };
            return ZalreLinParkFeeRemiss(request);
        }
    }
}
