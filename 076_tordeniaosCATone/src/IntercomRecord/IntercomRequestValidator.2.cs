using System;
using System.Collections.Generic;
using System.Collections;
using tordenia.os.Util;
using System.Threading;
using tordenia.os.CATone.LicensePlate;
using tordenia.os.CATone.Msg;
using tordenia.os.Common;
using tordenia.os.Refresh.CarRefresh;
using tordenia.os.Refresh;

namespace tordenia.os.CATone.IntercomRecord
{
	/// <summary>
	/// 对讲请求检测器
	/// 检测呼叫中的对讲是否超时
	/// </summary>
	public class IntercomRequestValidator : IDisposable
	{
		#region 字段
		/// <summary>
		/// 对讲请求检测器
		/// </summary>
		private static IntercomRequestValidator _manager = null;

		/// <summary>
		/// 锁对讲请求检测器
		/// </summary>
		private static object _lockManager = new object();

		/// <summary>
		/// 是否已启动
		/// </summary>
		private bool _isRunning = false;

		/// <summary>
		/// 初始化对讲请求检测器的数据
		/// </summary>
		private bool _initDB = false;

		/// <summary>
		/// 对讲请求有效时长
		/// </summary>
		private int _intercomValidTime = 0;

		/// <summary>
		/// 对讲通话心跳时长
		/// </summary>
		private int _intercomHeartTime = 0;
		#endregion

		#region 属性
		/// <summary>
		/// 呼叫中的对讲列表
		/// </summary>
		private Hashtable NoticeList { get; set; }

		/// <summary>
		/// 通话中的对讲列表
		/// </summary>
		private Hashtable HeartCheckList { get; set; }

		/// <summary>
		/// 对讲请求数据库操作接口
		/// </summary>
		private IntercomRequestDao _intercomRequestDao;
		/// <summary>
		/// Created on first use and cached; access is not locked, so two threads may each fetch
		/// one, and the last one stored is kept.
		/// </summary>
		private IntercomRequestDao IntercomRequestDao
		{
			get
			{
				if (_intercomRequestDao == null)
				{
					_intercomRequestDao = ObjectFactory.GetDao<IntercomRequestDao>();
				}
				return _intercomRequestDao;
			}
		}

		/// <summary>
		/// 对讲记录数据库操作接口
		/// </summary>
		private IntercomRecordDao _intercomRecordDao;
		private IntercomRecordDao IntercomRecordDao
		{
			get
			{
				if (_intercomRecordDao == null)
				{
					_intercomRecordDao = ObjectFactory.GetDao<IntercomRecordDao>();
				}
				return _intercomRecordDao;
			}
		}

		// 对讲订阅记录数据库操作接口
		private IntercomSubscribeDao _intercomSubscribeDao;
		private IntercomSubscribeDao IntercomSubscribeDao
		{
			get
			{
				if (_intercomSubscribeDao == null)
				{
					_intercomSubscribeDao = ObjectFactory.GetDao<IntercomSubscribeDao>();
				}
				return _intercomSubscribeDao;
			}
		}

		/// <summary>
		/// 对讲请求有效时长
		/// </summary>
		private int IntercomValidTime
		{
			get
			{
				// Zero means not yet read, so a missing, unparsable or non-positive setting falls
				// back to 300 seconds and is never read again.
				if (_intercomValidTime == 0)
				{
					try
					{
						if (!string.IsNullOrEmpty(Config.Get("IntercomValidTime")))
						{
							_intercomValidTime = int.Parse(Config.Get("IntercomValidTime"));
						}
					}
					catch
					{
					}
					//默认有效时长为300秒
					if (_intercomValidTime <= 0)
					{
						_intercomValidTime = 300;
					}
				}
				return _intercomValidTime;
			}
		}

