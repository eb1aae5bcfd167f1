/*
 * Bridges request objects to remote organization-sync and attendance web services: each method
 * copies the request into a service context, calls a freshly created client, and copies selected
 * result fields into its own response type. A returnState of 2 is treated as success; any other
 * remote state is returned as received but logged along with the request and the result serialized
 * as JSON. Any exception, from a null request to a failed call, is caught and turned into a
 * response with returnState 1 and the exception message, so none of the methods throws to its
 * caller. The methods share no state and can be called in any order.
 */
using tordenia.os.Custom.BELMEVO;
using tordenia.os.Util;
using tordenia.os.WSProxy.BELMEVOAttendWebService;
using tordenia.os.WSProxy.BELMEVOWebService;
using System;
using Exception = System.Exception;
namespace tordenia.os.Custom.BELMEVO
{
    public class BELMEVOBusiness : BELMEVOService
    {
        /// <summary>
        /// 获取所有机构基本信息（getElementsBaseInfo）
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        public ResponseAllBaseInfo GetElementsBaseInfo(RequestAllBaseInfo request)
        {
            // Created before the try block so the same object is returned whether the call
            // succeeds, reports an error, or throws.
            ResponseAllBaseInfo responseAllBaseInfo = new ResponseAllBaseInfo();
            // responseJson stays empty if the remote call throws, so the failure log then records an empty
            // received payload.
            string responseJson = "";
            try
            {
                // A null request throws here, inside the try, and so ends as returnState 1
                // carrying the null-reference message.
                var context = new sysSynchroGetOrgBaseInfoContext
                {
                    returnOrgType = request.returnOrgType,
                    returnType = request.returnType
                };
                SysSynchroGetOrgWebServiceClient sGOWSC = new SysSynchroGetOrgWebServiceClient();
                // If the service returns a null result, the field reads below throw and the catch
                // reports state 1.
                sysSynchroOrgResult sysSynchroOrgResult = sGOWSC.getElementsBaseInfo(context);
                // Only count, message, returnState and timeStamp reach the caller; anything else
                // in the result is visible only in the JSON logged on a non-2 state.
                responseAllBaseInfo.count = sysSynchroOrgResult.count;
                responseAllBaseInfo.message = sysSynchroOrgResult.message;
                responseAllBaseInfo.returnState = sysSynchroOrgResult.returnState;
                responseAllBaseInfo.timeStamp = sysSynchroOrgResult.timeStamp;
                // Serialized after the copy, so if serialization throws, the copied fields stay
                // but the catch overwrites returnState and message.
                responseJson = Newtonsoft.Json.JsonConvert.SerializeObject(sysSynchroOrgResult);
                // Any state other than 2, for example 0 or 1 from the service, is passed through
                // unchanged and only logged at Info level.
                if (responseAllBaseInfo.returnState != 2)
                {
                    Logger.GetRoot().Info("获取所有机构基本信息（getElementsBaseInfo）错误.");
                    Logger.GetRoot().Info("请求的数据:" + Newtonsoft.Json.JsonConvert.SerializeObject(request));
                    Logger.GetRoot().Info("接收到数据:" + responseJson);
                }
            }
            catch (Exception ex)
            {
                // State 1 is also the value used for every exception, so a caller sees a thrown
                // call and a remote state of 1 the same way.
                responseAllBaseInfo.returnState = 1;
                responseAllBaseInfo.message = ex.Message;
                Logger.GetRoot().Info(string.Format("获取所有机构基本信息（getElementsBaseInfo）错误.{0}.", ex.Message));
                Logger.GetRoot().Error(string.Format("请求的数据:{0} ", Newtonsoft.Json.JsonConvert.SerializeObject(request)));
                // Only this entry carries the exception object, so the stack trace is logged once;
                // responseJson is non-empty only if the exception came after serialization.
                Logger.GetRoot().Error("接收到数据:" + responseJson, ex);
            }
            return responseAllBaseInfo;
        }
        /// <summary>
        /// 获取需要更新的组织架构信息（getUpdatedElements）
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        public ResponseUpdatedInfo GetUpdatedElements(RequestUpdatedInfo request)
        {
            ResponseUpdatedInfo responseUpdatedInfo = new ResponseUpdatedInfo();
            string responseJson = "";
            try
            {
                // Unlike the base-info query, this context carries a begin timestamp and a count,
                // passed through from the request without checks.
                var context = new sysSynchroGetOrgInfoContext
                {
                    returnOrgType = request.returnOrgType,
                    beginTimeStamp = request.beginTimeStamp,
                    count = request.count
                };
                SysSynchroGetOrgWebServiceClient _sGOWSC = new SysSynchroGetOrgWebServiceClient();
                sysSynchroOrgResult sysSynchroOrgResult = _sGOWSC.getUpdatedElements(context);
                responseUpdatedInfo.count = sysSynchroOrgResult.count;
                responseUpdatedInfo.message = sysSynchroOrgResult.message;
                responseUpdatedInfo.returnState = sysSynchroOrgResult.returnState;
                responseUpdatedInfo.timeStamp = sysSynchroOrgResult.timeStamp;
                responseJson = Newtonsoft.Json.JsonConvert.SerializeObject(sysSynchroOrgResult);
                if (responseUpdatedInfo.returnState != 2)
                {
                    Logger.GetRoot().Info(" 获取需要更新的组织架构信息（getUpdatedElements）错误.");
                    Logger.GetRoot().Info("请求的数据:" + Newtonsoft.Json.JsonConvert.SerializeObject(request));
                    Logger.GetRoot().Info("接收到数据:" + responseJson);
                }
            }
            catch (Exception ex)
            {
                responseUpdatedInfo.returnState = 1;
                responseUpdatedInfo.message = ex.Message;
                Logger.GetRoot().Info(string.Format(" 获取需要更新的组织架构信息（getUpdatedElements）错误.{0}.", ex.Message));
                Logger.GetRoot().Error(string.Format("请求的数据:{0} ", Newtonsoft.Json.JsonConvert.SerializeObject(request)));
                Logger.GetRoot().Error("接收到数据:" + responseJson, ex);
            }
            return responseUpdatedInfo;
        }
        /// <summary>
        /// 分页获取需要更新的组织架构信息（getUpdatedElementsByToken）
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        public ResponsePagingUpdatedInfo GetUpdatedElementsByToken(RequestPagingUpdatedInfo request)
        {
            ResponsePagingUpdatedInfo responsePagingUpdatedInfo = new ResponsePagingUpdatedInfo();
            string responseJson = "";
            try
            {
                // Adds pageNo and the token from the request to the update query's fields; all
                // values are forwarded as given.
                var context = new sysSynchroGetOrgInfoTokenContext
                {
                    returnOrgType = request.returnOrgType,
                    beginTimeStamp = request.beginTimeStamp,
                    count = request.count,
                    pageNo = request.pageNo,
                    token = request.token
                };
                SysSynchroGetOrgWebServiceClient _sGOWSC = new SysSynchroGetOrgWebServiceClient();
                sysSynchroOrgTokenResult sysSynchroOrgTokenResult = _sGOWSC.getUpdatedElementsByToken(context);
                responsePagingUpdatedInfo.count = sysSynchroOrgTokenResult.count;
                responsePagingUpdatedInfo.message = sysSynchroOrgTokenResult.message;
                responsePagingUpdatedInfo.returnState = sysSynchroOrgTokenResult.returnState;
                // The returned token takes the place of timeStamp in the copied set: this response
                // gets count, message, returnState and token only.
                responsePagingUpdatedInfo.token = sysSynchroOrgTokenResult.token;
                responseJson = Newtonsoft.Json.JsonConvert.SerializeObject(sysSynchroOrgTokenResult);
                if (responsePagingUpdatedInfo.returnState != 2)
                {
                    Logger.GetRoot().Info("分页获取需要更新的组织架构信息（getUpdatedElementsByToken）错误.");
                    Logger.GetRoot().Info("请求的数据:" + Newtonsoft.Json.JsonConvert.SerializeObject(request));
                    Logger.GetRoot().Info("接收到数据:" + responseJson);
                }
            }
            catch (Exception ex)
            {
                responsePagingUpdatedInfo.returnState = 1;
                responsePagingUpdatedInfo.message = ex.Message;
                Logger.GetRoot().Info(string.Format("分页获取需要更新的组织架构信息（getUpdatedElementsByToken）错误.{0}.", ex.Message));
                Logger.GetRoot().Error(string.Format("请求的数据:{0} ", Newtonsoft.Json.JsonConvert.SerializeObject(request)));
                Logger.GetRoot().Error("接收到数据:" + responseJson, ex);
            }
            return responsePagingUpdatedInfo;
        }
        /// <summary>
        /// 增加考勤记录（AddAttend）
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        public ResponseAttendance AddAttend(RequestAttendance request)
        {
            ResponseAttendance responseGetData = new ResponseAttendance();
            string responseJson = "";
            try
            {
                // The attendance records in datas and the extra others value are handed to the
                // service as the request holds them, with no conversion.
                var context = new sysAttendAddContext
                {
                    appName = request.appName,
                    dataType = request.dataType,
                    datas = request.datas,
                    others = request.others
                };
                // Uses the attendance service client, not the organization-sync client used by the
                // three methods above.
                SysAttendWebServiceClient _svc = new SysAttendWebServiceClient();
                sysAttendResult sysAttendResult = _svc.addAttend(context);
                // No count or timeStamp is copied; the response carries only message and
                // returnState.
                responseGetData.message = sysAttendResult.message;
                responseGetData.returnState = sysAttendResult.returnState;
                responseJson = Newtonsoft.Json.JsonConvert.SerializeObject(sysAttendResult);
                if (responseGetData.returnState != 2)
                {
                    Logger.GetRoot().Info(" 增加考勤记录（AddAttend）错误.");
                    Logger.GetRoot().Info("请求的数据:" + Newtonsoft.Json.JsonConvert.SerializeObject(request));
                    Logger.GetRoot().Info("接收到数据:" + responseJson);
                }
            }
            catch (Exception ex)
            {
                // Same failure handling as the organization queries: state 1 with the exception
                // message, then Info and Error log entries.
                responseGetData.returnState = 1;
                responseGetData.message = ex.Message;
                Logger.GetRoot().Info(string.Format(" 获取需要更新的组织架构信息（AddAttend）错误.{0}.", ex.Message));
                Logger.GetRoot().Error(string.Format("请求的数据:{0} ", Newtonsoft.Json.JsonConvert.SerializeObject(request)));
                Logger.GetRoot().Error("接收到数据:" + responseJson, ex);
            }
            return responseGetData;
        }
    }
}
