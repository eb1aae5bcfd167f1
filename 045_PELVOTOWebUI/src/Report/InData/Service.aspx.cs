/*
 * Serves the in-yard vehicle record page. It checks permissions against the operator's role and
 * resources, and it returns Key/Value lists for the page's filters. It also deletes a batch of
 * in-yard records. The delete runs in one transaction. For each record it verifies the data, links
 * or inserts a manual-open row, clears any temporary charge, calls InsertAbnormalRecord, adds an
 * abnormal-data row and writes an audit log. After the loop it may push the collected deletion
 * details to a remote service and then commits. Problems with a single record are added to the
 * returned message and that record is skipped, while any exception rolls back the whole batch.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

using TordeNia.Web.Handlers;
using TordeNia.Web.Result;
using PELVOTO.WebUI.Base;
using TordeNia.Web.Providers;

using PELVOTO.BLL;
using PELVOTO.Entity;
using System.Data;
using PELVOTO.Business;
using ALROREN.Center.Comm.Packets;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using ALROREN.Center.Comm;
using System.IO;

namespace PELVOTO.WebUI.Report.InData
{
    public class Service : DefaultService
    {
        /// <summary>
        /// 判断某一个功能的权限
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        protected override bool CanAccess(string id)
        {
            // The query returns a row when the operator's login role is enabled and either is
            // named Admin or is linked to a resource whose Code equals id. The left joins let an
            // Admin role with no linked resources still match.
            string sql = @"select 1 as ret
                  from Pub_Operator A  
                  inner join Pub_Role_Info C on C.AutoID=A.LoginRoleID
                  left join Pub_Role_Resource_Relation B on B.RoleID=C.AutoID
                  left join Pub_Role_Resource D on B.ResourceID= D.AutoID
                  where A.OperID={0} and C.IsEnable=1 and (C.FullName='Admin' or D.Code='{1}')
                ";
            sql = string.Format(sql, OperID, SqlText(id));
            var ret = Service.GetSingle<int?>(sql);
            // GetSingle gives null when no row matches, so access is granted only when the query
            // returned 1.
            return ret == 1 && ret != null;
        }
        #region 记录查询
        public ActionResult GetCardTypes()
        {
            var sysType = new SysTypeProvider();
            // Entries come from the "FuncCardType" system-type category and are reshaped into
            // Key/Value pairs like the other filter lists.
            var data = sysType.GetSysTypes("FuncCardType");
            var o = data.Select(i => new { Key = i.Key, Value = i.Value }); ;
            return new JsonResult { Data = o };
        }
        public ActionResult GetInControllers()
        {
            // inoutflag=1 limits the list to entry controllers, and the column aliases give the
            // client the same Key/Value shape as the other lists.
            string sql = "select ControllerNo [Key],FullName [Value] from Park_Controller where inoutflag=1";
            IEnumerable<object> inControllers = Service.Query(sql);
            return new JsonResult { Data = inControllers };
        }
        public ActionResult GetAreas()
        {
            // The area number serves as both key and display text.
            string sql = "select AreaNo [Key],AreaNo [Value] from Park_AreaParams";
            IEnumerable<object> areas = Service.Query(sql);
            return new JsonResult { Data = areas };
        }
        public ActionResult GetInTypes()
        {
            // Fixed codes 1 to 8 for the entry method, built in code rather than read from the
            // database.
            var lst = new ArrayList();
            lst.Add(new { Key = 1, Value = "手工" });
            lst.Add(new { Key = 2, Value = "脱机" });
            lst.Add(new { Key = 3, Value = "车牌识别" });
            lst.Add(new { Key = 4, Value = "手持机刷卡" });
            lst.Add(new { Key = 5, Value = "扫码" });
            lst.Add(new { Key = 6, Value = "微信扫码" });
            lst.Add(new { Key = 7, Value = "支付宝扫码" });
            lst.Add(new { Key = 8, Value = "ETC" });
            return new JsonResult { Data = lst };
        }
        #endregion 记录查询

        /// <summary>
        /// 手工直接删除场内车记录
        /// </summary>
        /// <param name="id">场内车记录ID数组，数组被拉格以','拆分</param>
        /// <param name="licensePlate">对应的场内车牌，数组被拉格以','拆分</param>
        /// <returns></returns>
        [Authorize("11021502")]
        public ActionResult Delete(string id, string licensePlate, int manualOpenID, string remark)
        {
            string errMsg = null;
            try
            {
                // Every statement up to Commit shares this transaction. An exception anywhere
                // undoes the records already processed in this batch as well.
                Service.BeginTransaction();
                // ids and licensePlates are paired by index. licensePlates[i] is read for
                // messages, so it needs at least as many entries as ids.
                var ids = id.Split(',');
                var licensePlates = licensePlate.Split(',');

                // The operator row supplies the name and ID written to the manual-open,
                // abnormal-data and push records.
                var op = Service.Query("select OperID,OperName from pub_operator where OperID=" + OperID).FirstOrDefault();
                // A positive manualOpenID ties the deletion to an existing manual gate-open
                // record. If that record no longer exists, the whole batch is aborted.
                if (manualOpenID > 0)
                {
                    //判断手动开闸记录是否已被删除
                    var m = Service.Query("select NearOutDateTime from Park_ManualOpen where AutoId=" + manualOpenID).FirstOrDefault();
                    if (m == null)
                    {
                        throw new Exception(string.Format("手动按钮开闸记录已不存在【{0}】", manualOpenID));
                    }
                }

                //停车费账户删除信息
                var lstDeleteInfo = new List<ParkingDeleteInfo>();

                // When the PushIncarDeleteInfo setting is "1", deletion details are collected per
                // record and sent once after the loop.
                var sysInfoSet = PELVOTO.BLL.Sys_InfoSet.Instance().GetModelByItemName("Parking", "PushIncarDeleteInfo");
                for (int i = 0; i < ids.Length; i++)
                {
                    long cardInID;
                    // An ID that does not parse, such as "abc", adds a not-found message for its
                    // plate and moves on to the next ID.
                    if (!long.TryParse(ids[i], out cardInID))
                    {
                        errMsg += string.Format("{0}未找到相应记录;<br/>", licensePlates[i]);
                        continue;
                    }

                    // CardID and NumNo fall back to the in-data CardNo when the card has no
                    // pub_cardinfo row, so the temp-charge lookup and the abnormal remark still
                    // get a value.
                    string sql = @"select a.CardNo,a.LicensePlate,a.InDateTime,isnull(a.CarType,0) as CarType
		                      ,(case when b.CardID IS null then a.CardNo else b.CardID end) as CardID
		                      ,(case when b.NumNo IS null then a.CardNo else b.NumNo end) as NumNo from Park_InData a 
                              left join pub_cardinfo b on a.cardno=b.cardno 
                              where CardInID=" + cardInID;

                    var rdrInData = Service.Query(sql).FirstOrDefault();
                    if (rdrInData == null)
                    {
                        errMsg += string.Format("{0}未找到相应记录;<br/>", licensePlates[i]);
                        continue;
                    }
                    #region 如果是车位费客户，需要插入删除信息
                    if (sysInfoSet != null && sysInfoSet.ItemValue == "1")
                    {
                        //记录出场信息
                        var inDataDetail = Service.Query(string.Format("select Photo_In,InControllerNo from Park_InDataDetail where CardInID = {0}", cardInID)).FirstOrDefault();
                        // A missing detail row skips the record before any manual-open, charge or
                        // delete statement runs for it.
                        if (inDataDetail == null)
                        {
                            errMsg += string.Format("{0}未找到相应入场明细记录;<br/>", licensePlates[i]);
                            continue;
                        }

                        var tmp = new ParkingDeleteInfo();
                        tmp.cardInID = ids[i];
                        tmp.inLicensePlate = licensePlates[i];
                        // Times are sent as strings in yyyy-MM-dd HH:mm:ss format.
                        tmp.inDateTime = rdrInData.InDateTime.ToString("yyyy-MM-dd HH:mm:ss");
                        tmp.photo_In = inDataDetail.Photo_In;
                        tmp.controllerNo = inDataDetail.InControllerNo;
                        tmp.deleteTime = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                        tmp.deleteOperator = op.OperName;
                        tmp.remark = remark;
                        lstDeleteInfo.Add(tmp);
                    }
                    #endregion 如果是车位费客户，需要插入删除信息


                    #region 记录用户删除操作

                    // With a manualOpenID, every record in the batch updates the same row, so that
                    // row ends up holding the last processed cardInID. Without one, a new row with
                    // OperType 3 is inserted per record.
                    if (manualOpenID > 0)
                    {
                        sql = string.Format("update Park_ManualOpen set HandJoinCardInId={1},HandJoinMemo='{2}',HasDeletedInData=1 where AutoId={0}", manualOpenID, cardInID, SqlText(remark));
                        Service.Excute(sql);
                    }
                    else
                    {
                        sql = string.Format(@"insert into Park_ManualOpen (OperType, OperName, Remark, HasDeletedInData, HandJoinCardInId, HandJoinMemo, OccurDateTime)
                                              values(3,'{0}','手工直接删除场内车时写入',1,'{1}','{2}',getdate())", SqlText(Convert.ToString(op.OperName)), cardInID, SqlText(remark));
                        Service.Excute(sql);
                    }
                    #endregion 开闸操作记录

                    #region 删除临时表
                    string cardIDText = SqlText(Convert.ToString(rdrInData.CardID));
                    sql = string.Format("select CardId from Park_InChargeTemp where CardId='{0}'", cardIDText);
                    var cardID = Service.GetSingle<string>(sql);
                    // Post_ParkingCharge2 is called with the card ID and 0 only when a temporary
                    // charge row exists for this card.
                    if (!string.IsNullOrEmpty(cardID))//如果存储过程会自动删除临时表
                    {
                        sql = "exec Post_ParkingCharge2 '" + cardIDText + "',0";
                        Service.Excute(sql);
                    }
                    #endregion 删除临时表

                    #region 记录删除日志
                    // The timestamp, OperID and fixed note are joined with no separator. For
                    // operator 12 this gives the timestamp followed by "12手工批量清除出场".
                    string deleteTime = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + OperID + "手工批量清除出场";

                    sql = @"exec InsertAbnormalRecord '" + cardIDText + @"','" + SqlText(deleteTime) + "'";
                    int result = Service.Excute(sql);//删除入场记录
                    // A non-positive affected count marks the plate as not deletable. It skips the
                    // abnormal-data insert and log, but the manual-open and charge statements
                    // already run for it remain in the transaction.
                    if (result <= 0)
                    {
                        errMsg += string.Format("{0}无法删除;<br/>", licensePlates[i]);
                        continue;
                    }
                    #endregion

                    #region 记录异常出入记录
                    string insertString = @"Insert into Park_AbnormalData(WorkStationNo, ControlAddr,OccurDateTime, AbnormalType, OperID, Photo, Remark, ControllerNo, OperName)
                                                Values('{0}',0,getdate(),6,{1},null,'管理员批量清除场内记录,卡表面号:{2}',null,'{3}')";
                    // The operator ID fills both WorkStationNo and OperID. AbnormalType 6 records
                    // the card face number in the remark.
                    insertString = string.Format(insertString, SqlText(Convert.ToString(op.OperID)), SqlText(Convert.ToString(op.OperID)), SqlText(Convert.ToString(rdrInData.NumNo)), SqlText(Convert.ToString(op.OperName)));
                    Service.Excute(insertString);
                    
                    #endregion

                    // One audit entry is written for each record that got this far.
                    this.Log("", 3, "场内车记录", string.Format("CardInID:{0},InDateTime:{1},LicensePlate:{2}", ids[i], rdrInData.InDateTime, rdrInData.LicensePlate.Trim()));
                }
                // The push runs once for all collected records. A failed or missing response only
                // adds to the message, and the database changes are still committed.
                if (sysInfoSet != null && sysInfoSet.ItemValue == "1" && lstDeleteInfo.Any())
                {
                    var data = SendDeleteInfo(lstDeleteInfo);
                    if (data == null || !data.Status)
                    {
                        errMsg += "调用一卡通APP应用接口“通知场内车删除信息”失败!";
                    }
                }
                Service.Commit();
            }
            catch (Exception ex)
            {
                // Rollback undoes every statement of the batch before the exception goes back to
                // the caller.
                Service.Rollback();
                throw ex;
            }
            // Status is "true" whenever no exception occurred. Per-record problems appear only in
            // Message, which stays null if every record succeeded.
            var dic = new Hashtable();
            dic.Add("Status", "true");
            dic.Add("Message", errMsg);
            return new JsonResult { Data = dic };
        }

        /// <summary>
        /// 向一卡通APP发送场内车被删除信息
        /// </summary>
        /// <param name="deleteInfo"></param>
        /// <returns></returns>
        private ResJsonPacket SendDeleteInfo(List<ParkingDeleteInfo> deleteInfo)
        {
            var json = new JObject();
            // The list is serialized to a JSON string and stored in "car" as a string value, not
            // as a nested array.
            json["car"] = JsonConvert.SerializeObject(deleteInfo);

            // The host comes from the Parking BaseServerIP setting, and the path is fixed as
            // api.aspx/push.parking.cardeleteinfo.
            string url = string.Format("http://{0}/{1}", PELVOTO.BLL.Sys_InfoSet.Instance().GetModelByItemName("Parking", "BaseServerIP").ItemValue, "api.aspx/" + "push.parking.cardeleteinfo");//http://127.0.0.1:9999/api.aspx/push.parking.cardeleteinfo
            string privateKey = PELVOTO.BLL.Sys_InfoSet.Instance().GetModelByItemName("system", "PrivateKey").ItemValue;
            DefaultHttpCommunicate http = new DefaultHttpCommunicate(url);
            ReqJsonPacket packet = new ReqJsonPacket();
            packet.From = "UT";
            // BranchNo is read from the system CATAreaId setting.
            packet.BranchNo = PELVOTO.BLL.Sys_InfoSet.Instance().GetModelByItemName("system", "CATAreaId").ItemValue;
            packet.Data = json;
            // Signing uses the system PrivateKey and happens after From, BranchNo and Data are
            // set.
            packet.Signs(privateKey);

            // Waits up to 3*60*1000 = 180000 ms, i.e. three minutes, for the response, which is
            // then parsed into a ResJsonPacket.
            var resultJObj = http.Send(packet.ToJObject(), 3 * 60 * 1000);//接收响应报文
            ResJsonPacket responsePacket = ResJsonPacket.Create(resultJObj);
            return responsePacket;
        }

        /// <summary>
        /// Doubles single quotes so a value can sit inside a quoted SQL literal, for example it's
        /// becomes it''s. Null is returned unchanged.
        /// </summary>
        private static string SqlText(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }
    }
}