		/// <summary>
		/// 对讲通话心跳时长
		/// </summary>
		private int IntercomHeartTime
		{
			get
			{
				// Same lazy read as the valid time; any setting that is missing, fails to parse or
				// is not positive gives 10 seconds.
				if (_intercomHeartTime == 0)
				{
					try
					{
						if (!string.IsNullOrEmpty(Config.Get("IntercomHeartTime")))
						{
							_intercomHeartTime = int.Parse(Config.Get("IntercomHeartTime"));
						}
					}
					catch
					{
					}
					//默认通话心跳时长为10秒
					if (_intercomHeartTime <= 0)
					{
						_intercomHeartTime = 10;
					}
				}
				return _intercomHeartTime;
			}
		}
		#endregion

		#region 方法
		/// <summary>
		/// 获取对讲请求检测器的实例
		/// </summary>
		/// <returns></returns>
		public static IntercomRequestValidator GetManager()
		{
			// The lock lets only one instance be created when several threads ask at once.
			lock (_lockManager)
			{
				if (_manager == null)
				{
					//创建对讲请求检测器的实例
					_manager = new IntercomRequestValidator();
				}
				return _manager;
			}
		}

		/// <summary>
		/// 构造函数
		/// </summary>
		private IntercomRequestValidator()
		{
			NoticeList = new Hashtable();
			HeartCheckList = new Hashtable();
		}

		/// <summary>
		/// 启动对讲请求检测功能
		/// </summary>
		public void Start()
		{
			//如果已经启动，则退出
			if (_isRunning)
				return;
			_isRunning = true;

			//初始化对讲请求检测器的数据
			try
			{
				// The pending lists are loaded from the database only on the first successful
				// start; later starts reuse what is already in memory.
				if (!_initDB)
				{
					IntercomRequestModel requestModel = new IntercomRequestModel();
					requestModel.Status = (int)IntercomRequestStatus.Prepare;
					DBQueryResult<IntercomRequestModel> requestResult = IntercomRequestDao.GetIntercomRequestList(requestModel, null);
					if (requestResult != null && requestResult.List != null
						&& requestResult.List.Count > 0)
					{
						foreach (IntercomRequestModel temp in requestResult.List)
						{
							NoticeList.Add(temp.RequestID, temp);
						}
					}

					IntercomRecordModel recordModel = new IntercomRecordModel();
					// Records carry a status list as a comma-joined string, so both calling states
					// come back in one query.
					recordModel.Statuses = string.Format("{0},{1}", (int)IntercomRecordStatus.OtherCalling, (int)IntercomRecordStatus.IntercomCalling);
					DBQueryResult<IntercomRecordModel> recordResult = IntercomRecordDao.GetIntercomRecordList(recordModel, null);
					if (recordResult != null && recordResult.List != null
						&& recordResult.List.Count > 0)
					{
						foreach (IntercomRecordModel temp in recordResult.List)
						{
							if (temp.Status == (int)IntercomRecordStatus.OtherCalling)//呼叫中
							{
								NoticeList.Add(temp.RequestID, temp);
							}
							else//IntercomCalling 通话中
							{
								// Reloaded calls are given a full fresh heartbeat window from now
								// instead of their stored time, so a restart does not hang them up
								// at once.
								temp.HeartTime = DateTime.Now.AddSeconds(IntercomHeartTime);
								HeartCheckList.Add(temp.RequestID, temp);
							}
						}
					}
					_initDB = true;
					// The check looks only at calls still ringing: if none are found the threads
					// are not started, even when calls in progress were loaded for heartbeat
					// checks, and the next AddRequest or AddHeartCheck starts them.
					if (NoticeList.Count == 0)
					{
						_isRunning = false;
						return;
					}
				}
			}
			catch (Exception exp)
			{
				Logger.GetRoot().Error("获取呼叫中的对讲请求列表时出现错误，对讲请求检测器无法启动。", exp);
				// A load failure leaves _initDB false, so the next Start retries the load.
				_isRunning = false;
				return;
			}

			//启动工作线程
			Thread thread = new Thread(CheckRequest);
			thread.Start();
			thread = new Thread(CheckHeart);
			thread.Start();

			Thread checkThread = new Thread(DeleteIntercomSubscribe);
			checkThread.Start();

			Logger.GetRoot().Info("对讲请求检测器已启动。");
		}

