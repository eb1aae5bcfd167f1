/*
 * Manages visit bookings and checks visitors out, with plain CRUD and paging forwarded to a
 * data-access object. The Logout overloads form a chain: the short forms read the system setting
 * DelFacePhotoOnGuestLogout, the id form loads the booking, and the entity form stamps and saves
 * check-out fields. The entity form then removes the visitor's face from granted devices through
 * LogoutDelFace and asks the data layer to mark the face record logged out. GetLastAudioNo
 * produces the next day-prefixed booking number, and HQDeletePerson posts a delete request to a
 * device's HTTP endpoint.
 */
using MELTERIA.Factory;
using Newtonsoft.Json.Linq;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using System.Threading;
using System.Threading.Tasks;

namespace MELTERIA.BLL
{
    /// <summary>
    /// 审核参观预约
    /// </summary>
    public class Pub_ExamineOrder
    {
        /// <summary>
        /// 静态工厂方法
        /// </summary>
        public static Pub_ExamineOrder Instance()
        {
            return new Pub_ExamineOrder();
        }

        private readonly Interface.IPub_ExamineOrder dal = DataAccess.CreatePub_ExamineOrder();
        public Pub_ExamineOrder()
        { }

        /// <summary>
        /// Only a public property name of the given entity type, matched ignoring case, can become
        /// the sort column, and the direction is either desc or asc. For example, sortField
        /// "audiono" with sortOrder "Desc" gives " order by AudioNo desc".
        /// </summary>
        private static string GetOrderBy(Type entityType, string sortField, string sortOrder)
        {
            if (string.IsNullOrWhiteSpace(sortField)) return "";
            var prop = entityType.GetProperty(sortField.Trim(), BindingFlags.Public | BindingFlags.Instance | BindingFlags.IgnoreCase);
            if (prop == null) return "";
            var direction = string.Equals((sortOrder ?? "").Trim(), "desc", StringComparison.OrdinalIgnoreCase) ? "desc" : "asc";
            return " order by " + prop.Name + " " + direction;
        }

        #region  BasicMethod

        /// <summary>
        /// 是否存在该记录
        /// </summary>
        /// <param name="AutoID">自增ID</param>
        /// <param name="AudioNo">参观预约单号</param>
        public bool Exists(int AutoID, string AudioNo)
        {
            return dal.Exists(AutoID, AudioNo);
        }

        /// <summary>
        /// 增加一条数据
        /// </summary>
        public int Add(MELTERIA.Entity.Pub_ExamineOrder model)
        {
            return dal.Add(model);
        }
        /// <summary>
        /// 更新一条数据
        /// </summary>
        public bool Update(MELTERIA.Entity.Pub_ExamineOrder model)
        {
            return dal.Update(model);
        }

        /// <summary>
        /// 访客信息注销
        /// </summary>
        public bool Logout(int autoId, int operId)
        {
            // Photo clearing is on only when the setting exists and its ItemValue is exactly "1";
            // a missing setting or any other value means false. FaceLogout(string) reads the
            // setting by the same rule.
            MELTERIA.Entity.Sys_InfoSet model = Sys_InfoSet.Instance().GetModelByItemName("System", "DelFacePhotoOnGuestLogout");
            return Logout(autoId, operId, model != null && model.ItemValue == "1");
        }

        /// <summary>
        /// 访客信息注销
        /// </summary>
        public bool Logout(int autoId, int operId, bool needClearPhoto)
        {
            bool forgetEntryAction = false;
            // Loads through a new instance. A missing booking, or one with AutoID of zero or less,
            // returns false without touching anything.
            MELTERIA.Entity.Pub_ExamineOrder model = Instance().GetModel(autoId);
            if (model != null && model.AutoID > 0)
            {
                forgetEntryAction = Logout(model, operId, needClearPhoto);
            }
            return forgetEntryAction;
        }

        /// <summary>
        /// 访客信息注销
        /// </summary>
        public bool Logout(MELTERIA.Entity.Pub_ExamineOrder entity, int operId)
        {
            MELTERIA.Entity.Sys_InfoSet model = Sys_InfoSet.Instance().GetModelByItemName("System", "DelFacePhotoOnGuestLogout");
            return Logout(entity, operId, model != null && model.ItemValue == "1");
        }

        /// <summary>
        /// 访客信息注销
        /// </summary>
        public bool Logout(MELTERIA.Entity.Pub_ExamineOrder entity, int operId, bool needClearPhoto)
        {
            // Check-out is recorded as the current time, the operator and CallBackState 1, and the
            // booking is saved before any face step runs.
            entity.CallBackCDateTime = DateTime.Now;
            entity.CallBackCOperID = operId;
            entity.CallBackState = 1;
            // The bool from Update is not consulted, and this overload returns true once all three
            // steps have been called.
            Update(entity);
            LogoutDelFace(entity.ExamineUserID.ToString());
            FaceLogout(entity.ExamineUserID.ToString(), needClearPhoto);
            return true;
        }

