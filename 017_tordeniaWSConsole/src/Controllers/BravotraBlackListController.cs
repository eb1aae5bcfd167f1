/*
 * Web API endpoint that takes blacklist add and cancel requests as JSON. It maps the body to a
 * BravotraBlackListReq, checks the uuid and the date range, and passes the request to
 * BravotraService. After that it mirrors the change into the local park blacklist: state 1 adds an
 * entry, and state 2 cancels it by the uuid read as an integer. Every reply goes through
 * ReturnBravotraRes, which logs it and returns code 0 on success or -1 on any failure.
 */
using tordenia.os.Custom.Bravotra;
using tordenia.os.Custom.Zalronia;
using tordenia.os.Park.ParkBlackList;
using tordenia.os.Util;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using System.Net.Http;
using System.Web.Http;

namespace tordenia.WSConsole.Controllers
{
    public class BravotraBlackListController : ApiController
    {
        private readonly BravotraService _bravotraService;

        private readonly ParkBlackListService _parkBlackListService;

        public BravotraBlackListController()
        {
            _bravotraService = ObjectFactory.GetService<BravotraService>();
            _parkBlackListService = ObjectFactory.GetService<ParkBlackListService>();
        }

        /// <summary>
        /// Both GET and POST are bound to this action; req is null when no JSON body is bound.
        /// </summary>
        [HttpPost, HttpGet]
        public BravotraResult Post([FromBody] JObject req)
        {
            Logger.GetRoot().InfoFormat("参数：{0}", JsonConvert.SerializeObject(req));
            if (req == null) return ReturnBravotraRes(new BravotraResult { code = -1, msg = "参数为空" });
            var bravotraBlackListReq = ConvertToBravotraBlackList(req);
            if (bravotraBlackListReq == null || string.IsNullOrEmpty(bravotraBlackListReq.BlackListUuid))
                return ReturnBravotraRes(new BravotraResult {code = -1, msg = "参数缺失或错误"});
            if (string.IsNullOrEmpty(bravotraBlackListReq.BlackListStartDate) || string.IsNullOrEmpty(bravotraBlackListReq.BlackListEndDate))
                return ReturnBravotraRes(new BravotraResult { code = -1, msg = "黑名单时段缺失" });
            
            //校验时间
            DateTime start = Convert.ToDateTime(bravotraBlackListReq.BlackListStartDate);
            // Convert.ToDateTime throws on an unparseable date, and nothing in this action catches
            // it.
            DateTime end = Convert.ToDateTime(bravotraBlackListReq.BlackListEndDate);
            // Equal start and end times pass this check.
            if (start > end) return ReturnBravotraRes(new BravotraResult { code = -1, msg = "黑名单开始时间大于黑名单结束时间" });

            var bravotraResult = _bravotraService.BravotraBlacklistManagement(bravotraBlackListReq);
            // The local blacklist changes only after the remote call succeeds; only code -1 counts
            // as failure.
            if(bravotraResult.code == -1) return ReturnBravotraRes(new BravotraResult { code = -1, msg = "保存黑名单失败" });
            // The uuid is read with Convert.ToInt64 here for every state, so a non-numeric uuid
            // throws before either branch runs.
            var parkBlackListModel = ConvertToParkBlackListModel(bravotraBlackListReq);
            // States other than 1 or 2 change nothing locally and still return success.
            if (bravotraBlackListReq.BlackListState == 1)
            {
                int result = _parkBlackListService.AddBlackList(parkBlackListModel);
                if (result == 0)
                {
                    return ReturnBravotraRes(new BravotraResult { code = -1, msg = "新增黑名单操作失败" });
                }
            }
            if (bravotraBlackListReq.BlackListState == 2)
            {
                // The cancel uses the uuid as an Int32, while the model above stores it as Int64,
                // so uuids beyond the Int32 range throw OverflowException here.
                int result = _parkBlackListService.CancelBlacklist(Convert.ToInt32(bravotraBlackListReq.BlackListUuid));
                if (result == 0)
                {
                    return ReturnBravotraRes(new BravotraResult { code = -1, msg = "取消黑名单操作失败" });
                }
            }
            return ReturnBravotraRes(new BravotraResult { code = 0, msg = "操作成功" });
        }


        BravotraBlackListReq ConvertToBravotraBlackList(JObject req)
        {
            try
            {
                // All nine keys are required: a missing key makes the indexer return null,
                // ToString throws, and the catch returns null, which Post reports as a missing or
                // wrong parameter.
                return new BravotraBlackListReq
                {
                    BlackListUuid = req["blackListUuid"].ToString(),
                    FactoryCode = req["factoryCode"].ToString(),
                    PlateNo = req["plateNo"].ToString(),
                    BlackListName = req["blackListName"].ToString(),
                    BlackListPhone = req["blackListPhone"].ToString(),
                    BlackListRemark = req["blackListRemark"].ToString(),
                    BlackListState = Convert.ToInt32(req["blackListState"].ToString()),
                    BlackListStartDate = req["blackListStartDate"].ToString(),
                    BlackListEndDate = req["blackListEndDate"].ToString()
                };

            }
            catch (Exception e)
            {
                Logger.GetRoot().ErrorFormat("参数错误：{0}", e.StackTrace);
                return null;
            }
        }

        ParkBlackListModel ConvertToParkBlackListModel(BravotraBlackListReq req)
        {
            return new ParkBlackListModel
            {
                AutoId = Convert.ToInt64(req.BlackListUuid),
                PlateNo = req.PlateNo,
                BlackListName = req.BlackListName,
                BlackListPhone = req.BlackListPhone,
                Remark = req.BlackListRemark,
                StartDateTime = Convert.ToDateTime(req.BlackListStartDate),
                EndDateTime = Convert.ToDateTime(req.BlackListEndDate)
            };
        }

        /// <summary>
        /// Success codes log at Info level and failures at Error level; the result is returned
        /// unchanged.
        /// </summary>
        BravotraResult ReturnBravotraRes(BravotraResult res)
        {
            if (res.code == 0)
            {
                Logger.GetRoot().InfoFormat("code:[{0}, msg:[{1}]]", res.code, res.msg);
            }
            else
            {
                Logger.GetRoot().ErrorFormat("code:[{0}, msg:[{1}]]", res.code, res.msg);
            }
            return res;
        }
    }
}