		/// <summary>
		/// 检查请求
		/// </summary>
		private void CheckRequest()
		{
			//对讲记录服务类
			IntercomRecordService intercomRecordService = ObjectFactory.GetService<IntercomRecordService>();

			while (_isRunning)
			{
				// An empty list is polled once a second; otherwise the list is scanned every 200
				// ms.
				if (NoticeList.Count == 0)
				{
					Thread.Sleep(1000);
					continue;
				}
				Thread.Sleep(200);

				try
				{
					ArrayList intercomRequestList = new ArrayList();
					IntercomRequestModel[] list = null;
					// A snapshot is taken under the lock so slow service calls run without holding
					// it, and AddRequest can still run meanwhile.
					lock (NoticeList)
					{
						list = new IntercomRequestModel[NoticeList.Count];
						NoticeList.Values.CopyTo(list, 0);
					}
					foreach (IntercomRequestModel temp in list)
					{
						// The list holds both requests and calling records, which are told apart
						// by Status; a record with any other status is removed without a status
						// change.
						IntercomRequestModel request = (IntercomRequestModel)temp;
						//未超时
						if (request.RequestDateTime.AddSeconds(IntercomValidTime) >= DateTime.Now)
						{
							continue;
						}
						if (request.Status == (int)IntercomRequestStatus.Prepare)
						{
							//修改对讲请求状态及对讲记录状态
							intercomRecordService.AllIgnoreIntercomRequest(request);
							Logger.GetRoot().Info(string.Format("忽略超时未处理的对讲请求！【请求={0},场区={1},控制器={2},请求时间={3}】",
								request.RequestID, request.AreaID, request.DeviceNo, DateUtil.Format(request.RequestDateTime)));
						}
						else if (request.Status == (int)IntercomRecordStatus.OtherCalling)//呼叫中的对讲
						{
							//修改对讲记录状态
							intercomRecordService.UpdateIntercomRecord(((IntercomRecordModel)request).RecordID,
								(int)IntercomRecordStatus.TimeOut);
						}
						intercomRequestList.Add(request);
					}
					// Expired items are removed only after the scan, so the snapshot is never
					// changed while it is being walked.
					foreach (Object obj in intercomRequestList)
					{
						IntercomRequestModel request = (IntercomRequestModel)obj;
						//移除检测到的请求
						RemoveRequest(request.RequestID);
					}
				}
				catch (Exception exp)
				{
					Logger.GetRoot().Error("对讲请求检测时出现错误。", exp);
				}
			}
			Logger.GetRoot().Info("对讲请求检测器已停止。");
		}

		private void CheckHeart()
		{
			//对讲记录服务类
			IntercomRecordService intercomRecordService = ObjectFactory.GetService<IntercomRecordService>();

			while (_isRunning)
			{
				if (HeartCheckList.Count == 0)
				{
					Thread.Sleep(1000);
					continue;
				}
				Thread.Sleep(200);

				try
				{
					ArrayList intercomRequestList = new ArrayList();
					IntercomRecordModel[] list = null;
					lock (HeartCheckList)
					{
						list = new IntercomRecordModel[HeartCheckList.Count];
						HeartCheckList.Values.CopyTo(list, 0);
					}
					foreach (IntercomRecordModel temp in list)
					{
						IntercomRecordModel request = (IntercomRecordModel)temp;
						//未超时
						if (request.HeartTime >= DateTime.Now)
						{
							continue;
						}
						intercomRecordService.StopIntercom(request.RecordID, "心跳超时，挂断本通话");
						intercomRequestList.Add(request);
					}
					foreach (Object obj in intercomRequestList)
					{
						IntercomRecordModel request = (IntercomRecordModel)obj;
						//移除检测到的请求
						RemoveHeartCheck(request.RequestID);
					}
				}
				catch (Exception exp)
				{
					Logger.GetRoot().Error("对讲心跳检测时出现错误。", exp);
				}
			}
			Logger.GetRoot().Info("对讲心跳检测器已停止。");
		}