        /// <summary>
        /// 采集平台标记访客信息为已注销
        /// </summary>
        public int FaceLogout(string userId)
        {
            MELTERIA.Entity.Sys_InfoSet model = Sys_InfoSet.Instance().GetModelByItemName("System", "DelFacePhotoOnGuestLogout");
            return FaceLogout(userId, model != null && model.ItemValue == "1");
        }

        /// <summary>
        /// 采集平台标记访客信息为已注销
        /// </summary>
        public int FaceLogout(string userId, bool needClearPhoto)
        {
            return dal.FaceLogout(userId, needClearPhoto);
        }

        /// <summary>
        /// 访客信息注销-清除已下传的人脸信息
        /// </summary>
        public void LogoutDelFace(string userId)
        {
            // Works from the visitor's face enrollment; without an enrollment or a UUID there is
            // nothing to remove from devices, so it returns at once.
            var faceEnrollBLL = new Pub_FaceEnroll();
            var faceEnroll = faceEnrollBLL.GetModelByUserNo(userId);
            if (faceEnroll == null || string.IsNullOrEmpty(faceEnroll.UUID)) return;

            // Only controllers granted this enrollment under the visitor assignment type are
            // contacted.
            var lstCtrl = faceEnrollBLL.GetFaceGrantCtrlList(faceEnroll, (short)ControlAssignType.Visitor);

            //控制器添加线程数量限制，大于最大线程数时，进入等待
            var sem  = new Semaphore(10, 10);
            var tasksCount = new Task<string>[lstCtrl.Count];
            for (int i = 0; i < lstCtrl.Count; i++)
            {
                // Copying the element into a variable declared inside the loop gives each lambda
                // its own controller; capturing i instead would let a task read the counter after
                // it has moved on.
                var ctrl= lstCtrl[i];
                tasksCount[i] = Task.Factory.StartNew(() =>
                {
                    sem.WaitOne();
                    var retStr = string.Empty;
                    try
                    {
                        // The SDK service is picked by the controller's vendor, and the first
                        // entry of its FaceEnrolls supplies both the UUID to delete and the name
                        // used in the logs.
                        var service = SDK.SDKFactory.GetFaceService(ctrl.Vendor);
                       
                        var result = service.DeletePerson(ctrl.Address, ctrl.PortNo, ctrl.Password, ctrl.DeviceID, ctrl.FaceEnrolls[0].UUID);
                        // A code of "0" counts as success and marks that controller's download
                        // status for the UUID as Success. A Detail of "Unkonw UUID", compared with
                        // this exact spelling, is logged as data already absent from the device,
                        // and any other reply is logged as a failure.
                        if (result["code"].ToString() == "0")
                        {
                            Unity.Common.Logger.Info($"注销访客人脸数据：设备{ctrl.ControllerNo}注销{ctrl.FaceEnrolls[0].UserName}人脸数据成功！");
                            faceEnrollBLL.UpdateDownLoadFStatus(ctrl.FaceEnrolls[0].UUID, ctrl.ControllerNo,
                                (int) DownLoadStatus.Success);
                        }
                        else if (result.Property("info") != null
                                 && result["info"]["Detail"].ToString() == "Unkonw UUID")
                        {
                            Unity.Common.Logger.Error($"注销访客人脸数据：设备{ctrl.ControllerNo}注销{ctrl.FaceEnrolls[0].UserName}该人脸数据不存在！");
                        }
                        else
                        {
                            Unity.Common.Logger.Error($"注销访客人脸数据：设备{ctrl.ControllerNo}注销{ctrl.FaceEnrolls[0].UserName}人脸数据失败！");
                        }
                    }
                    catch (Exception ex)
                    {
                        Unity.Common.Logger.Error("注销访客人脸数据：下传人脸数据时出现错误:", ex);
                    }
                    sem.Release();
                    return retStr;
                });
            }
            faceEnrollBLL.DeleteStatusByUUID(faceEnroll.UUID);
        }

        /// <summary>
        /// 云平台删除参观人员(HQ)
        /// </summary>
        public static JObject HQDeletePerson(string ip, int port, string pwd, int devid, string uuid)
        {

            var actionName = "DeletePerson";
            var url = string.Format("http://{0}:{1}/action/{2}", ip, port, actionName);

            var ret = new JObject();
            var postData = new JObject();
            var info = new JObject();
            var uuids = new List<string> {uuid};
            // Serializing the one-item list and reading it back as a JArray makes PersonUUID a
            // JSON array holding the single uuid, matching TotalNum 1.
            var jsonStr = Newtonsoft.Json.JsonConvert.SerializeObject(uuids);
            var uuidsJObject = Newtonsoft.Json.JsonConvert.DeserializeObject<JArray>(jsonStr);
            info["DeviceID"] = devid;
            info["TotalNum"] = 1;
            info["IdType"] = 2;
            info["PersonUUID"] = uuidsJObject;
            postData["operator"] = actionName;
            postData["info"] = info;

            // The body has the shape
            // {"operator":"DeletePerson","info":{"DeviceID":devid,"TotalNum":1,"IdType":2,"PersonUUID":[uuid]}};
            // the action name is also the last segment of the URL.
            var bodyStr = Newtonsoft.Json.JsonConvert.SerializeObject(postData);

            var body = bodyStr;
            var result = PostHttp(url, body, "application/x-www-form-urlencoded", pwd);
            // An empty reply leaves ret as an empty JObject, so reading ret["code"] gives null
            // rather than an exception; a non-empty reply that is not JSON makes JObject.Parse
            // throw.
            if (result != "")
            {
                ret = JObject.Parse(result);
            }
            return ret;
        }

