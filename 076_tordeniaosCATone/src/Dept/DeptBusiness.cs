/*
 * Fetches a parking area's department list from a central service and turns it into a ResResult.
 * It looks up the area's connection parameters by park id, builds the service URL from them, calls
 * CaCenterUtil.GetDeptList, and converts each returned JSON token with DeptModel.From. Paging
 * values and error state are copied from the reply, and any exception becomes an error result and
 * a log entry.
 */
namespace tordenia.os.CATone.Dept
{
    using tordenia.os.Park.Area;
    using tordenia.os.Pub.Dept;
    using tordenia.os.Util;
    using tordenia.os.Util.CaCenter;
    using Newtonsoft.Json.Linq;
    using System;
    using System.Collections.Generic;

    public class DeptBusiness : DeptService
    {
        /// <summary>
        /// Always returns a ResResult and never throws. If the service returns null, the result
        /// keeps its defaults and has no List.
        /// </summary>
        public ResResult GetDeptListFromArea(int parkId)
        {
            ResResult result = new ResResult();
            ResJsonPacket ret = null;
            try
            {
                AreaParamsModel areaParams = WSProxyFactory.GetAreaParams(parkId);
                string url = WSProxyFactory.GetCenterServiceUrl(areaParams);
                ret = CaCenterUtil.GetDeptList(url, areaParams.AppSecret, areaParams.Protocol, areaParams.AreaID);
                // The list is filled whenever Data is present, even if Status is false. That case
                // also gets ErrCode 1 below, so the caller can receive rows and an error together.
                if ((ret != null) && (ret.Data != null))
                {
                    // If Data is not a JArray, 'as' yields null and the foreach throws, which
                    // lands in the catch block.
                    JArray data = ret.Data as JArray;
                    result.List = new List<ResultData>();
                    foreach (JToken token in data)
                    {
                        result.List.Add(DeptModel.From(token));
                    }
                    result.RowIndex = ret.RowIndex;
                    result.Total = ret.Total;
                }
                if ((ret != null) && !ret.Status)
                {
                    result.ErrCode = 1;
                    result.ErrMsg = ret.Message;
                }
                return result;
            }
            catch (Exception exception)
            {
                // This branch always uses a fixed message. The park id and the exception go only
                // to the log.
                result.ErrCode = 1;
                result.ErrMsg = "从车场获取部门信息列表时出现错误";
                Logger.GetRoot().Error(string.Format("从车场【{0}】获取部门信息列表时出现错误。", parkId), exception);
                return result;
            }
        }
    }
}
