/*
 * Pushes department and user records from the local services to every visitor device in a cached
 * device list, and keeps that push going while the communicator runs. StartProcess fetches the
 * device list and does one full sync of all departments, a "无部门" placeholder department and all
 * users. It then starts three background polling loops: one refreshes the device list, and the
 * other two upload pending department and user change records. Each upload goes through
 * UploadDeptInfo or UploadUserInfo. These send one record to each device and mark its upload
 * record as done only when no device failed. The loops stop when Status becomes Stopped, and Close
 * also aborts them.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using tordenia.os.Communicator;
using tordenia.os.Pub.Device;
using tordenia.os.Pub.Dept;
using tordenia.os.Pub.User;
using tordenia.os.Pub.Upload;
using tordenia.os.Util;
using tordenia.os.Communicator.Communicate;
using tordenia.os.Custom.Lormetro;

namespace tordenia.WSConsole
{
	/// <summary>
	/// 与（启临）设备通讯器类
	/// </summary>
	public class ClientCommunicatorLormetro : ClientCommunicatorDefault
	{
		/// <summary>
		/// 上传组织信息线程
		/// </summary>
		private Thread _uploadOrgInfoThread = null;
		/// <summary>
		/// 上传人员信息线程
		/// </summary>
		private Thread _uploadUserInfoThread = null;
        /// <summary>
        /// 获取访客机设备列表线程
        /// </summary>
        private Thread _getExamineCtrlListThread = null;
        /// <summary>
        /// 访客机设备列表
        /// </summary>
        private List<ExamineCtrlModel> _examineCtrlList = null;

		/// <summary>
		/// （启临）设备通讯器类
		/// </summary>
		public ClientCommunicatorLormetro(string ip, int port)
			: base(ip, port)
		{
		}

		/// <summary>
		/// 关闭
		/// </summary>
		public override void Close()
		{
			// The base communicator is closed first; each polling loop also checks Status and
			// would leave on its own, so the aborts below only cut short a thread caught in a
			// sleep or a device call.
			base.Close();

			// A null field means StartProcess never created this thread, and a dead thread needs
			// no abort; any exception from Abort is swallowed so the remaining threads still get
			// stopped.
			if ((this._uploadOrgInfoThread != null) && (this._uploadOrgInfoThread.IsAlive))
			{
				try
				{
					this._uploadOrgInfoThread.Abort();
				}
				catch
				{

				}
			}

			if ((this._uploadUserInfoThread != null) && (this._uploadUserInfoThread.IsAlive))
			{
				try
				{
					this._uploadUserInfoThread.Abort();
				}
				catch
				{

				}
			}

			if ((this._getExamineCtrlListThread != null) && (this._getExamineCtrlListThread.IsAlive))
			{
				try
				{
					this._getExamineCtrlListThread.Abort();
				}
				catch
				{

				}
			}
		}

        /// <summary>
        /// 开始（监听或自动连接服务器）
        /// </summary>
        protected override void StartProcess()
        {
            // The device list must be loaded before any upload, because both upload methods return
            // at once without sending anything when the cached list is null or empty.
            UpdateExamineCtrlList();

            // The initial full sync runs on the calling thread in this order: every department,
            // then the placeholder department with ID 0, then every user, each sent with status
            // "0".
            UploadDeptInfoFromSource();
            UploadNoDeptInfo();
            UploadUserInfoFromSource();

            // Background threads are used so a still-running loop does not keep the process alive;
            // each loop runs until Status becomes Stopped.
            this._uploadOrgInfoThread = new Thread(this.UploadDeptInfo);
            this._uploadOrgInfoThread.IsBackground = true;
            this._uploadOrgInfoThread.Start();

            this._uploadUserInfoThread = new Thread(this.UploadUserInfo);
            this._uploadUserInfoThread.IsBackground = true;
            this._uploadUserInfoThread.Start();

            this._getExamineCtrlListThread = new Thread(this.GetExamineCtrlList);
            this._getExamineCtrlListThread.IsBackground = true;
            this._getExamineCtrlListThread.Start();

            // The base start runs only after the full sync has finished and the three loops have
            // been started.
            base.StartProcess();
        }

        /// <summary>
        /// 获取访客机设备列表线程
        /// </summary>
        private void GetExamineCtrlList()
        {
            // With b set to true, the first pass skips the wait, so the list is refreshed right
            // after the thread starts and then once per interval.
            bool b = true;
            // The configured value is in seconds; for example, 30 gives 30000 ms, which the wait
            // loop covers as 150 sleeps of 200 ms.
            int interval = LormetroConfig.GetDeviceInterval * 1000;
            int i = 0;
            while (this.Status != CommunicatorStatus.Stopped)
            {
                // Sleeping in 200 ms steps instead of one long sleep lets a stop request end the
                // wait within about 200 ms; if the interval is zero or negative, no sleep happens
                // and refreshes run back to back.
                while ((!b) && (this.Status != CommunicatorStatus.Stopped) && (i < interval))
                {
                    Thread.Sleep(200);
                    i += 200;
                }

                if (this.Status == CommunicatorStatus.Stopped)
                {
                    break;
                }

                // Resetting the counter and clearing b makes every later pass wait a full interval
                // before it works again.
                i = 0;
                b = false;

                UpdateExamineCtrlList();
            }
        }

		/// <summary>
		/// 更新访客机设备列表
		/// </summary>
		private void UpdateExamineCtrlList()
		{
			// Each progress message goes both to the root logger and to the on-screen log list.
			Logger.GetRoot().Info("正在获取访客机列表......");
			this.LogListView.Info(LogType.SysTip, "正在获取访客机列表......");
			try
			{
				DeviceService svr = ObjectFactory.GetService<DeviceService>();
				// The field is replaced as a whole with a new list, so an upload that already took
				// a copy keeps its own devices; if the call throws, the previous list stays in
				// place.
				_examineCtrlList = svr.GetExamineCtrlList(null);
				Logger.GetRoot().Info("获取访客机列表完成。");
				this.LogListView.Info(LogType.SysTip, "获取访客机列表完成。");
			}
			catch (Exception exp)
			{
				Logger.GetRoot().Error("获取访客机列表时出现错误。", exp);
				this.LogListView.Error(LogType.SysTip, "获取访客机列表时出现错误。");
			}
		}

		/// <summary>
		/// 上传组织信息线程
		/// </summary>
		private void UploadDeptInfo()
		{
			// This uses the same wait-then-work loop as the device list refresh, with the
			// department upload interval in seconds; the first pass runs at once.
			bool b = true;
            int interval = LormetroConfig.UploadDepInfoInterval * 1000;
			int i = 0;
			while (this.Status != CommunicatorStatus.Stopped)
			{
				while ((!b) && (this.Status != CommunicatorStatus.Stopped) && (i < interval))
				{
					Thread.Sleep(200);
					i += 200;
				}

				if (this.Status == CommunicatorStatus.Stopped)
				{
					break;
				}

				i = 0;
				b = false;

			    // The services and the pending list are fetched again on each pass, so records
			    // added since the last pass are picked up.
			    List<UploadModel> UploadList = null;
                UploadService svrUpload = ObjectFactory.GetService<UploadService>();
                DeptService svrDept = ObjectFactory.GetService<DeptService>();
                try
                {
                    UploadList = svrUpload.GetUnuploadDeptList();
                }
                catch (Exception exp)
                {
                    Logger.GetRoot().Error("获取未上传的部门信息列表时出现错误。", exp);
                    this.LogListView.Error(LogType.SysTip, "获取未上传的部门信息列表时出现错误。");
                }
                // When the fetch failed or found nothing, continue goes back to the top, where b
                // is now false, so the thread waits a full interval before asking again.
                if ((UploadList == null) || (UploadList.Count == 0))
                {
                    continue;
                }

                foreach (UploadModel item in UploadList)
                {
                    // The stop check runs before each record, so a long backlog does not delay
                    // shutdown past the record being sent.
                    if (this.Status == CommunicatorStatus.Stopped)
                    {
                        break;
                    }

                    DeptModel model = null;
                    try
                    {
                        // The record's Action is turned into the device status string: 0 becomes
                        // "1" (add), 1 becomes "2" (modify) and 2 becomes "3" (delete).
                        switch (item.Action)
                        {
                            case 0:
                                {
                                    // PKV holds the department key as text; a value that is not an
                                    // integer throws here, the catch below logs it, and the record
                                    // is left unmarked.
                                    model = svrDept.GetDept(int.Parse(item.PKV));
                                    UploadDeptInfo(model, item, "1");
                                }
                                break;

                            case 1:
                                {
                                    model = svrDept.GetDept(int.Parse(item.PKV));
                                    UploadDeptInfo(model, item, "2");
                                }
                                break;

                            case 2:
                                {
                                    // A delete record with no Data holds nothing that can be sent,
                                    // so it is marked uploaded at once and only a warning is
                                    // logged; otherwise it would come back on every pass.
                                    if (string.IsNullOrEmpty(item.Data))
                                    {
                                        svrUpload.UpdateUploadSuccess(item);
                                        Logger.GetRoot().Warn(string.Format("删除的Data为空【TableName={0},PK={1},PKV={2}】，忽略！", item.TableName, item.PK, item.PKV));
                                        this.LogListView.Warn(LogType.SysTip, string.Format("删除的Data为空【TableName={0},PK={1},PKV={2}】，忽略！", item.TableName, item.PK, item.PKV));
                                    }
                                    else
                                    {
                                        // A deleted department can no longer be read from the
                                        // department service, so its last state is rebuilt from
                                        // the JSON stored in the record's Data.
                                        model = ObjectFactory.JsonDeserialize<DeptModel>(item.Data);
                                        UploadDeptInfo(model, item, "3");
                                    }
                                }
                                break;

                            default:
                                {
                                    // An unknown Action is thrown as an exception so the catch
                                    // below logs it with the table, key and key value, and the
                                    // record stays unmarked.
                                    throw new Exception(string.Format("无法识别的Action【TableName={0},PK={1},PKV={2}】", item.TableName, item.PK, item.PKV));
                                }
                        }
                    }
                    catch (Exception exp)
                    {
                        // The failure is logged per record, and the loop goes on with the next
                        // one.
                        Logger.GetRoot().Error(string.Format("上传部门信息【{0}】失败。", item.PKV), exp);
                        this.LogListView.Error(LogType.SysTip, string.Format("上传部门信息【{0}】失败：{1}。", item.PKV, exp.Message));
                    }
                }
			}
		}

	    /// <summary>
	    /// 上传部门信息到访客机设备
	    /// </summary>
	    /// <param name="model">部门信息</param>
	    /// <param name="uploadRecord">上传记录</param>
        /// <param name="status">操作类型(0-全部同步,1-增加,2-修改,3-删除)</param>
	    private void UploadDeptInfo(DeptModel model, UploadModel uploadRecord = null, string status = "0")
	    {
	        // A null model, for example when GetDept no longer finds the key, counts as finished:
	        // the upload record is marked successful so it is not retried; with no record, nothing
	        // happens.
	        if (model == null)
	        {
	            if (uploadRecord != null)
	            {
	                var svrUpload = ObjectFactory.GetService<UploadService>();
	                svrUpload.UpdateUploadSuccess(uploadRecord);
	                Logger.GetRoot().Warn(string.Format("部门信息【TableName={0},PK={1},PKV={2}】已不存在，忽略！", uploadRecord.TableName, uploadRecord.PK, uploadRecord.PKV));
	                this.LogListView.Warn(LogType.SysTip, string.Format("部门信息【TableName={0},PK={1},PKV={2}】已不存在，忽略！", uploadRecord.TableName, uploadRecord.PK, uploadRecord.PKV));
	            }
	        }
	        else
	        {
	            // The shared list is copied to a local array, so this method works on a fixed set
	            // of devices even if the refresh thread replaces the field meanwhile; if the copy
	            // throws, the array stays null.
	            ExamineCtrlModel[] examineCtrlList = null;
	            if (_examineCtrlList != null)
	            {
	                try
	                {
	                    examineCtrlList = _examineCtrlList.ToArray();
	                }
	                catch (Exception)
	                {
	                }
	            }
                // With no devices the method returns without marking the record, so the change
                // remains pending.
                if ((examineCtrlList == null) || (examineCtrlList.Length == 0))
                {
                    return;
                }

                Logger.GetRoot().Info(string.Format("正在上传部门信息【{0}】......", model.DeptName));
                this.LogListView.Info(LogType.SysTip, string.Format("正在上传部门信息【{0}】......", model.DeptName));

                // The device call takes an array, so the one department is wrapped in a
                // single-element array, and the status string tells the device what to do with it.
                LormetroDeptInfo[] deptInfos = new LormetroDeptInfo[1] { new LormetroDeptInfo(model) };
                deptInfos[0].Status = status;
                LormetroService svr = ObjectFactory.GetService<LormetroService>();
	            bool isFailed = false;
	            // Each device is sent the same payload; a failure on one device is logged and the
	            // loop goes on to the next device.
	            foreach (ExamineCtrlModel ctrlModel in examineCtrlList)
	            {
	                if (this.Status == CommunicatorStatus.Stopped)
	                {
	                    break;
	                }

	                try
	                {
	                    ResResult resModel = svr.SyncDepInfo(ctrlModel.Address, ctrlModel.PortNo, deptInfos);
	                    // Only a non-null response with a non-zero ErrCode counts as a rejection;
	                    // a null response is treated like success.
	                    if ((resModel != null) && (resModel.ErrCode != 0))
	                    {
	                        isFailed = true;
	                        Logger.GetRoot().Error(string.Format("无法上传部门信息【{0}】到【{1}】：{2}", model.DeptName, ctrlModel.Address, resModel.ErrMsg));
	                        this.LogListView.Error(LogType.SysTip, string.Format("无法上传部门信息【{0}】到【{1}】：{2}", model.DeptName, ctrlModel.Address, resModel.ErrMsg));
	                    }
	                    else
	                    {
	                        Logger.GetRoot().Info(string.Format("上传部门信息【{0}】到【{1}】。", model.DeptName, ctrlModel.Address));
	                        this.LogListView.Info(LogType.SysTip, string.Format("上传部门信息【{0}】到【{1}】。", model.DeptName, ctrlModel.Address));
	                    }
                    }
                    catch (Exception exp)
                    {
                        isFailed = true;
                        Logger.GetRoot().Error(string.Format("无法上传部门信息【{0}】到【{1}】。", model.DeptName, ctrlModel.Address), exp);
                        this.LogListView.Error(LogType.SysTip, string.Format("无法上传部门信息【{0}】到【{1}】：{2}", model.DeptName, ctrlModel.Address, exp.Message));
                    }
                }

                // The record is marked uploaded only when no device rejected or threw; otherwise
                // it stays pending for a later pass.
                if ((uploadRecord != null) && (!isFailed))
                {
                    var svrUpload = ObjectFactory.GetService<UploadService>();
                    svrUpload.UpdateUploadSuccess(uploadRecord);
                }

                // The final message says "完成" when at least one device failed and "成功" when none
                // did.
                string showText = isFailed ? "完成" : "成功";
	            Logger.GetRoot().Info(string.Format("上传部门信息【{0}】{1}。", model.DeptName, showText));
	            this.LogListView.Info(LogType.SysTip, string.Format("上传部门信息【{0}】{1}。", model.DeptName, showText));
	        }
	    }

        /// <summary>
        /// 从源数据中同步部门信息到访客机设备
        /// </summary>
        private void UploadDeptInfoFromSource()
        {
            // The full department list is read once; if that read fails, the error is logged and
            // this step of the startup sync is skipped.
            List<DeptModel> deptInfos = null;
            DeptService svrDept = ObjectFactory.GetService<DeptService>();
            try
            {
                deptInfos = svrDept.GetDeptList(null);
            }
            catch (Exception exp)
            {
                Logger.GetRoot().Error("获取未上传的部门信息列表时出现错误。", exp);
                this.LogListView.Error(LogType.SysTip, "获取未上传的部门信息列表时出现错误。");
            }
            // An empty or failed read returns before the start and end messages are logged.
            if ((deptInfos == null) || (deptInfos.Count == 0))
            {
                return;
            }

            Logger.GetRoot().Info("正在上传所有部门信息......");
            this.LogListView.Info(LogType.SysTip, "正在上传所有部门信息......");

            foreach (DeptModel item in deptInfos)
            {
                if (this.Status == CommunicatorStatus.Stopped)
                {
                    break;
                }

                try
                {
                    // Full-sync uploads pass no upload record, so nothing is marked; status "0"
                    // sends each department as a full sync, not as a single change.
                    UploadDeptInfo(item, null, "0");
                }
                catch (Exception exp)
                {
                    Logger.GetRoot().Error(string.Format("上传部门信息【{0}】失败。", item.DeptName), exp);
                    this.LogListView.Error(LogType.SysTip, string.Format("上传部门信息【{0}】失败：{1}。", item.DeptName, exp.Message));
                }
            }

            Logger.GetRoot().Info("上传所有部门信息完成。");
            this.LogListView.Info(LogType.SysTip, "上传所有部门信息完成。");
        }

	    /// <summary>
	    /// 上传“无部门”组织信息，供没分配组织的用户使用
	    /// </summary>
	    private void UploadNoDeptInfo()
	    {
            // The placeholder department with ID 0 is built in memory and sent like a real one, so
            // users whose DeptID is 0 have a department on the devices.
            DeptModel model = new DeptModel();
            model.DeptID = 0;
            model.DeptName = "无部门";
            UploadDeptInfo(model, null, "0");
        }

		/// <summary>
		/// 上传人员信息线程
		/// </summary>
		private void UploadUserInfo()
		{
			// This uses the same wait-then-work loop as the department upload, with the employee
			// upload interval in seconds.
			bool b = true;
            int interval = LormetroConfig.UploadEmployeeInterval * 1000;
			int i = 0;
		    // The flag lets this thread send the placeholder department once, before the first
		    // pending user with DeptID 0; after that it is not sent again while the thread runs.
		    bool noDeptReady = true;
 
            while (this.Status != CommunicatorStatus.Stopped)
            {
                while ((!b) && (this.Status != CommunicatorStatus.Stopped) && (i < interval))
                {
                    Thread.Sleep(200);
                    i += 200;
                }

                if (this.Status == CommunicatorStatus.Stopped)
                {
                    break;
                }

                i = 0;
                b = false;

                List<UploadModel> UploadList = null;
                UploadService svrUpload = ObjectFactory.GetService<UploadService>();
                var svrUser = ObjectFactory.GetService<UserService>();

                try
                {
                    // The user fetch is wrapped like the department fetch: a failure is logged and
                    // the pass ends with nothing to send.
                    UploadList = svrUpload.GetUnuploadUserList();
                }
                catch (Exception exp)
                {
                    Logger.GetRoot().Error("获取未上传的人员信息列表时出现错误。", exp);
                    this.LogListView.Error(LogType.SysTip, "获取未上传的人员信息列表时出现错误。");
                }
                if ((UploadList == null) || (UploadList.Count == 0))
                {
                    continue;
                }

                foreach (UploadModel item in UploadList)
                {
                    if (this.Status == CommunicatorStatus.Stopped)
                    {
                        break;
                    }

                    UserModel model = null;
                    try
                    {
                        switch (item.Action)
                        {
                            case 0:
                                {
                                    // Unlike departments, users are looked up by the key value
                                    // string as it stands, without parsing it to an integer.
                                    model = svrUser.GetUser(item.PKV);
                                    if (model != null)
                                    {
                                        // The placeholder is sent just before the user who needs
                                        // it, so that user's department already exists on the
                                        // devices when the user arrives.
                                        if (noDeptReady && (model.DeptID == 0))
                                        {
                                            UploadNoDeptInfo();
                                            noDeptReady = false;
                                        }

                                        UploadUserInfo(model, item, "1");
                                    }
                                }
                                break;

                            case 1:
                                {
                                    model = svrUser.GetUser(item.PKV);
                                    if (model != null)
                                    {
                                        if (noDeptReady && (model.DeptID == 0))
                                        {
                                            UploadNoDeptInfo();
                                            noDeptReady = false;
                                        }

                                        UploadUserInfo(model, item, "2");
                                    }
                                }
                                break;

                            case 2:
                                {
                                    if (string.IsNullOrEmpty(item.Data))
                                    {
                                        svrUpload.UpdateUploadSuccess(item);
                                        Logger.GetRoot().Warn(string.Format("删除的Data为空【TableName={0},PK={1},PKV={2}】，忽略！", item.TableName, item.PK, item.PKV));
                                        this.LogListView.Warn(LogType.SysTip, string.Format("删除的Data为空【TableName={0},PK={1},PKV={2}】，忽略！", item.TableName, item.PK, item.PKV));
                                    }
                                    else
                                    {
                                        // Deleted users are rebuilt from the JSON snapshot in
                                        // Data, because the user service no longer holds them.
                                        model = ObjectFactory.JsonDeserialize<UserModel>(item.Data);
                                        UploadUserInfo(model, item, "3");
                                    }
                                }
                                break;

                            default:
                                {
                                    throw new Exception(string.Format("无法识别的Action【TableName={0},PK={1},PKV={2}】", item.TableName, item.PK, item.PKV));
                                }
                        }
                    }
                    catch (Exception exp)
                    {
                        Logger.GetRoot().Error(string.Format("上传人员信息【{0}】失败。", item.PKV), exp);
                        this.LogListView.Error(LogType.SysTip, string.Format("上传人员信息【{0}】失败：{1}。", item.PKV, exp.Message));
                    }
                }
            }
		}

	    /// <summary>
	    /// 上传人员信息到访客机设备
	    /// </summary>
	    /// <param name="userInfo">人员信息</param>
	    /// <param name="uploadRecord">上传记录</param>
        /// <param name="status">操作类型(0-全部同步,1-增加,2-修改,3-删除)</param>
	    private void UploadUserInfo(UserModel userInfo, UploadModel uploadRecord = null, string status = "0")
	    {
	        // A null user with an upload record is marked successful and logged as gone, matching
	        // the department path.
	        if (userInfo == null)
	        {
	            if (uploadRecord != null)
	            {
	                var svrUpload = ObjectFactory.GetService<UploadService>();
	                svrUpload.UpdateUploadSuccess(uploadRecord);
	                Logger.GetRoot().Warn(string.Format("人员信息【TableName={0},PK={1},PKV={2}】已不存在，忽略！", uploadRecord.TableName, uploadRecord.PK, uploadRecord.PKV));
	                this.LogListView.Warn(LogType.SysTip, string.Format("人员信息【TableName={0},PK={1},PKV={2}】已不存在，忽略！", uploadRecord.TableName, uploadRecord.PK, uploadRecord.PKV));
	            }
	        }
	        else
	        {
	            // The device list is copied as in UploadDeptInfo; with no devices, the method
	            // returns and leaves the record pending.
	            ExamineCtrlModel[] examineCtrlList = null;
	            if (_examineCtrlList != null)
	            {
	                try
	                {
	                    examineCtrlList = _examineCtrlList.ToArray();
	                }
	                catch (Exception)
	                {
	                }
	            }
                if ((examineCtrlList == null) || (examineCtrlList.Length == 0))
                {
                    return;
                }

                Logger.GetRoot().Info(string.Format("正在上传人员信息【{0}】......", userInfo.FstName));
                this.LogListView.Info(LogType.SysTip, string.Format("正在上传人员信息【{0}】......", userInfo.FstName));

                // The user is converted into the device's person model through GetPersInfo and
                // wrapped in a single-element array, which carries the add, modify, delete or
                // full-sync status.
                LormetroPersInfoModel[] persInfoModels = new LormetroPersInfoModel[1] { LormetroPersInfoModel.GetPersInfo(userInfo) };
                persInfoModels[0].Status = status;
                LormetroService svr = ObjectFactory.GetService<LormetroService>();
                bool isFailed = false;
                foreach (ExamineCtrlModel ctrlModel in examineCtrlList)
	            {
	                if (this.Status == CommunicatorStatus.Stopped)
	                {
	                    break;
	                }
                    
                    try
	                {
	                    // A non-null response with a non-zero ErrCode or an exception marks the
	                    // upload as failed; failures on one device do not stop the others.
	                    ResResult resModel = svr.SyncEmployee(ctrlModel.Address, ctrlModel.PortNo, persInfoModels);
	                    if ((resModel != null) && (resModel.ErrCode != 0))
	                    {
	                        isFailed = true;
	                        Logger.GetRoot().Error(string.Format("无法上传人员信息【{0}】到【{1}】：{2}", userInfo.FstName, ctrlModel.Address, resModel.ErrMsg));
	                        this.LogListView.Error(LogType.SysTip, string.Format("无法上传人员信息【{0}】到【{1}】：{2}", userInfo.FstName, ctrlModel.Address, resModel.ErrMsg));
	                    }
	                    else
	                    {
	                        Logger.GetRoot().Info(string.Format("上传人员信息【{0}】到【{1}】。", userInfo.FstName, ctrlModel.Address));
	                        this.LogListView.Info(LogType.SysTip, string.Format("上传人员信息【{0}】到【{1}】。", userInfo.FstName, ctrlModel.Address));
	                    }
	                }
	                catch (Exception exp)
	                {
	                    isFailed = true;
	                    Logger.GetRoot().Error(string.Format("无法上传人员信息【{0}】到【{1}】。", userInfo.FstName, ctrlModel.Address), exp);
	                    this.LogListView.Error(LogType.SysTip, string.Format("无法上传人员信息【{0}】到【{1}】：{2}", userInfo.FstName, ctrlModel.Address, exp.Message));
	                }
	            }

                // As with departments, the record is marked uploaded only if every device reached
                // accepted the person.
                if ((uploadRecord != null) && (!isFailed))
                {
                    var svrUpload = ObjectFactory.GetService<UploadService>();
                    svrUpload.UpdateUploadSuccess(uploadRecord);
                }

                string showText = isFailed ? "完成" : "成功";
                Logger.GetRoot().Info(string.Format("上传人员信息【{0}】{1}。", userInfo.FstName, showText));
	            this.LogListView.Info(LogType.SysTip, string.Format("上传人员信息【{0}】{1}。", userInfo.FstName, showText));
	        }
	    }

        /// <summary>
        /// 从源数据中获取人员信息列表，并且上传到访客机设备
        /// </summary>
        private void UploadUserInfoFromSource()
        {
            // The full user list is read once at startup; a failed or empty read skips this sync
            // without affecting the polling threads.
            List<UserModel> userInfos = null;
            var svrUser = ObjectFactory.GetService<UserService>();
            try
            {
                userInfos = svrUser.GetUserList(null);
            }
            catch (Exception exp)
            {
                Logger.GetRoot().Error("获取所有的人员信息列表时出现错误。", exp);
                this.LogListView.Error(LogType.SysTip, "获取所有的人员信息列表时出现错误。");
            }
            if ((userInfos == null) || (userInfos.Count == 0))
            {
                return;
            }

            Logger.GetRoot().Info("正在上传所有人员信息......");
            this.LogListView.Info(LogType.SysTip, "正在上传所有人员信息......");

            foreach (UserModel item in userInfos)
            {
                if (this.Status == CommunicatorStatus.Stopped)
                {
                    break;
                }

                try
                {
                    // Each user is sent with status "0" and no upload record; an exception is
                    // caught per user, so one bad record does not end the full sync.
                    UploadUserInfo(item, null, "0");
                }
                catch (Exception exp)
                {
                    Logger.GetRoot().Error(string.Format("上传人员信息【{0}】失败。", item.DeptName), exp);
                    this.LogListView.Error(LogType.SysTip, string.Format("上传人员信息【{0}】失败：{1}。", item.DeptName, exp.Message));
                }
            }

            Logger.GetRoot().Info("上传所有人员信息完成。");
            this.LogListView.Info(LogType.SysTip, "上传所有人员信息完成。");
        }
	}
}