        /// <summary>
        /// Post Http
        /// </summary>
        public static string PostHttp(string url, string body, string contentType, string pwd, int timeout = 5000)
        {
            return Unity.Common.HttpHelper.PostHttp(url, body, contentType, pwd, timeout);
        }

        /// <summary>
        /// 删除一条数据
        /// </summary>
        public bool Delete(int AutoID)
        {

            return dal.Delete(AutoID);
        }

        /// <summary>
        /// 得到一个对象实体
        /// </summary>
        public MELTERIA.Entity.Pub_ExamineOrder GetModel(int AutoID)
        {

            return dal.GetModel(AutoID);
        }

        /// <summary>
        /// 按参观人员ID获取最后一次参观预约记录
        /// </summary>
        public MELTERIA.Entity.Pub_ExamineOrder GetLastModelByExamineUserID(int examineUserID)
        {

            return dal.GetLastModelByExamineUserID(examineUserID);
        }


        /// <summary>
        /// 获得数据列表
        /// </summary>
        public IList<MELTERIA.Entity.Pub_ExamineOrder> GetList()
        {
            return dal.GetList();
        }

        /// <summary>
        /// 获取最新的一个参观单号
        /// </summary>
        public string GetLastAudioNo()
        {
            int RecordCount = 0;
            string AudioNo = DateTime.Now.ToString("yyyyMMdd");
            // Fetches one row, highest AudioNo first, among numbers starting with today's yyyyMMdd
            // text; RecordCount tells whether any booking exists today.
            var list = Instance().GetList(1, 1, string.Format(" where AudioNo like '{0}%' ", AudioNo), " order by AudioNo desc ", ref RecordCount);
            if (RecordCount > 0)
            {
                // The whole number is parsed as Int64 and incremented. For example, a day prefix D
                // with highest number D0041 gives D0042, while the first booking of a day gets
                // D0001.
                AudioNo = (Convert.ToInt64(list[0].AudioNo) + 1).ToString();
            }
            else
            {
                AudioNo = AudioNo + "0001";
            }
            return AudioNo;
        }

        /// <summary>
        /// 获得数据列表
        /// </summary>
        public IList<MELTERIA.Entity.Pub_ExamineOrder> GetList(int PageSize, int PageIndex, string Where, string OrderBy, ref int RecordCount)
        {
            return dal.GetList(PageSize, PageIndex, Where, OrderBy, ref RecordCount);
        }
        /// <summary>
        /// 获得数据列表
        /// </summary>
        public IList<MELTERIA.Entity.VW_PubExamineOrder> GetListVW(int PageSize, int PageIndex, string Where, string OrderBy, ref int RecordCount)
        {
            return dal.GetListVW(PageSize, PageIndex, Where, OrderBy, ref RecordCount);
        }

        /// <summary>
        /// 获取分页列表
        /// </summary>
        public Hashtable GetList(int PageSize, int PageIndex, string Where, string sortField, string sortOrder)
        {
            int RecordCount = 0;
            var ht = new Hashtable();
            // The clause is checked against Pub_ExamineOrder properties, while GetListVW checks
            // VW_PubExamineOrder, so each list sorts only by columns of its own type. "total" is
            // added only for a non-null list.
            sortOrder = GetOrderBy(typeof(MELTERIA.Entity.Pub_ExamineOrder), sortField, sortOrder);
            var list = dal.GetList(PageSize, PageIndex, Where, sortOrder, ref RecordCount);
            ht.Add("data", list);
            if (list != null)
            {
                ht.Add("total", RecordCount);
            }
            return ht;
        }
        /// <summary>
        /// 获取分页列表
        /// </summary>
        public Hashtable GetListVW(int PageSize, int PageIndex, string Where, string sortField, string sortOrder)
        {
            int RecordCount = 0;
            var ht = new Hashtable();
            sortOrder = GetOrderBy(typeof(MELTERIA.Entity.VW_PubExamineOrder), sortField, sortOrder);
            var list = dal.GetListVW(PageSize, PageIndex, Where, sortOrder, ref RecordCount);
            ht.Add("data", list);
            if (list != null)
            {
                ht.Add("total", RecordCount);
            }
            return ht;
        }

        #endregion  BasicMethod
    }
}
