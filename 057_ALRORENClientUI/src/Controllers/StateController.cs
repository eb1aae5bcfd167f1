/*
 * Reports parking capacity. After the request signature is checked against the branch private key,
 * the park state provider supplies the current state. Its total and remaining counts are returned
 * as data with code 200. Any failure, including a bad signature or a null body, becomes code 500
 * with the exception message, and the timestamped response is logged before returning.
 */
using System;
using System.Net.Http;
using System.Web.Http;
using ALROREN.Center.Comm;
using ALROREN.Center.Comm.Packets;
using System.Web.Http.Results;
using System.Net.Http.Headers;
using System.IO;
using ALROREN.Center.Configurations;
using ALROREN.Client.UI.Models;
using ALROREN.Park;
using ALROREN.Park.States;
using ALROREN.Pub;
using ALROREN.Pub.SysInfoSet;
using TordeNia.Common;
using tordenia.os.Util;
using log4net;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace ALROREN.Client.UI.Controllers
{
    public class StateController : ApiController
    {
        public object Post([FromBody]JObject value)
        {
            ResJsonPacket res = new ResJsonPacket();
            
            try
            {
                string reqString = value.ToString(Formatting.None);
                Models.Logger.Log($"{DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff")} state-req:{reqString}\r\n");

                CenterSection section = System.Configuration.ConfigurationManager.GetSection("c") as CenterSection;
                ReqJsonPacket jReq = ReqJsonPacket.Create(value);
                bool verify = jReq.Verify(section.Branch.PrivateKey);
                // No state is read when the signature check fails.
                if (!verify) throw new Exception("请求包签名错误");

                ParkFactory pFactory = new ParkFactory();
                IStateProvider provider = pFactory.CreateStateProvider();
                State state = provider.GetState();

                JObject jState = new JObject();
                jState["total"] = state.Total;
                jState["remain"] = state.Remain;
                res.Code = 200;
                res.Status = true;
                res.Data = jState;
            }
            catch (Exception ex)
            {
                res.Code = 500;
                res.Status = false;
                res.Message = ex.Message;
            }
            // The time is stamped after both paths, so failures also carry a time.
            res.Time = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
            JObject jRes = res.ToJObject();
            Models.Logger.Log($"{DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff")} state-res:{jRes.ToString(Formatting.None)}\r\n");
            return jRes;
        }

    }
}
