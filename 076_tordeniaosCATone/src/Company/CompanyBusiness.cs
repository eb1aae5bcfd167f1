/*
 * Fetches the company list of one park from a central service and maps it into a ResResult,
 * turning failures into an error code rather than an exception.
 */
using System;
using System.Collections.Generic;
using tordenia.os.Park.Area;
using tordenia.os.Util;
using tordenia.os.Util.CaCenter;
using Newtonsoft.Json.Linq;
using tordenia.os.Pub.Company;

namespace tordenia.os.CATone.Company
{
    public class CompanyBusiness: CompanyService
    {
        /// <summary>
        /// 从车场获取公司信息列表
        /// </summary>
        /// <param name="parkId"></param>
        /// <returns></returns>
        public ResResult GetCompanyListFromArea(int parkId)
        {
            var result = new ResResult();
            ResJsonPacket jsonPacket = null;
            try
            {
                var areaParams = WSProxyFactory.GetAreaParams(parkId);
                var serviceUrl = WSProxyFactory.GetCenterServiceUrl(areaParams);
                // The park's area settings supply the URL, secret, protocol and area id used for
                // the call.
                jsonPacket = CaCenterUtil.GetCompanyList(serviceUrl, areaParams.AppSecret, areaParams.Protocol, areaParams.AreaID);
                // With a null packet or no Data, List, RowIndex and Total stay unset.
                if (jsonPacket != null && jsonPacket.Data != null)
                {
                    JArray data = jsonPacket.Data as JArray;
                    result.List = new List<ResultData>();
                    foreach (JToken jToken in data)
                    {
                        result.List.Add(ExamineCompanyModel.From(jToken));
                    }
                    result.RowIndex = jsonPacket.RowIndex;
                    result.Total = jsonPacket.Total;
                }
                // This is checked apart from the data branch, so a packet with rows and a false
                // Status returns both the rows and an error.
                if (jsonPacket!=null && !jsonPacket.Status)
                {
                    result.ErrCode = 1;
                    result.ErrMsg = jsonPacket.Message;
                }
            }
            catch (Exception e)
            {
                // ErrCode 1 is shared with the status failure, and the park id appears only in the
                // log.
                result.ErrCode = 1;
                result.ErrMsg = "从车场获取公司信息列表时出现错误";
                Logger.GetRoot().Error(string.Format("从车场【{0}】获取公司信息列表时出现错误。", parkId), e);
            }
            return result;
        }
    }
}
