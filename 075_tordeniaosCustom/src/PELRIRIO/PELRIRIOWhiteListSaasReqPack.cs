/*
 * Handles a list-update message from the message queue and applies each entry to the local
 * whitelist or blacklist store. SetBody must run first: it decodes the UTF-8 body through
 * BJNetComm.decString and parses the JSON twice, once loosely to copy request_data as text and
 * once into the nested private classes. It then performs the adds and deletes through the DAOs and
 * leaves the message id, reply code and result object in private properties. Response reads that
 * state to build a PELRIRIOWhiteListSaasResPack and send it on the upload topic. Parse errors and
 * malformed requests are not thrown; they become a reply with result "2".
 */
using tordenia.os.Communicator.Communicate;
using tordenia.os.Communicator.Packages;
using tordenia.os.Common;
using tordenia.os.Park.BlackList;
using tordenia.os.Park.WhiteList;
using tordenia.os.Util;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using System.Text;

namespace tordenia.os.Custom.PELRIRIO
{
    public class PELRIRIOWhiteListSaasReqPack : ServerReqPackageMq
    {
        private string ServerReqPackText { get; set; }
        private string SendMsgId { get; set; }
        /// <summary>
        /// 接收到的下发信息
        /// </summary>
        public string RequestDataStr { get; set; }
        /// <summary>
        /// The result object sent in the reply. SetBody may swap it for a fresh instance while
        /// iterating, so Response must read it only after SetBody has finished.
        /// </summary>
        private PELRIRIOWhiteListSaasResPack.ExecResultData ExResultData { get; set; }
        /// <summary>
        /// Reply code: "0" after a successful step, and "1" when an add found the plate already
        /// present, the request was malformed, or parsing threw.
        /// </summary>
        private string Code { get; set; }

        /// <summary>
        /// Builds the reply purely from state left by SetBody; if SetBody never ran, SendMsgId,
        /// Code and ExResultData are still null. Send errors are logged and swallowed, so the
        /// caller sees no exception.
        /// </summary>
        public override void Response(ClientCommunicatorMQ clientCommunicator)
        {
            try
            {
                PELRIRIOWhiteListSaasResPack resPack = new PELRIRIOWhiteListSaasResPack();
                resPack.ReqMsgId = this.SendMsgId;
                resPack.Code = this.Code;
                resPack.ExecResult = ExResultData;

                resPack.RequestDataStrRev = RequestDataStr;

                clientCommunicator.Send(resPack, PELRIRIOConfig.TopicUpLoad, PELRIRIOConfig.FuncName_DownWhiteListSaas, 1);
            }
            catch (Exception ex)
            {
                Logger.GetRoot().Error(string.Format("应答黑白名单下发报文时出错:......[{0}]", ex.Message));
            }
        }