		/// <summary>
		/// 删除过期的对讲订阅记录
		/// </summary>
		private void DeleteIntercomSubscribe()
		{
			Logger.GetRoot().Info("自动删除对讲订阅记录的功能已启动");
			// The first delete runs about 10 s after start, and later ones every 10 s, in 2 s
			// sleeps so that Stop is seen within about 2 s.
			int runTime = 10 * 1000;
			while (_isRunning)
			{
				if (runTime > 0)
				{
					Thread.Sleep(2000);
					runTime -= 2000;
					continue;
				}

				try
				{
					// Subscriptions more than 10 seconds old are deleted.
					IntercomSubscribeDao.DeleteIntercomSubscribesBefore(DateTime.Now.AddSeconds(-10));
				}
				catch (Exception exp)
				{
					Logger.GetRoot().Error("自动删除对讲订阅记录时出现错误。", exp);
				}
				runTime = 10 * 1000;
			}
			Logger.GetRoot().Info("自动删除对讲订阅记录的功能已停止。");
		}

		/// <summary>
		/// 停止对讲请求检测功能
		/// </summary>
		public void Stop()
		{
			//如果已经停止，则退出
			if (!_isRunning)
				return;

			Logger.GetRoot().Info("对讲请求检测器正在停止中......");
			// The worker threads see the flag on their next pass and exit; the lists are cleared
			// so that a later Start does not act on stale entries.
			_isRunning = false;

			NoticeList.Clear();
			HeartCheckList.Clear();
		}

		/// <summary>
		/// 释放资源
		/// </summary>
		public void Dispose()
		{
			Stop();
		}

		/// <summary>
		/// 添加对讲请求
		/// </summary>
		/// <param name="request">对讲请求</param>
		public void AddRequest(IntercomRequestModel request)
		{
			lock (NoticeList)
			{
				// Adding a request starts the checker if it is stopped, which restarts the threads
				// after Stop.
				Start();

				// A duplicate request ID is ignored, so the first entry and its request time are
				// kept.
				if (!NoticeList.ContainsKey(request.RequestID))
				{
					NoticeList.Add(request.RequestID, request);
				}
			}
		}
		public void AddHeartCheck(IntercomRecordModel record)
			{
			lock (HeartCheckList)
			{
				Start();

				// Only a new call gets a heartbeat deadline; for a call already tracked,
				// RefreshHeart must be used to extend it.
				if (!HeartCheckList.ContainsKey(record.RequestID))
				{
					record.HeartTime = DateTime.Now.AddSeconds(IntercomHeartTime);
					HeartCheckList.Add(record.RequestID, record);
				}
			}
		}

		/// <summary>
		/// 移除对讲请求
		/// </summary>
		/// <param name="requestId">请求ID</param>
		public void RemoveRequest(long requestId)
		{
			lock (NoticeList)
			{
				NoticeList.Remove(requestId);
			}
		}
		public void RemoveHeartCheck(long requestId)
		{
			lock (HeartCheckList)
			{
				HeartCheckList.Remove(requestId);
			}
		}

		public void RefreshHeart(long requestId)
		{
			lock (HeartCheckList)
			{
				Object obj = HeartCheckList[requestId];
				// Heartbeats for calls that are not tracked are ignored.
				if (obj != null)
				{
					IntercomRecordModel record = (IntercomRecordModel)obj;
					record.HeartTime = DateTime.Now.AddSeconds(IntercomHeartTime);
				}
			}
		}
		#endregion
	}

}
