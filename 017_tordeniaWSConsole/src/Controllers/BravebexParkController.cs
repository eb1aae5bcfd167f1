/*
 * Serves Bravebex parking queries over Web API by dispatching on the "method" query parameter.
 * DoBusiness maps that name through the configured service methods, finds a matching public Do_
 * method by reflection, and returns its JValue. Every Do_ action reads parkId from the query
 * string. Four of them ask ParkService or AreaService for data, and the other three return an
 * empty string.
 */
using System;
using System.Web.Http;
using tordenia.os.Util;
using System.Reflection;
using System.Web;
using tordenia.os.CATone;
using ApiControllerBase = tordenia.Util.ApiControllerBase; // the signed-query controller base, 070's; it hands DoBusiness the request as ReqJsonResult
using ReqResult = tordenia.Util.Result.ReqJsonResult;
using HttpServiceMethodElement = TordeNia.CardSystem.Server.Network.HttpServiceMethodElement;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using tordenia.os.CATone.Area;
using tordenia.WSConsole.Models;
namespace tordenia.WSConsole.Controllers
{
    /// <summary>
    /// Answers HTTP queries for Bravebex. The "method" parameter picks a public Do_&lt;method&gt;
    /// action by reflection.
    /// </summary>
    public class BravebexParkController : ApiControllerBase
    {
        protected override JValue DoBusiness(ReqResult reqJsonResult)
        {

            // The raw name comes from the query string. It is used as is unless the service
            // configuration for this path gives a non-empty Name for it.
            string method = QueryUrlParameter("method");
            HttpServiceMethodElement serviceMethod = ServiceUtil.GetServiceMethod("httpservices/park/bravebex/get.aspx", method);
            method = serviceMethod != null && !string.IsNullOrEmpty(serviceMethod.Name) ? serviceMethod.Name : method;
            Type _type = this.GetType();


            // Type.GetMethod with a name only finds public members and is case-sensitive. For
            // example, method=getUnitPrice resolves to Do_getUnitPrice, while getunitprice finds
            // nothing and throws.
            MethodInfo methodInfo = _type.GetMethod("Do_" + method);
            if (methodInfo == null)
                throw new Exception("method is null");
            // Exceptions thrown inside the action reach the caller wrapped in
            // TargetInvocationException. A result that is not a JValue becomes null through the as
            // cast.
            object objResult = methodInfo.Invoke(this, new object[] { reqJsonResult });
            if (objResult == null) return null;
            return objResult as JValue;
        }
        /// <summary>
        /// 获取折扣规则信息
        /// </summary>
        /// <param name="reqJsonResult"></param>
        /// <returns></returns>
        public JValue Do_getDiscountrule(ReqResult reqJsonResult)
        {

            var parkID = QueryUrlParameter("parkId");
            var type = QueryUrlParameter("type");
            var parkService = ObjectFactory.GetService<ParkService>();
            // int.Parse throws when parkId is missing or not numeric. That is true for every
            // action here that parses it.
            var data = parkService.GetDiscountRuleDesc(int.Parse(parkID), type);
            var jsonValue = new JValue(data);
            return jsonValue;
        }
        /// <summary>
        /// 获取空闲车位
        /// </summary>
        /// <param name="reqJsonResult"></param>
        /// <returns></returns>
        public JValue Do_getEmptyslotcount(ReqResult reqJsonResult)
        {
            var parkID = QueryUrlParameter("parkId");
            var areaService = ObjectFactory.GetService<AreaService>();
           
            // The count comes from AreaService for the given park. The parkId copied onto the
            // model is the raw query string, not the parsed number.
            var data = areaService.GetRealtimeSpaces(int.Parse(parkID));
            var model =   ParkSlotCountInfo.From(data);
            model.parkId = parkID;
            // The model is serialized to JSON text, and that text is wrapped as a single string
            // value rather than returned as a JSON object.
            var jsonValue = new JValue(JObject.FromObject(model).ToString());
            return jsonValue;
        }
        /// <summary>
        /// 获取停车费描述
        /// </summary>
        /// <param name="reqJsonResult"></param>
        /// <returns></returns>
        public JValue Do_getParkChargeInfo(ReqResult reqJsonResult)
        {
            var parkID = QueryUrlParameter("parkId");
            var parkService = ObjectFactory.GetService<ParkService>();

            var data = parkService.GetParkChargeInfo(int.Parse(parkID));
            var jsonValue = new JValue(data);
            return jsonValue;
        }
        /// <summary>
        /// 会员卡信息
        /// </summary>
        /// <param name="reqJsonResult"></param>
        /// <returns></returns>
        public JValue Do_getMemberShipInfo(ReqResult reqJsonResult)
        {
            var parkID = QueryUrlParameter("parkId");
            var data = string.Empty;
            // Always answers with an empty string, whatever parkId is.
            var jsonValue = new JValue(data);
            return jsonValue;
        }
        /// <summary>
        /// 停车券信息
        /// </summary>
        /// <param name="reqJsonResult"></param>
        /// <returns></returns>
        public JValue Do_getParkCouponInfo(ReqResult reqJsonResult)
        {
            var parkID = QueryUrlParameter("parkId");
            var data = string.Empty;
            // Always answers with an empty string, whatever parkId is.
            var jsonValue = new JValue(data);
            return jsonValue;
        }

        /// <summary>
        /// 个性化停车费收费政策
        /// </summary>
        /// <param name="reqJsonResult"></param>
        /// <returns></returns>
        public JValue Do_getUserParkChargeInfo(ReqResult reqJsonResult)
        {
            var parkID = QueryUrlParameter("parkId");
            var data = string.Empty;
            // Always answers with an empty string, whatever parkId is.
            var jsonValue = new JValue(data);
            return jsonValue;
        }
        /// <summary>
        /// 停车费单价（元/小时）
        /// </summary>
        /// <param name="reqJsonResult"></param>
        /// <returns></returns>
        public JValue Do_getUnitPrice(ReqResult reqJsonResult)
        {
            var parkID = QueryUrlParameter("parkId");
            var parkService = ObjectFactory.GetService<ParkService>();
          
            var data = parkService.GetUnitPrice(int.Parse(parkID));
            // The price is turned into a string with ToString before it is wrapped.
            var jsonValue = new JValue(data.ToString());
            return jsonValue;
        }
    }
}