        /// <summary>
        /// 解析请求
        /// </summary>
        /// <param name="body"></param>
        public override void SetBody(byte[] body, ref string objectId)
        {
            try
            {
                // The body is always read as UTF-8 before BJNetComm.decString is applied; the
                // resulting text is stored for logging and reused for the second deserialisation
                // below.
                ServerReqPackText =BJNetComm.decString( Encoding.GetEncoding("UTF-8").GetString(body));

                JObject obj = (JObject)JsonConvert.DeserializeObject(ServerReqPackText);
                // A missing request_data key makes the JObject indexer return null and ToString
                // throw, which lands in the catch. Removing every backslash also strips escape
                // characters inside string values, so RequestDataStr serves only as an echo copy
                // and is not parsed again.
                RequestDataStr = obj["request_data"].ToString().Replace("\r", "").Replace("\n", "").Replace("\\", "").Trim();


                // This is a second parse of the same text into the typed classes below; park_id
                // fields are int, so a non-numeric value makes this throw.
                DownLongUserInfoReqData DownLongUserInfoResPack = JsonConvert.DeserializeObject<DownLongUserInfoReqData>(ServerReqPackText);
                SendMsgId = DownLongUserInfoResPack.request_key;
                // The ref parameter hands request_key back to the caller as the message's object
                // id.
                objectId = SendMsgId;

                ExResultData = new PELRIRIOWhiteListSaasResPack.ExecResultData();

                // Short-circuit order matters: Count is read only when biz_type matches. A
                // matching request whose request_data or data is null throws here and gets the
                // parse-error reply instead of the format-error one.
                if (!string.IsNullOrWhiteSpace(DownLongUserInfoResPack.biz_type) &&
                DownLongUserInfoResPack.biz_type.Equals(PELRIRIOConfig.FuncName_DownWhiteListSaas) &&
                DownLongUserInfoResPack.request_data.data.Count > 0)
                {
                    if (DownLongUserInfoResPack.request_data.data.Count > 0)
                    {
                        BlackListDao DaoBlackLlist = ObjectFactory.GetDao<BlackListDao>();
                        WhiteListDao DaoWhiteList = ObjectFactory.GetDao<WhiteListDao>(); 
                        // Every item is applied. The reply carries the first item that failed, or
                        // else the last item's success.
                        PELRIRIOWhiteListSaasResPack.ExecResultData failed = null;
                        // Each item is processed on its own, and its store change is kept even if
                        // a later item fails or throws. Example: add A (new), add B (already
                        // present), delete C leaves Code "0" after C, but B's failure was saved,
                        // so the reply is Code "1" with B's record id and message.
                        foreach (Datas item in DownLongUserInfoResPack.request_data.data)
                        {
                            // Only the exact string "0" selects the whitelist; "1", any other
                            // value, or an empty type falls to the blacklist branch. A null type
                            // throws and aborts the remaining items.
                            if (item.type.Equals("0"))//白名单
                            {
                                // Only "1" adds; every other action value, not just "0", is
                                // treated as a delete.
                                if (item.action.Equals("1"))//上传
                                {
                                    IList<WhiteListModel> whiteListModels = DaoWhiteList.GetWhiteListModelByLicensePlate(item.plate_no);
                                    // A null or empty lookup means the plate is absent; any
                                    // existing record, whatever its dates, blocks the add.
                                    if (whiteListModels == null || whiteListModels.Count <= 0)
                                    {
                                        WhiteListModel whiteListModel = new WhiteListModel();
                                        whiteListModel.carNo = item.plate_no;
                                        whiteListModel.whiteDescription = item.description;
                                        whiteListModel.visitor = item.operate_name;
                                        // visitTypeId, isFree and carType are fixed to 0 rather
                                        // than taken from the message; use_count and event_time
                                        // are never read.
                                        whiteListModel.visitTypeId = 0;
                                        // Blank dates leave startTime and endTime unset. A
                                        // non-blank string that Convert.ToDateTime cannot parse
                                        // throws and ends the loop through the catch.
                                        if (!string.IsNullOrWhiteSpace(item.issue_datetime))
                                            whiteListModel.startTime = DateUtil.GetTimestamp(Convert.ToDateTime(item.issue_datetime));
                                        if (!string.IsNullOrWhiteSpace(item.expiry_datetime))
                                            whiteListModel.endTime = DateUtil.GetTimestamp(Convert.ToDateTime(item.expiry_datetime));
                                        whiteListModel.isFree = 0;
                                        whiteListModel.carType = 0;

                                        DaoWhiteList.AddWhiteList(whiteListModel);

                                        Code = "0";

                                        ExResultData.result = "1";
                                        ExResultData.parkid = PELRIRIOConfig.ParkId.ToString();
                                        ExResultData.recordId = item.source_id;
                                        ExResultData.msg = "执行白名单[新增]操作成功!";
                                    }
                                    else
                                    {
                                        Code = "1";

                                        ExResultData.result = "0";
                                        ExResultData.parkid = PELRIRIOConfig.ParkId.ToString();
                                        ExResultData.recordId = item.source_id;
                                        ExResultData.msg = "执行白名单[新增]操作失败,传入车牌已经存在!";
                                    }
                                }
                                else
                                {
                                    // The delete runs without checking that the plate exists. It
                                    // reports a code of "0" and a result of "1", matching its
                                    // success message.
                                    DaoWhiteList.DeleteWhiteList(item.plate_no);

                                    Code = "0";

                                    ExResultData.result = "1";
                                    ExResultData.parkid = PELRIRIOConfig.ParkId.ToString();
                                    ExResultData.recordId = item.source_id;
                                    ExResultData.msg = "执行白名单[删除]操作成功!";
                                }
                            }
                            else
                            {
                                if (item.action.Equals("1"))//上传
                                {
                                    IList<BlackListModel> BlackListModels = DaoBlackLlist.GetBlackModelByLicensePlate(item.plate_no);
                                    if (BlackListModels == null || BlackListModels.Count <= 0)

                                    {

                                        // Blacklist entries take only the plate and description;
                                        // isAllowEnter and carType are fixed to 0, and the item's
                                        // dates and operator name are ignored.
                                        BlackListModel blackListModel = new BlackListModel();
                                        blackListModel.carNo = item.plate_no;
                                        blackListModel.blackDescription = item.description;
                                        blackListModel.isAllowEnter = 0;
                                        blackListModel.carType = 0;

                                        DaoBlackLlist.AddBlackList(blackListModel);

                                        Code = "0";

                                        ExResultData.result = "1";
                                        ExResultData.parkid = PELRIRIOConfig.ParkId.ToString();
                                        ExResultData.recordId = item.source_id;
                                        ExResultData.msg = "执行黑名单[新增]操作成功!";
                                    }
                                    else
                                    {
                                        Code = "1";

                                        ExResultData.result = "0";
                                        ExResultData.parkid = PELRIRIOConfig.ParkId.ToString();
                                        ExResultData.recordId = item.source_id;
                                        ExResultData.msg = "执行黑名单[新增]操作失败,传入车牌已经存在!";
                                    }
                                }
                                else
                                {
                                    // Deletes by plate without a prior lookup, so removing an
                                    // absent plate still reports success.
                                    DaoBlackLlist.DeleteBlackList(item.plate_no);

                                    Code = "0";

                                    ExResultData.result = "1";
                                    ExResultData.parkid = PELRIRIOConfig.ParkId.ToString();
                                    ExResultData.recordId = item.source_id;
                                    ExResultData.msg = "执行黑名单[删除]操作成功!";
                                }
                            }
                            // Stashes the first failing result and gives later items a new object,
                            // so their writes cannot overwrite it; later failures are not recorded
                            // separately.
                            if (Code == "1" && failed == null)
                            {
                                failed = ExResultData;
                                ExResultData = new PELRIRIOWhiteListSaasResPack.ExecResultData();
                            }
                        }
                        // Restores the first failure as the reply even if later items succeeded
                        // and set Code back to "0".
                        if (failed != null)
                        {
                            Code = "1";
                            ExResultData = failed;
                        }
                    }
                }
                else
                {
                    // A wrong or blank biz_type, or an empty data list, is a format error: result
                    // "2" with no record id, and nothing is written to the stores.
                    Code = "1";

                    ExResultData.result = "2";
                    ExResultData.parkid = PELRIRIOConfig.ParkId.ToString();
                    ExResultData.recordId = string.Empty;
                    ExResultData.msg = "黑白名单下发请求报文格式不正确";

                    Logger.GetRoot().Error(string.Format("黑白名单下发请求报文格式不正确:......[{0}]", ServerReqPackText));
                }
            }
            catch (Exception ex)
            {
                Code = "1";

                // The null check is needed because the exception may come from decoding or
                // parsing, before ExResultData was created. If the exception comes mid-loop, items
                // already applied stay applied, and this overwrites the current result object, so
                // the reply reports only the error.
                if (ExResultData == null)
                    ExResultData = new PELRIRIOWhiteListSaasResPack.ExecResultData();
                ExResultData.result = "2";
                ExResultData.parkid = PELRIRIOConfig.ParkId.ToString();
                ExResultData.recordId = string.Empty;
                ExResultData.msg = "解析黑白名单下发请求报文时接口程序发生错误.";

                Logger.GetRoot().Error(string.Format("解析黑白名单下发请求报文时接口程序发生错误:......[{0}]", ex.Message));
            }
        }
        /// <summary>
        /// The single-argument overload does nothing; only the ref overload parses and applies the
        /// request.
        /// </summary>
        public override void SetBody(byte[] body)
        {
        }

