/*
 * Keeps a local store of organisations, departments, posts and people in step with a remote
 * BELMEVOService, and sends local attendance records back to it. StartProcess starts one worker
 * thread for each job, and Close stops them. The sync thread runs a full pull through the
 * GetXxxInfo methods once per calendar day, either at startup or near a configured trigger time.
 * On every pass it then runs a paged pull of changed records through the GetPagingXxxInfo methods,
 * followed by two link repairs. Both pulls feed the SaveXxx methods, which find the local row by a
 * remote key and insert or update it through the ConvertToXxx mappers. The upload thread
 * repeatedly takes up to ten unsent attendance records, posts them and flags them as uploaded, and
 * both threads leave their loops once the inherited Status becomes Closing.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using tordenia.os.Util;
using tordenia.os.Acss.Card;
using tordenia.os.Pub.Company;
using tordenia.os.Pub.Card;
using tordenia.os.Pub.User;
using tordenia.os.Pub.Dept;
using tordenia.os.Pub.Duty;
using tordenia.os.Communicator.Communicate;
using tordenia.os.Custom.BELMEVO;

namespace tordenia.WSConsole
{
    /// <summary>
    /// The base class supplies the connection for the given ip and port and the Status property
    /// that both worker loops poll. Only StartProcess and Close are overridden, to start and stop
    /// the two worker threads.
    /// </summary>
    public class ClientCommunicatorBELMEVO : ClientCommunicatorDefault
    {
        /// <summary>
        /// Handle of the sync thread. It stays null until StartProcess runs and is kept so that
        /// Close can abort the thread if it is still running.
        /// </summary>
        private Thread _getUpdatedElementsInfoThread = null;
        /// <summary>
        /// Snapshot of local departments that carry a third-party id, shared between the
        /// person-saving methods and FindTopOrgFrom. GetPersonInfo and GetPagingPersonInfo reload
        /// it just before people are saved, so rows added after a reload are not seen until the
        /// next one.
        /// </summary>
        private List<DeptModel> _deptModelsCache = null;

        /// <summary>
        /// Handle of the attendance upload thread. It has the same lifecycle as the sync thread:
        /// created in StartProcess and aborted in Close if still alive.
        /// </summary>
        private Thread _uploadAttendanceThread = null;

        /// <summary>
        /// Only passes the address to the base class. No thread starts here; the workers start when
        /// the base class calls StartProcess.
        /// </summary>
        public ClientCommunicatorBELMEVO(string ip, int port)
            : base(ip, port)
        { }

        /// <summary>
        /// Order matters here. Setting Status to Closing first lets loops that sleep in 200 ms
        /// slices notice the shutdown. Any worker still alive is then aborted, and the base class
        /// finishes the shutdown last.
        /// </summary>
        public override void Close()
        {
            this.Status = CommunicatorStatus.Closing;

            // The null and IsAlive checks skip threads that were never started or have already
            // ended. Exceptions from Abort are swallowed so that stopping one thread cannot keep
            // the other thread or the base class from closing.
            if (_getUpdatedElementsInfoThread != null && _getUpdatedElementsInfoThread.IsAlive)
            {
                try
                {
                    _getUpdatedElementsInfoThread.Abort();
                }
                catch
                { }
            }
            if (_uploadAttendanceThread != null && _uploadAttendanceThread.IsAlive)
            {
                try
                {
                    _uploadAttendanceThread.Abort();
                }
                catch
                { }
            }

            // Runs only after both worker threads have been dealt with, so the base shutdown is
            // not reached while a thread is still being aborted.
            base.Close();
        }

        /// <summary>
        /// Builds new Thread objects on each call and starts them at once. Threads created this way
        /// are foreground threads in .NET, so they keep the process alive until they end or are
        /// aborted.
        /// </summary>
        protected override void StartProcess()
        {
            _getUpdatedElementsInfoThread = new Thread(new ThreadStart(GetUpdatedElementsInfoProcess));
            _getUpdatedElementsInfoThread.Start();

            _uploadAttendanceThread = new Thread(new ThreadStart(UploadAttendanceRecordProcess));
            _uploadAttendanceThread.Start();
        }

        /// <summary>
        /// 获取公司全量信息
        /// </summary>
        private void GetCompanyInfo()
        {
            // Full pull of every org-type element into the company table. SaveCompany runs with
            // needUpdate left false, so companies already stored are updated but none are added.
            string s = "";
            try
            {
                BELMEVOService service = ObjectFactory.GetService<BELMEVOService>();
                RequestAllBaseInfo request = new RequestAllBaseInfo();
                // Both request fields are sent as JSON arrays of OrgType objects, serialized with
                // Json.NET. returnOrgType picks which kind of element the service returns.
                request.returnOrgType = Newtonsoft.Json.JsonConvert.SerializeObject(new List<OrgType> { new OrgType("org") });
                request.returnType = Newtonsoft.Json.JsonConvert.SerializeObject(new List<OrgType> { new OrgType("no"), new OrgType("keyword") });
                ResponseAllBaseInfo response = service.GetElementsBaseInfo(request);
                List<DataOrg> dataList = null;
                // Only a returnState of 2 is handled. Any other value leaves dataList null, and
                // nothing is saved or logged for this step.
                if (response.returnState == 2)
                {
                    // GetMessageObj turns the response payload into a typed list of DataOrg, which
                    // is then saved and counted for the log line.
                    dataList = response.GetMessageObj<DataOrg>();
                    SaveCompany(dataList);
                    s = string.Format("获取所有机构(公司)基本信息处理成功.导入数据{0}条", dataList.Count);
                    Logger.GetRoot().Info(s);
                    LogListView.Info(LogType.SystemInfo, s);
                }
            }
            catch (System.Exception e)
            {
                // Errors are logged twice: once with the outer exception, and once with the inner
                // exception when there is one, so a wrapped service error shows its cause. Nothing
                // is rethrown, so the daily full pull moves on to the next element kind.
                s = string.Format("获取所有机构(公司)基本信息处理失败.{0}", e.Message);
                Logger.GetRoot().Info(s, e);
                LogListView.Info(LogType.SystemInfo, s);
                Logger.GetRoot().Info("获取所有机构(公司)基本信息处理失败", e.InnerException ?? e);
                LogListView.Error(LogType.CommunicationFailed, "获取所有机构(公司)基本信息处理失败", e.InnerException ?? e);
            }
        }

        /// <summary>
        /// 获取机构全量信息
        /// </summary>
        private void GetOrgInfo()
        {
            // Sends the same org-type request as GetCompanyInfo, but writes the records into the
            // department table through SaveOrg. There they become DeptModel rows marked with
            // OrgType Org, so the org list is fetched once for each of the two tables.
            string s = "";
            try
            {
                BELMEVOService service = ObjectFactory.GetService<BELMEVOService>();
                RequestAllBaseInfo request = new RequestAllBaseInfo();
                request.returnOrgType = Newtonsoft.Json.JsonConvert.SerializeObject(new List<OrgType> { new OrgType("org") });
                request.returnType = Newtonsoft.Json.JsonConvert.SerializeObject(new List<OrgType> { new OrgType("no"), new OrgType("keyword") });
                ResponseAllBaseInfo response = service.GetElementsBaseInfo(request);
                List<DataOrg> dataList = null;
                if (response.returnState == 2)
                {
                    dataList = response.GetMessageObj<DataOrg>();
                    SaveOrg(dataList);
                    s = string.Format("获取所有机构基本信息处理成功.导入数据{0}条", dataList.Count);
                    Logger.GetRoot().Info(s);
                    LogListView.Info(LogType.SystemInfo, s);
                }
            }
            catch (System.Exception e)
            {
                s = string.Format("获取所有机构基本信息处理失败.{0}", e.Message);
                Logger.GetRoot().Info(s, e);
                LogListView.Info(LogType.SystemInfo, s);
                Logger.GetRoot().Info("获取所有机构基本信息处理失败", e.InnerException ?? e);
                LogListView.Error(LogType.CommunicationFailed, "获取所有机构基本信息处理失败", e.InnerException ?? e);
            }
        }

        /// <summary>
        /// 获取部门全量信息
        /// </summary>
        private void GetDeptInfo()
        {
            // Full pull of dept-type elements. SaveDept stores them as DeptModel rows marked with
            // OrgType Dept, in the same table that SaveOrg fills.
            string s = "";
            try
            {
                BELMEVOService service = ObjectFactory.GetService<BELMEVOService>();
                RequestAllBaseInfo request = new RequestAllBaseInfo();
                request.returnOrgType = Newtonsoft.Json.JsonConvert.SerializeObject(new List<OrgType> { new OrgType("dept") });
                request.returnType = Newtonsoft.Json.JsonConvert.SerializeObject(new List<OrgType> { new OrgType("no"), new OrgType("keyword") });
                ResponseAllBaseInfo response = service.GetElementsBaseInfo(request);
                List<DataDept> dataList = null;
                if (response.returnState == 2)
                {
                    dataList = response.GetMessageObj<DataDept>();
                    SaveDept(dataList);
                    s = string.Format("获取所有部门基本信息处理成功.总共{0}条", dataList.Count);
                    Logger.GetRoot().Info(s);
                    LogListView.Info(LogType.SystemInfo, s);
                }
            }
            catch (System.Exception e)
            {
                s = string.Format("获取所有部门基本信息处理失败.{0}", e.Message);
                Logger.GetRoot().Info(s, e);
                LogListView.Info(LogType.SystemInfo, s);
                Logger.GetRoot().Info("获取所有部门基本信息处理失败", e.InnerException ?? e);
                LogListView.Error(LogType.CommunicationFailed, "获取所有部门基本信息处理失败", e.InnerException ?? e);
            }
        }

        /// <summary>
        /// 获取岗位全量信息
        /// </summary>
        private void GetDutyInfo()
        {
            // Full pull of post-type elements into the duty table through SaveDuty. A progress
            // line is logged before saving, and the count is logged after.
            string s = "";
            try
            {
                BELMEVOService service = ObjectFactory.GetService<BELMEVOService>();
                RequestAllBaseInfo request = new RequestAllBaseInfo();
                request.returnOrgType = Newtonsoft.Json.JsonConvert.SerializeObject(new List<OrgType> { new OrgType("post") });
                request.returnType = Newtonsoft.Json.JsonConvert.SerializeObject(new List<OrgType> { new OrgType("no"), new OrgType("keyword") });
                ResponseAllBaseInfo response = service.GetElementsBaseInfo(request);

                List<DataDuty> dataList = null;
                if (response.returnState == 2)
                {
                    s = string.Format("正在保存所有岗位基本信息...");
                    Logger.GetRoot().Info(s);
                    LogListView.Info(LogType.SystemInfo, s);

                    dataList = response.GetMessageObj<DataDuty>();
                    SaveDuty(dataList);
                    s = string.Format("获取所有岗位基本信息处理成功.总共{0}条", dataList.Count);
                    Logger.GetRoot().Info(s);
                    LogListView.Info(LogType.SystemInfo, s);
                }
            }
            catch (System.Exception e)
            {
                s = string.Format("获取所有岗位基本信息处理失败.{0}", e.Message);
                Logger.GetRoot().Info(s, e);
                LogListView.Info(LogType.SystemInfo, s);
                Logger.GetRoot().Info("获取所有岗位基本信息处理失败", e.InnerException ?? e);
                LogListView.Error(LogType.CommunicationFailed, "获取所有岗位基本信息处理失败", e.InnerException ?? e);
            }
        }

        /// <summary>
        /// 获取人员全量信息
        /// </summary>
        private void GetPersonInfo()
        {
            // Full pull of person-type elements. It runs last in the daily sequence so that the
            // departments and posts it depends on are already stored.
            string s = "";
            try
            {
                BELMEVOService service = ObjectFactory.GetService<BELMEVOService>();
                RequestAllBaseInfo request = new RequestAllBaseInfo();
                request.returnOrgType = Newtonsoft.Json.JsonConvert.SerializeObject(new List<OrgType> { new OrgType("person") });
                request.returnType = Newtonsoft.Json.JsonConvert.SerializeObject(new List<OrgType> { new OrgType("no"), new OrgType("keyword") });
                ResponseAllBaseInfo response = service.GetElementsBaseInfo(request);

                List<DataPerson> dataList = null;
                if (response.returnState == 2)
                {
                    s = string.Format("正在保存所有人员基本信息...");
                    Logger.GetRoot().Info(s);
                    LogListView.Info(LogType.SystemInfo, s);

                    dataList = response.GetMessageObj<DataPerson>();
                    DeptService deptService = ObjectFactory.GetService<DeptService>();
                    // The department cache is loaded after the response arrives and before
                    // SaveUser runs, because SaveUser resolves each person's top organisation from
                    // it. This load also picks up the org and department rows saved earlier in the
                    // same full pull.
                    _deptModelsCache = deptService.GetDeptList(new DeptConditionModel { ThirdpartyIdIsNotNull = true });
                    SaveUser(dataList);

                    s = string.Format("获取所有人员基本信息处理成功.总共{0}条", dataList.Count);
                    Logger.GetRoot().Info(s);
                    LogListView.Info(LogType.SystemInfo, s);
                }
            }
            catch (System.Exception e)
            {
                s = string.Format("获取所有人员基本信息处理失败.{0}", e.Message);
                Logger.GetRoot().Info(s, e);
                LogListView.Info(LogType.SystemInfo, s);
                Logger.GetRoot().Info("获取所有人员基本信息处理失败", e.InnerException ?? e);
                LogListView.Error(LogType.CommunicationFailed, "获取所有人员基本信息处理失败", e.InnerException ?? e);
            }
        }

        /// <summary>
        /// 查询需要更新的基础数据
        /// </summary>
        private void GetUpdatedElementsInfoProcess()
        {
            // Waits three seconds before the first pass, and the loop then runs until Status
            // becomes Closing.
            Thread.Sleep(3000);
            // pDate records when the thread started. fullUpdateDate starts at yesterday, so on the
            // first pass the date check below sees a date other than today.
            DateTime pDate = DateTime.Now;
            DateTime fullUpdateDate = pDate.AddDays(-1);
            bool firstCheck = true;
            // Converts the configured interval from seconds to milliseconds. For example, a
            // setting of 60 gives 60000 ms, which the wait loop covers as 300 sleeps of 200 ms.
            int updatedInfoInterval = BELMEVOUtilities.GetUpdatedInfoInterval * 1000;
            int cnt = 0;
            while (this.Status != CommunicatorStatus.Closing)
            {
                try
                {
                    if (this.Status == CommunicatorStatus.Closing) break;

                    #region 触发信息全量更新
                    // The full pull runs at most once per calendar day. Once it has run,
                    // fullUpdateDate holds today's date and this check fails until the date
                    // changes.
                    if (DateTime.Now.Date != fullUpdateDate.Date)
                    {
                        // Within a new day, the full pull runs only in two cases: within 20
                        // seconds of thread start, or within ten minutes either side of
                        // TriggerTime. The first pass starts about 3 seconds after pDate, so it
                        // normally meets the startup condition. For example, a TriggerTime of
                        // 02:00 opens a window from 01:50 to 02:10.
                        if ((pDate.AddSeconds(20) > DateTime.Now) ||
                            (DateTime.Now >= BELMEVOUtilities.TriggerTime.AddMinutes(-10) && DateTime.Now <= BELMEVOUtilities.TriggerTime.AddMinutes(10)))
                        {
                            // The day is marked as done before the fetches run. Each fetch catches
                            // its own errors, so a failed fetch is not retried until the next
                            // day's window.
                            fullUpdateDate = DateTime.Now;
                            Logger.GetRoot().Info(string.Format("触发获取所有机构基本信息.触发时间:{0}", fullUpdateDate.ToString("yyyy-MM-dd HH:mm:ss.ffff")));
                            // The order is needed. Org and department rows must be stored before
                            // GetPersonInfo loads the department cache, and posts must be stored
                            // before SaveUser matches a person's first post id against the duty
                            // list.
                            GetCompanyInfo();
                            GetOrgInfo();
                            GetDeptInfo();
                            GetDutyInfo();
                            GetPersonInfo();
                            Logger.GetRoot().Info(string.Format("完成获取所有机构基本信息.完成时间:{0}", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.ffff")));
                        }
                    }
                    #endregion

                    // cnt is reset for the wait at the end of this pass. Because firstCheck is set
                    // to false right here, that wait runs after every pass, including the first.
                    cnt = 0;
                    firstCheck = false;

                    #region 获取下载需要更新的基础数据

                    #region 获取所有公司信息
                    //获取所有公司信息
                    GetPagingCompanyInfo();
                    #endregion
                    #region 获取所有机构信息
                    //获取所有机构信息
                    GetPagingOrgInfo();
                    #endregion
                    #region 获取所有部门信息
                    //获取所有部门信息
                    GetPagingDeptInfo();
                    #endregion
                    #region 补全部门的父级数据ID并获取所有岗位信息
                    // Runs after both the org and the department paged passes, so rows added in
                    // this cycle exist before parent ids are filled from the third-party parent
                    // keys.
                    DeptService deptService = ObjectFactory.GetService<DeptService>();
                    deptService.UpdatePDeptIdByThirdPartyId();

                    //获取所有岗位信息
                    GetPagingDutyInfo();
                    #endregion

                    #region 获取所有人员信息

                    //获取所有人员信息
                    GetPagingPersonInfo();
                    #endregion

                    #region 更新用户表状态为1的部门编号
                    // Runs after the person pass, so users inserted or updated in this cycle are
                    // included.
                    UserService userService = ObjectFactory.GetService<UserService>();
                    userService.UpdateDeptIdByThirdpartyPID();
                    #endregion

                    // Sleeps the full interval in 200 ms steps and checks Status on each step, so
                    // Close is noticed within about 200 ms rather than after the whole interval.
                    while (!firstCheck && this.Status != CommunicatorStatus.Closing && cnt < updatedInfoInterval)
                    {
                        if (this.Status == CommunicatorStatus.Closing) break;

                        Thread.Sleep(200);
                        cnt += 200;
                    }
                    #endregion
                }
                catch (System.Exception e)
                {
                    // A failure in one pass is only logged. The outer loop carries on with the
                    // next pass after the usual wait.
                    Logger.GetRoot().Debug(string.Format("获取需要更新的机构信息处理异常.{0}", e.Message));
                    // cnt is reset so that the wait after an error lasts a full interval from the
                    // failure, not from wherever an interrupted normal wait left off.
                    cnt = 0;
                    while (this.Status != CommunicatorStatus.Closing && cnt < updatedInfoInterval)
                    {
                        Thread.Sleep(200);
                        cnt += 200;
                    }
                }
            }
            // Reached when the loop ends because Status is Closing. A Thread.Abort ends the thread
            // with an exception that is rethrown after the catch block, so this line is not
            // reached in that case.
            Logger.GetRoot().Debug("退出线程GetUpdatedElementsInfoProcess");
        }

        /// <summary>
        /// 获取需要更新的公司信息
        /// </summary>
        private void GetPagingCompanyInfo()
        {
            // Pages through org-type records that changed since BeginDate, ten per page, and saves
            // each page into the company table before asking for the next.
            string Message = "";
            // Given an initial value so the variable is definitely assigned. Page 1 sends an empty
            // token and never reads this object.
            ResponsePagingUpdatedInfo response = new ResponsePagingUpdatedInfo();
            try
            {
                BELMEVOService service = ObjectFactory.GetService<BELMEVOService>();
                RequestPagingUpdatedInfo request = new RequestPagingUpdatedInfo();
                request.pageNo = 1;
                // Page size is 10, and the loop stops at the first page that returns fewer than 10
                // records. For example, 23 changes arrive as pages of 10, 10 and 3, and paging
                // stops after saving the third. For exactly 20 changes, page 3 returns 0 records
                // and paging stops there.
                request.count = 10;
                request.returnOrgType = Newtonsoft.Json.JsonConvert.SerializeObject(new List<OrgType> { new OrgType("org") });
                while (true)
                {
                    if (this.Status == CommunicatorStatus.Closing) break;

                    List<DataOrg> dataList = null;
                    // BeginDate is read again for every page and is not advanced by this method.
                    request.beginTimeStamp = BELMEVOUtilities.BeginDate.ToString("yyyy-MM-dd HH:mm:ss.fff");

                    // Later pages pass along the token from the previous response. The service
                    // uses it to continue from where the last page ended.
                    request.token = request.pageNo == 1 ? "" : response.token;
                    try
                    {
                        response = service.GetUpdatedElementsByToken(request);
                        if (response.returnState == 2)
                        {
                            dataList = response.GetMessageObj<DataOrg>();

                            // With needUpdate true, SaveCompany both updates existing companies
                            // and adds ones not yet stored.
                            SaveCompany(dataList, true);

                            #region 判断是否结束循环
                            if (response.count < request.count)
                            {
                                Message = string.Format("获取所有机构(公司)基本信息处理成功.共{0}页.", request.pageNo);
                                // An empty first page gets its own no-data message instead of the
                                // page-count message.
                                if (response.count == 0 && request.pageNo == 1)
                                {
                                    Message = "获取需要更新的机构(公司)基本信息处理成功.无数据.";

                                }
                                Logger.GetRoot().Info(Message);
                                LogListView.Info(LogType.SystemInfo, Message);
                                break;
                            }
                            #endregion

                            Message = string.Format("获取需要更新的机构(公司)基本信息处理完成第{0}页.{1}条记录.", request.pageNo, response.count);
                            Logger.GetRoot().Info(Message);
                            LogListView.Info(LogType.SystemInfo, Message);

                            // Moves to the next page only after this page was saved and logged.
                            request.pageNo += 1;
                        }
                        else
                        {
                            // A returnState other than 2 logs the service's message and stops
                            // paging. Pages already saved in this run stay saved.
                            Message = string.Format("获取需要更新的机构(公司)基本信息失败.{0}", response.message);
                            Logger.GetRoot().Info(Message);
                            LogListView.Info(LogType.SystemInfo, Message);
                            break;
                        }
                    }
                    catch (System.Exception ex)
                    {
                        // An exception from the service call, the parsing or the save stops paging
                        // for this element kind only. The caller then goes on to the next paged
                        // pass.
                        Message = string.Format("获取需要更新的机构(公司)基本信息失败.{0}", ex.Message);
                        Logger.GetRoot().Info(Message, ex);
                        LogListView.Info(LogType.SystemInfo, Message);
                        break;
                    }
                }
            }
            catch (System.Exception e)
            {
                // Covers failures before paging starts, such as getting the service or building
                // the request. These are logged the same way as in the full-pull methods.
                Message = string.Format("获取需要更新的机构(公司)基本信息处理失败.{0}", e.Message);
                Logger.GetRoot().Info(Message, e);
                LogListView.Info(LogType.SystemInfo, Message);
                Logger.GetRoot().Info("获取需要更新的机构(公司)基本信息处理失败", e.InnerException ?? e);
                LogListView.Error(LogType.CommunicationFailed, "获取需要更新的机构(公司)基本信息处理失败", e.InnerException ?? e);
            }
        }

        /// <summary>
        /// 获取需要更新的机构信息
        /// </summary>
        private void GetPagingOrgInfo()
        {
            // Reads the same org-type change feed as GetPagingCompanyInfo, with the same paging
            // and stop rules. Each page goes into the department table through SaveOrg with
            // needUpdate true, so rows are added or refreshed.
            string Message = "";
            ResponsePagingUpdatedInfo response = new ResponsePagingUpdatedInfo();
            try
            {
                BELMEVOService service = ObjectFactory.GetService<BELMEVOService>();
                RequestPagingUpdatedInfo request = new RequestPagingUpdatedInfo();
                request.pageNo = 1;
                request.count = 10;
                request.returnOrgType = Newtonsoft.Json.JsonConvert.SerializeObject(new List<OrgType> { new OrgType("org") });
                while (true)
                {
                    if (this.Status == CommunicatorStatus.Closing) break;

                    List<DataOrg> dataList = null;
                    request.beginTimeStamp = BELMEVOUtilities.BeginDate.ToString("yyyy-MM-dd HH:mm:ss.fff");

                    request.token = request.pageNo == 1 ? "" : response.token;
                    try
                    {
                        response = service.GetUpdatedElementsByToken(request);
                        if (response.returnState == 2)
                        {
                            dataList = response.GetMessageObj<DataOrg>();

                            SaveOrg(dataList, true);

                            #region 判断是否结束循环
                            if (response.count < request.count)
                            {
                                Message = string.Format("获取所有机构基本信息处理成功.共{0}页.", request.pageNo);
                                if (response.count == 0 && request.pageNo == 1)
                                {
                                    Message = "获取需要更新的机构基本信息处理成功.无数据.";

                                }
                                Logger.GetRoot().Info(Message);
                                LogListView.Info(LogType.SystemInfo, Message);
                                break;
                            }
                            #endregion

                            Message = string.Format("获取需要更新的机构基本信息处理完成第{0}页.{1}条记录.", request.pageNo, response.count);
                            Logger.GetRoot().Info(Message);
                            LogListView.Info(LogType.SystemInfo, Message);

                            request.pageNo += 1;
                        }
                        else
                        {
                            Message = string.Format("获取需要更新的机构基本信息失败.{0}", response.message);
                            Logger.GetRoot().Info(Message);
                            LogListView.Info(LogType.SystemInfo, Message);
                            break;
                        }
                    }
                    catch (System.Exception ex)
                    {
                        Message = string.Format("获取需要更新的机构基本信息失败.{0}", ex.Message);
                        Logger.GetRoot().Info(Message, ex);
                        LogListView.Info(LogType.SystemInfo, Message);
                        break;
                    }
                }
            }
            catch (System.Exception e)
            {
                Message = string.Format("获取需要更新的机构基本信息处理失败.{0}", e.Message);
                Logger.GetRoot().Info(Message, e);
                LogListView.Info(LogType.SystemInfo, Message);
                Logger.GetRoot().Info("获取需要更新的机构基本信息处理失败", e.InnerException ?? e);
                LogListView.Error(LogType.CommunicationFailed, "获取需要更新的机构基本信息处理失败", e.InnerException ?? e);
            }
        }

        /// <summary>
        /// 获取需要更新的部门信息
        /// </summary>
        private void GetPagingDeptInfo()
        {
            // Paged pull of changed dept-type records. It uses the same token chaining and the
            // same rule of stopping on a page shorter than 10, and saves each page through
            // SaveDept with needUpdate true.
            string Message = "";
            ResponsePagingUpdatedInfo response = new ResponsePagingUpdatedInfo();
            try
            {
                BELMEVOService service = ObjectFactory.GetService<BELMEVOService>();
                RequestPagingUpdatedInfo request = new RequestPagingUpdatedInfo();
                request.pageNo = 1;
                request.count = 10;
                request.returnOrgType = Newtonsoft.Json.JsonConvert.SerializeObject(new List<OrgType> { new OrgType("dept") });
                while (true)
                {
                    if (this.Status == CommunicatorStatus.Closing) break;

                    List<DataDept> dataList = null;
                    request.beginTimeStamp = BELMEVOUtilities.BeginDate.ToString("yyyy-MM-dd HH:mm:ss.fff");

                    request.token = request.pageNo == 1 ? "" : response.token;
                    try
                    {
                        response = service.GetUpdatedElementsByToken(request);
                        if (response.returnState == 2)
                        {
                            dataList = response.GetMessageObj<DataDept>();

                            SaveDept(dataList, true);

                            #region 判断是否结束循环
                            if (response.count < request.count)
                            {
                                Message = string.Format("获取所有部门信息处理成功.共{0}页.", request.pageNo);
                                if (response.count == 0 && request.pageNo == 1)
                                {
                                    Message = "获取需要更新的部门信息处理成功.无数据.";

                                }
                                Logger.GetRoot().Info(Message);
                                LogListView.Info(LogType.SystemInfo, Message);
                                break;
                            }
                            #endregion

                            Message = string.Format("获取需要更新的部门信息处理完成第{0}页.{1}条记录.", request.pageNo, response.count);
                            Logger.GetRoot().Info(Message);
                            LogListView.Info(LogType.SystemInfo, Message);

                            request.pageNo += 1;
                        }
                        else
                        {
                            Message = string.Format("获取需要更新的部门信息失败.{0}", response.message);
                            Logger.GetRoot().Info(Message);
                            LogListView.Info(LogType.SystemInfo, Message);
                            break;
                        }
                    }
                    catch (System.Exception ex)
                    {
                        Message = string.Format("获取需要更新的部门信息失败.{0}", ex.Message);
                        Logger.GetRoot().Info(Message, ex);
                        LogListView.Info(LogType.SystemInfo, Message);
                        break;
                    }
                }
            }
            catch (System.Exception e)
            {
                Message = string.Format("获取需要更新的部门信息处理失败.{0}", e.Message);
                Logger.GetRoot().Info(Message, e);
                LogListView.Info(LogType.SystemInfo, Message);
                Logger.GetRoot().Info("获取需要更新的部门信息处理失败", e.InnerException ?? e);
                LogListView.Error(LogType.CommunicationFailed, "获取需要更新的部门信息处理失败", e.InnerException ?? e);
            }
        }

        /// <summary>
        /// 获取需要更新的岗位信息
        /// </summary>
        private void GetPagingDutyInfo()
        {
            // Paged pull of changed post-type records into the duty table through SaveDuty with
            // needUpdate true. Paging rules match the other GetPaging methods.
            string Message = "";
            ResponsePagingUpdatedInfo response = new ResponsePagingUpdatedInfo();
            try
            {
                BELMEVOService service = ObjectFactory.GetService<BELMEVOService>();
                RequestPagingUpdatedInfo request = new RequestPagingUpdatedInfo();
                request.pageNo = 1;
                request.count = 10;
                request.returnOrgType = Newtonsoft.Json.JsonConvert.SerializeObject(new List<OrgType> { new OrgType("post") });
                while (true)
                {
                    if (this.Status == CommunicatorStatus.Closing) break;

                    request.beginTimeStamp = BELMEVOUtilities.BeginDate.ToString("yyyy-MM-dd HH:mm:ss.fff");

                    request.token = request.pageNo == 1 ? "" : response.token;
                    try
                    {
                        response = service.GetUpdatedElementsByToken(request);
                        if (response.returnState == 2)
                        {
                            List<DataDuty> dataList = dataList = response.GetMessageObj<DataDuty>();

                            SaveDuty(dataList, true);

                            #region 判断是否结束循环
                            if (response.count < request.count)
                            {
                                Message = string.Format("获取需要更新的岗位信息处理成功.共{0}页.", request.pageNo);
                                if (response.count == 0 && request.pageNo == 1)
                                {
                                    Message = "获取需要更新的岗位信息处理成功.无数据.";
                                }
                                Logger.GetRoot().Info(Message);
                                LogListView.Info(LogType.SystemInfo, Message);
                                break;
                            }
                            #endregion

                            Message = string.Format("获取需要更新的岗位信息处理完成第{0}页.{1}条记录.", request.pageNo, response.count);
                            Logger.GetRoot().Info(Message);
                            LogListView.Info(LogType.SystemInfo, Message);

                            request.pageNo += 1;
                        }
                        else
                        {
                            Message = string.Format("获取需要更新的岗位信息失败.{0}", response.message);
                            Logger.GetRoot().Info(Message);
                            LogListView.Info(LogType.SystemInfo, Message);
                            break;
                        }
                    }
                    catch (System.Exception ex)
                    {
                        Message = string.Format("获取需要更新的岗位信息处理失败.{0}", ex.Message);
                        Logger.GetRoot().Info(Message, ex);
                        LogListView.Info(LogType.SystemInfo, Message);
                        break;
                    }
                }
            }
            catch (System.Exception e)
            {
                Message = string.Format("获取需要更新的岗位信息处理失败.{0}", e.Message);
                Logger.GetRoot().Info(Message, e);
                LogListView.Info(LogType.SystemInfo, Message);
                Logger.GetRoot().Info("获取需要更新的岗位信息处理失败", e.InnerException ?? e);
                LogListView.Error(LogType.CommunicationFailed, "获取需要更新的岗位信息处理失败", e.InnerException ?? e);
            }
        }

        /// <summary>
        /// 获取需要更新的人员信息
        /// </summary>
        private void GetPagingPersonInfo()
        {
            // Paged pull of changed person-type records, each page handed to SaveUser with
            // needUpdate true. Unavailable people are removed there.
            string Message = "";
            ResponsePagingUpdatedInfo response = new ResponsePagingUpdatedInfo();
            try
            {
                BELMEVOService service = ObjectFactory.GetService<BELMEVOService>();
                DeptService deptService = ObjectFactory.GetService<DeptService>();
                // The department cache is reloaded once, before the first page, so departments and
                // orgs added by the earlier passes of this cycle are visible when people are
                // matched to their organisation.
                _deptModelsCache = deptService.GetDeptList(new DeptConditionModel { ThirdpartyIdIsNotNull = true });

                RequestPagingUpdatedInfo request = new RequestPagingUpdatedInfo();
                request.pageNo = 1;
                request.count = 10;
                request.returnOrgType = Newtonsoft.Json.JsonConvert.SerializeObject(new List<OrgType> { new OrgType("person") });
                while (true)
                {
                    if (this.Status == CommunicatorStatus.Closing) break;

                    request.beginTimeStamp = BELMEVOUtilities.BeginDate.ToString("yyyy-MM-dd HH:mm:ss.fff");

                    request.token = request.pageNo == 1 ? "" : response.token;
                    try
                    {
                        response = service.GetUpdatedElementsByToken(request);
                        if (response.returnState == 2)
                        {
                            List<DataPerson> dataList = response.GetMessageObj<DataPerson>();

                            SaveUser(dataList, true);

                            #region 判断是否结束循环
                            if (response.count < request.count)
                            {
                                Message = string.Format("获取需要更新的人员信息处理成功.共{0}页.", request.pageNo);
                                if (response.count == 0 && request.pageNo == 1)
                                {
                                    Message = "获取所需要更新的人员信息处理成功.无数据.";

                                }
                                Logger.GetRoot().Info(Message);
                                LogListView.Info(LogType.SystemInfo, Message);
                                break;
                            }
                            #endregion

                            Message = string.Format("获取需要更新的人员信息处理完成第{0}页.{1}条记录.", request.pageNo, response.count);
                            Logger.GetRoot().Info(Message);
                            LogListView.Info(LogType.SystemInfo, Message);

                            request.pageNo += 1;
                        }
                        else
                        {
                            Message = string.Format("获取需要更新的人员信息失败.{0}", response.message);
                            Logger.GetRoot().Info(Message);
                            LogListView.Info(LogType.SystemInfo, Message);
                            break;
                        }
                    }
                    catch (System.Exception ex)
                    {
                        Message = string.Format("获取需要更新的人员信息失败.{0}", ex.Message);
                        Logger.GetRoot().Info(Message, ex);
                        LogListView.Info(LogType.SystemInfo, Message);
                        break;
                    }
                }
            }
            catch (System.Exception e)
            {
                Message = string.Format("获取需要更新的人员信息处理失败.{0}", e.Message);
                Logger.GetRoot().Info(Message, e);
                LogListView.Info(LogType.SystemInfo, Message);
                Logger.GetRoot().Info("获取需要更新的人员信息处理失败", e.InnerException ?? e);
                LogListView.Error(LogType.CommunicationFailed, "获取需要更新的人员信息处理失败", e.InnerException ?? e);
            }
        }

        /// <summary>
        /// 从对象集合中按照父级数据编号查找父级对象
        /// </summary>
        /// <param name="domain">对象集合</param>
        /// <param name="startThirdPartyId">第三方数据ID</param>
        /// <returns></returns>
        private DeptModel FindTopOrgFrom(List<DeptModel> domain, string startThirdPartyId)
        {
            // Climbs the parent chain through ThirdpartyPID until it reaches a row whose parent id
            // is empty, and returns that row as the root. For example, a person under "D3", where
            // D3's parent is "O1" and O1 has no parent, resolves to O1. A null or empty list, an
            // empty id, or an id with no matching row gives null. Any non-null result is a row
            // with an empty ThirdpartyPID.
            DeptModel model = null;
            if(domain == null || domain.Count == 0 || string.IsNullOrEmpty(startThirdPartyId)) return model;
            
            List<DeptModel> models = domain.Where(d => d.ThirdpartyId == startThirdPartyId).ToList();
            if (models.Count == 0) return model;
            // More than one row can share a ThirdpartyId. Each match is tried in turn, and the
            // loop stops at the first one whose chain leads to a root.
            foreach (DeptModel orgModel in models)
            {
                if (orgModel != null && string.IsNullOrEmpty(orgModel.ThirdpartyPID))
                {
                    model = orgModel;
                    break;
                }
                // A chain that ends at an id missing from the list comes back as null, and the
                // loop moves on to the next matching row.
                model = FindTopOrgFrom(domain, orgModel.ThirdpartyPID);
                if (model != null && string.IsNullOrEmpty(model.ThirdpartyPID))
                    break;
            }
            return model;
        }

        /// <summary>
        /// Copies only the name and the remote id. Other fields of an existing company are left as
        /// stored.
        /// </summary>
        private void ConvertToCompanyModel(DataOrg org, ref ExamineCompanyModel model)
        {
            model.FullName = org.name;
            model.OtherID = org.id;
        }

        private void ConvertToDeptModel(DataOrg org, ref DeptModel model)
        {
            // A positive DeptID marks a row that is already stored, which keeps its CreateDate. A
            // new row is stamped with the current time. UpdateDate is refreshed on every
            // conversion.
            model.CreateDate = model.DeptID>0 ? model.CreateDate : DateTime.Now;
            model.DeptName = org.name;
            model.Remark = org.memo;
            model.UpdateDate = DateTime.Now;
            // isAvailable maps to Status 1 and anything else to 0.
            model.Status = org.isAvailable ? 1 : 0;
            model.SuperLeader = org.superLeader;
            model.ThirdpartyDataId = org.lunid;
            model.ThirdpartyId = org.id;
            model.ThirdpartyPID = org.parent;
            model.ThisLeader = org.thisLeader;
            // Orgs and departments share one table, and this field tells them apart. SaveUser sets
            // a person's OrgID only when the root found for them has OrgType Org.
            model.OrgType = (int)DeptType.Org;
        }
        /// <summary>
        /// Same mapping as the DataOrg overload except that OrgType is set to Dept.
        /// </summary>
        private void ConvertToDeptModel(DataDept dept, ref DeptModel model)
        {
            model.CreateDate = model.DeptID > 0 ? model.CreateDate : DateTime.Now;
            model.DeptName = dept.name;
            model.Remark = dept.memo;
            model.UpdateDate = DateTime.Now;
            model.Status = dept.isAvailable ? 1 : 0;
            model.SuperLeader = dept.superLeader;
            model.ThirdpartyDataId = dept.lunid;
            model.ThirdpartyId = dept.id;
            model.ThirdpartyPID = dept.parent;
            model.ThisLeader = dept.thisLeader;
            model.OrgType = (int)DeptType.Dept;
        }
        /// <summary>
        /// Follows the same create-date rule, keyed on DutyID: existing duties keep CDateTime and
        /// new ones get the current time. LMDateTime is refreshed every time.
        /// </summary>
        private void ConvertToDutyModel(DataDuty duty,ref DutyModel model)
        {
            model.CDateTime = model.DutyID > 0 ? model.CDateTime : DateTime.Now;
            model.LMDateTime = DateTime.Now;
            model.DutyName = duty.name;
            model.Remark = duty.memo;
            model.Status = duty.isAvailable ? 1 : 0;
            model.ThirdpartyDataId = duty.lunid;
            model.ThirdpartyId = duty.id;
            model.ThirdpartyPID = duty.parent;
            model.ThisLeader = duty.thisLeader;
        }
        /// <summary>
        /// Maps a remote person onto a user row. loginName becomes PersonNo, which
        /// GetDataAttendanceList later sends back as the login name. The remote id becomes
        /// PersonCode, the key SaveUser and the delete path look users up by.
        /// </summary>
        private void ConvertToUserModel(DataPerson person, ref UserModel model)
        {
            model.PersonNo = person.loginName;
            model.Email = person.email;   //email				
            model.Status = person.isAvailable ? 1 : 2;     //在职状态,1:在职  2:离职
            model.Mobile = person.mobileNo;    //手机                            
            model.FstName = person.name;   //姓名                                                               
            model.ThirdpartyPID = person.parent;
            // Only the value "M" maps to 1; any other value, including null, maps to 2.
            model.Gender = person.sex == "M" ? 1 : 2;	  //性别
            // For example, a memo "A" and staffing level "B" give "A B". A null part formats as an
            // empty string, leaving a leading or trailing space.
            model.Remark = string.Format("{0} {1}", person.memo, person.staffingLevelName);	//备注       
            model.Status = person.isAvailable ? 1 : 2; //在职状态
            model.PersonCode = person.id;    //人员标识
            model.ThirdpartyPID = person.parent;  //归属组织ID						
            // IdentityType, IdentityNo and Census are set to fixed literals on every conversion,
            // replacing whatever an existing row held.
            model.IdentityType = "1";    //证件类型		
            model.IdentityNo = "证件号";      //证件号
            model.OfficePhone = person.workPhone;     //办公座机
            model.Census = "户籍";                   //户口所在地	
            // For stored users (AutoID greater than 0) each of these dates keeps its stored value.
            // For new users a date keeps any value already set, and otherwise gets the current
            // time. SaveUser passes a fresh UserModel for new users, so all five dates become the
            // current time.
            model.Birthday = model.AutoID > 0 ? model.Birthday : (model.Birthday == default(DateTime) ? DateTime.Now : model.Birthday);           //出生日期								
            model.OperDate = model.AutoID > 0 ? model.OperDate : (model.OperDate == default(DateTime) ? DateTime.Now : model.OperDate);               //卡号更新时间								
            model.CreateDate = model.AutoID > 0 ? model.CreateDate : (model.CreateDate == default(DateTime) ? DateTime.Now : model.CreateDate);				    //如果用户是新建则添加创建日期     
            model.CompanyEnterTime = model.AutoID > 0 ? model.CompanyEnterTime : (model.CompanyEnterTime == default(DateTime) ? DateTime.Now : model.CompanyEnterTime);        //入职时间  
            model.UpdateDate = model.AutoID > 0 ? model.UpdateDate : (model.UpdateDate == default(DateTime) ? DateTime.Now : model.UpdateDate);		        //客户信息修改日期 
            // Photo is set to an empty array on every conversion, including updates of existing
            // users.
            model.Photo = new byte[0];
        }
        private void SaveUser(List<DataPerson> dataList, bool needUpdate = false)
        {
            // Creates the user business object directly with Config.YktType, while the other
            // services come from ObjectFactory.
            UserService userService = new UserBusiness(Config.YktType.ToString());
            tordenia.os.Acss.Card.CardService cardService = ObjectFactory.GetService<tordenia.os.Acss.Card.CardService>();
            tordenia.os.Pub.Card.CardService paramCardService = ObjectFactory.GetService<tordenia.os.Pub.Card.CardService>();
            DutyService dutyService = ObjectFactory.GetService<DutyService>();

            // All duties are loaded once per call, and each person's first post id is matched
            // against this list in memory.
            List<DutyModel> pDuties = dutyService.GetAllDuty();
            foreach (DataPerson data in dataList)
            {
                // Available people are inserted, or updated only when needUpdate is true.
                // Unavailable people take the delete path whatever needUpdate is.
                if (data.isAvailable)
                {
                    // Users are found by the remote person id; a null result means the person is
                    // new.
                    UserModel model = userService.GetUserBy(data.id);
                    // The root organisation comes from _deptModelsCache. If the cache is null or
                    // has no chain for this parent, the result is null and OrgID becomes 0.
                    DeptModel deptMode = FindTopOrgFrom(_deptModelsCache, data.parent);
                    if (model == null)
                    {
                        model = new UserModel();
                        ConvertToUserModel(data, ref model);
                        // New users get a generated number from GetAutoUserNo called with the
                        // argument "TG". Existing users keep theirs, since the update branch does
                        // not set UserNo.
                        model.UserNo = userService.GetAutoUserNo("TG");  //用户编号
                        // OrgID is the root's DeptID only when the root is an Org row; a Dept root
                        // or no root gives 0.
                        model.OrgID = deptMode != null && deptMode.OrgType == (int)DeptType.Org ? deptMode.DeptID : 0;
                        if (data.posts != null && data.posts.Count > 0)
                        {
                            // Only the first entry of posts is used. If no duty has that
                            // ThirdpartyId, DutyID is left unchanged, which is 0 for a new user.
                            DutyModel pDuty = pDuties.FirstOrDefault(p => p.ThirdpartyId == data.posts[0]);
                            model.DutyID = pDuty != null ? pDuty.DutyID : model.DutyID;
                        }
                        userService.InsertUserInfo(model);
                    }
                    else if (needUpdate)
                    {
                        // Updates overwrite the stored row with the remote values through the same
                        // mapper, then recompute OrgID and DutyID as for a new user.
                        ConvertToUserModel(data, ref model);
                        model.OrgID = deptMode != null && deptMode.OrgType == (int)DeptType.Org ? deptMode.DeptID : 0;
                        if (data.posts != null && data.posts.Count > 0)
                        {
                            DutyModel pDuty = pDuties.FirstOrDefault(p => p.ThirdpartyId == data.posts[0]);
                            model.DutyID = pDuty != null ? pDuty.DutyID : model.DutyID;
                        }
                        userService.UpdateUserInfo(model);
                    }
                }
                else
                {
                    // The person's cards are invalidated in both card services before the user row
                    // is deleted, all by the remote person id.
                    paramCardService.InvalidateCardInfoByPersonCode((data).id);
                    cardService.InvalidateCardInfo((data).id);
                    userService.DeleteUserByPersonCode((data).id);
                }
            }
        }

        /// <summary>
        /// Duties are matched by name, not by remote id, so two remote posts with the same name
        /// share one local row. New names are always added; existing ones are changed only when
        /// needUpdate is true.
        /// </summary>
        private void SaveDuty(List<DataDuty> dataList, bool needUpdate = false)
        {
            DutyService svc = ObjectFactory.GetService<DutyService>();
            foreach (DataDuty data in dataList)
            {
                DutyModel model = svc.GetDutyByName(data.name);
                if (model == null)
                {
                    model = new DutyModel();
                    ConvertToDutyModel(data, ref model);
                    svc.AddDuty(model);
                }
                else if (needUpdate)
                {
                    ConvertToDutyModel(data, ref model);
                    svc.UpdateDuty(model);
                }
            }
        }

        private void SaveDept(List<DataDept> dataList, bool needUpdate = false)
        {
            DeptService svc = ObjectFactory.GetService<DeptService>();
            foreach (DataDept data in dataList)
            {
                // Departments are matched by ThirdpartyId, and the first match is used. A null
                // list counts as not found, which leads to an insert.
                List<DeptModel> models = svc.GetDeptList(new DeptConditionModel { ThirdpartyId = data.id });
                DeptModel model =  models == null ? null : models.FirstOrDefault();
                if (model == null)
                {
                    model = new DeptModel();
                    ConvertToDeptModel(data, ref model);
                    svc.AddDept(model);
                }
                else if (needUpdate)
                {
                    ConvertToDeptModel(data, ref model);
                    svc.UpdateDept(model);
                }
            }
        }

        /// <summary>
        /// Same insert-or-update rule as SaveDept, but maps DataOrg records, so the rows are marked
        /// as Org in the shared department table.
        /// </summary>
        private void SaveOrg(List<DataOrg> dataList, bool needUpdate = false)
        {
            DeptService svc = ObjectFactory.GetService<DeptService>();
            foreach (DataOrg data in dataList)
            {
                List<DeptModel> models = svc.GetDeptList(new DeptConditionModel { ThirdpartyId = data.id });
                DeptModel model = models == null ? null : models.FirstOrDefault();
                if (model == null)
                {
                    model = new DeptModel();
                    ConvertToDeptModel(data, ref model);
                    svc.AddDept(model);
                }
                else if (needUpdate)
                {
                    ConvertToDeptModel(data, ref model);
                    svc.UpdateDept(model);
                }
            }
        }
        private void SaveCompany(List<DataOrg> dataList, bool needUpdate = false)
        {
            CompanyService svc = ObjectFactory.GetService<CompanyService>();
            foreach (DataOrg data in dataList)
            {
                // A company counts as found only when ErrCode is 0 and Data2 is non-null. A found
                // company is updated whatever needUpdate is, while a missing one is added only
                // when needUpdate is true. The daily full pull therefore refreshes existing
                // companies, and the paged pull can also add new ones.
                ResResult companyResult = svc.GetCompanyBy(data.id);
                if (companyResult.ErrCode == 0 && companyResult.Data2 != null)
                {
                    ExamineCompanyModel model = (ExamineCompanyModel)companyResult.Data2;
                    ConvertToCompanyModel(data, ref model);
                    svc.UpdateCompany(model);
                }
                else if(needUpdate)
                {
                    ExamineCompanyModel model = new ExamineCompanyModel();
                    ConvertToCompanyModel(data, ref model);
                    svc.AddCompany(model);
                }
            }
        }


        /// <summary>
        /// Loops until Status is Closing. Each pass sends at most ten unsent attendance records.
        /// With a backlog of 35, the passes send 10, 10, 10 and 5, with three full waits between
        /// them.
        /// </summary>
        private void UploadAttendanceRecordProcess()
        {
            Thread.Sleep(3000);

            // The first pass skips the wait, so uploading starts about three seconds after the
            // thread does.
            bool firstCheck = true;
            int uploadAttendanceInterval = BELMEVOUtilities.UploadAttendanceInfoInterval * 1000;

            int cnt = 0;
            // The only normal exit is the Closing check below the wait.
            while (true)
            {
                #region 不是首次循环时进入休息状态
                //不是首次循环时进入休息状态
                if (!firstCheck)
                {
                    cnt = 0;
                    // Waits the interval in 200 ms steps so that Close can cut the wait short.
                    while (this.Status != CommunicatorStatus.Closing && cnt < uploadAttendanceInterval)
                    {
                        Thread.Sleep(200);
                        cnt += 200;
                    }
                }
                else
                {
                    firstCheck = false;
                }

                // Checked after the wait, so a Close during the wait ends the thread before
                // another upload starts.
                if (this.Status == CommunicatorStatus.Closing) break;
                #endregion

                string Message = "";
                try
                {
                    Message = string.Format("开始上传考勤记录...");
                    Logger.GetRoot().Info(Message);
                    LogListView.Info(LogType.UploadInfo, Message);

                    #region 获取10条考勤记录
                    tordenia.os.Acss.Card.CardService cardService = ObjectFactory.GetService<tordenia.os.Acss.Card.CardService>();
                    // Selects up to ten records in attendance mode that are checked for attendance
                    // and not yet marked as uploaded. Flagging sent records later is what keeps
                    // them from being selected again.
                    List<IORecordModel> ioRecords = cardService.GetIORecordList(new IORecordConditionModel
                    {
                        TopCount = 10,
                        OpenModeID = (int)GateOperateMode.Attendance,
                        CheckAttendance = true,
                        UploadedAttendance = 0
                    });
                    if (ioRecords == null || ioRecords.Count == 0)
                    {
                        Message = string.Format("上传考勤记录.记录0条.");
                        Logger.GetRoot().Info(Message);
                        LogListView.Info(LogType.UploadInfo, Message);
                        // continue returns to the top of the loop, where firstCheck is already
                        // false, so an empty queue waits a full interval before querying again.
                        continue;
                    }
                    #endregion

                    #region 请求类
                    // Each record becomes a time string plus the person's login name.
                    List<DataAttendance> attList = GetDataAttendanceList(ioRecords);

                    RequestAttendance request = new RequestAttendance();
                    // appName, dataType and others are sent as fixed values. datas carries the
                    // attendance list as unindented JSON.
                    request.appName = "CA";
                    request.dataType = "1";
                    request.datas = Newtonsoft.Json.JsonConvert.SerializeObject(attList, Newtonsoft.Json.Formatting.None);
                    request.others = "";
                    #endregion

                    BELMEVOService svc = ObjectFactory.GetService<BELMEVOService>();
                    ResponseAttendance response = svc.AddAttend(request);
                    // Only a returnState of 2 counts as accepted. Any other value flags nothing,
                    // so the same records are selected again on the next pass.
                    if (response.returnState == 2)
                    {
                        // Records are flagged one at a time. A failure on one is logged and does
                        // not stop the others. A record whose flag fails stays unflagged and may
                        // be sent again on a later pass.
                        List<IORecordModel> successSimulationModels = new List<IORecordModel>();
                        foreach (IORecordModel model in ioRecords)
                        {
                            try
                            {
                                cardService.UpdateUploadedAttendance(model.SeqNo, (int)YesOrNo.Yes);
                                successSimulationModels.Add(model);
                            }
                            catch (System.Exception e)
                            {
                                Logger.GetRoot().Error(string.Format("更新门禁卡考勤记录的上传状态异常.{0}", e.Message), e);
                            }
                        }
                        // Logs how many records were sent and how many of them were flagged as
                        // uploaded.
                        Message = string.Format("门禁卡考勤记录的上传.共{0}条，成功{1}条", ioRecords.Count, successSimulationModels.Count);
                        Logger.GetRoot().Info(Message);
                        LogListView.Info(LogType.UploadInfo, Message);
                    }
                    else
                    {
                        // The service's own message is logged as an error, both to the log file
                        // and to the on-screen list.
                        Message = string.Format("门禁卡考勤记录的上传失败.{0}", response.message);
                        Logger.GetRoot().Error(Message);
                        LogListView.Error(LogType.UploadInfo, Message);
                    }
                }
                catch (System.Exception e)
                {
                    // Catches errors from the query, the serialization or the post. The loop then
                    // goes on to the normal wait before the next pass.
                    Message = string.Format("门禁卡考勤记录的上传失败.{0}", e.Message);
                    Logger.GetRoot().Error(Message, e);
                    LogListView.Error(LogType.UploadInfo, Message);
                }
            }
            // Reached only through the break on Closing, or not at all if the thread is aborted.
            Logger.GetRoot().Debug("退出线程UploadAttendanceRecordProcess");
        }

        private List<DataAttendance> GetDataAttendanceList(List<IORecordModel> ioRecords)
        {
            // Null or empty input gives an empty list. createTime is formatted to whole seconds,
            // so for example an IOTime of 08:01:05.750 is sent as 08:01:05.
            List<DataAttendance> attList = new List<DataAttendance>();
            if (ioRecords == null || ioRecords.Count == 0) return attList;
            foreach (IORecordModel record in ioRecords)
            {
                DataAttendance attRecord = new DataAttendance();
                attRecord.createTime = record.IOTime.ToString("yyyy-MM-dd HH:mm:ss");
                // PersonNo was filled from the remote loginName when the user was saved, so the
                // remote side receives back the login name it supplied.
                attRecord.docCreator = new DataAttPerson { LoginName = record.PersonNo };
                attList.Add(attRecord);
            }
            return attList;
        }
    }
}