        /// <summary>
        /// Produces no bytes; the reply goes out through Response as a separate package.
        /// </summary>
        protected override byte[] PackBody()
        {
            return null;
        }
        public override string GetPackageName()
        {
            return "黑白名单下发请求报文";
        }
        /// <summary>
        /// Despite the name, this returns plain labelled lines, not XML; the time shown is when
        /// ToXml runs, not when the message arrived.
        /// </summary>
        public override string ToXml()
        {
            string elemstr = string.Empty;
            elemstr += string.Format("{0}: \r\n", GetPackageName());
            elemstr += string.Format("{0} = {1}\r\n", "请求消息Id:", SendMsgId);
            elemstr += string.Format("{0} = {1}\r\n", "请求内容:", ServerReqPackText);
            elemstr += string.Format("{0} = {1}\r\n", "请求时间:", DateTime.Now);
            return elemstr;
        }

        /// <summary>
        /// Shape of the whole JSON message for the typed parse; the property names mirror the
        /// snake_case JSON keys so Json.NET can bind them without attributes.
        /// </summary>
        private class DownLongUserInfoReqData
        {
            public string biz_type { get; set; }
            public string group_id { get; set; }
            public int park_id { get; set; }
            public string request_time { get; set; }
            public string request_key { get; set; }
            public RequestData request_data { get; set; }
        }
        /// <summary>
        /// SetBody uses only data; the other fields are bound but never read.
        /// </summary>
        private class RequestData
        {
            public int park_id { get; set; }
            public int serial_number { get; set; }
            public int count { get; set; }
            public List<Datas> data { get; set; }
            public string child_command_no { get; set; }
            public string business_type { get; set; }
            public string command_no { get; set; }
            public string serial_no { get; set; }
            public string event_time { get; set; }
        }
        /// <summary>
        /// One list entry. Unlike its siblings it is public; all its fields are strings, so type
        /// and action are compared as text.
        /// </summary>
        public class Datas
        {
            /// <summary>
            /// 车牌（省份简称+五位字母或数字，没有则返回“无牌车”）
            /// </summary>
            public string plate_no { get; set; }
            /// <summary>
            /// 使用次数
            /// </summary>
            public string use_count { get; set; }
            /// <summary>
            /// 类型（黑白名单）0-白名单， 1-黑名单
            /// </summary>
            public string type { get; set; }
            /// <summary>
            /// 发证日期（相当于白名单的开始日期）
            /// </summary>
            public string issue_datetime { get; set; }
            /// <summary>
            /// 失效日期（相当于白名单的结束日期）
            /// </summary>
            public string expiry_datetime { get; set; }
            /// <summary>
            /// 时间
            /// </summary>
            public string event_time { get; set; }
            /// <summary>
            /// 操作（0：删除；1：上传）
            /// </summary>
            public string action { get; set; }
            /// <summary>
            /// 源ID
            /// </summary>
            public string source_id { get; set; }
            /// <summary>
            /// 备注
            /// </summary>
            public string description { get; set; }
            /// <summary>
            /// 姓名
            /// </summary>
            public string operate_name { get; set; }
        }
    }
}
