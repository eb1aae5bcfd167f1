/*
 * Holds a serializable vehicle-entry record built from a JSON token, and a processor that saves
 * park-out events in the background. AddData enqueues an event under a lock and starts a single
 * background worker the first time it is called. The worker polls the queue, takes one event at a
 * time and retries that event until the DAO stores it, waiting longer after each failure. Events
 * are therefore saved in arrival order, and one event that keeps failing holds back all the events
 * behind it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;
using System.Threading;
using tordenia.os.Util;
using Newtonsoft.Json.Linq;
namespace tordenia.os.CATone.Car
{
	/// <summary>
	/// 车辆驶入信息模型类。
	/// </summary>
	[DataContract]
	public class ParkInInfoModel : ResultData
	{
		/// <summary>
		/// 编号。
		/// </summary>
		[DataMember] private string NumNo { get; set; }
		/// <summary>
		/// 车牌号。
		/// </summary>
		[DataMember] private string CarNo { get; set; }
		/// <summary>
		/// 入场时间。
		/// </summary>
		[DataMember] private string EnterTime { get; set; }
		/// <summary>
		/// 停车场位。
		/// </summary>
		[DataMember] private string ParkPosi { get; set; }
		/// <summary>
		/// 功能类型编码。
		/// </summary>
		[DataMember] private string FuncType { get; set; }
		/// <summary>
		/// 发卡时间。
		/// </summary>
		[DataMember] private string IssueDate { get; set; }
		/// <summary>
		/// 起租日期。
		/// </summary>
		[DataMember] private string StartDate { get; set; }
		/// <summary>
		/// 到期日期。
		/// </summary>
		[DataMember] private string ExpiryDate { get; set; }
		/// <summary>
		/// 用户名。
		/// </summary>
		[DataMember] private string UserName { get; set; }
		/// <summary>
		/// 手机号。
		/// </summary>
		[DataMember] private string Mobile { get; set; }
		/// <summary>
		/// 停车时长。
		/// </summary>
		[DataMember] private string ParkingTime { get; set; }

		/// <summary>
		/// 构造车辆驶入信息实例。
		/// </summary>
		public static ParkInInfoModel From(JToken jToken)
		{
			// Each property is set only when its lowercase key is present, so an absent key leaves
			// the property null. Present values of any JSON type are stored through ToString, so
			// numbers and dates become strings.
			ParkInInfoModel model = new ParkInInfoModel();
			if (jToken["numno"] != null) { model.NumNo = jToken["numno"].ToString(); }
			if (jToken["carno"] != null) { model.CarNo = jToken["carno"].ToString(); }
			if (jToken["entertime"] != null) { model.EnterTime = jToken["entertime"].ToString(); }
			if (jToken["parkposi"] != null) { model.ParkPosi = jToken["parkposi"].ToString(); }
			if (jToken["functype"] != null) { model.FuncType = jToken["functype"].ToString(); }
			if (jToken["issuedate"] != null) { model.IssueDate = jToken["issuedate"].ToString(); }
			if (jToken["startdate"] != null) { model.StartDate = jToken["startdate"].ToString(); }
			if (jToken["expirydate"] != null) { model.ExpiryDate = jToken["expirydate"].ToString(); }
			if (jToken["username"] != null) { model.UserName = jToken["username"].ToString(); }
			if (jToken["mobile"] != null) { model.Mobile = jToken["mobile"].ToString(); }
			if (jToken["parkingtime"] != null) { model.ParkingTime = jToken["parkingtime"].ToString(); }
			return model;
		}
	}

	/// <summary>
	/// 车牌出场事件上传器。
	/// </summary>
	public class ParkOutEventUploadProcessor
	{
		/// <summary>
		/// After a failure the retry delay is multiplied by 2, and the delay is capped at 60000 ms.
		/// </summary>
		private const int FAILED_INTERVAL_INCREASE = 2; private const int MAX_FAILED_INTERVAL = 60000;
		/// <summary>
		/// 待保存的出场事件记录队列。
		/// </summary>
		private object _lockParkOutEventSaveQueue = new object(); private Queue<ParkOutEventModel> _parkOutEventSaveQueue = new Queue<ParkOutEventModel>(); private bool _isFinishedSaveParkOutEvent = true;

		/// <summary>
		/// 待保存的出场事件数量。
		/// </summary>
		public int Count { get { return _parkOutEventSaveQueue.Count; } }

		private ParkOutEventDao _parkOutEventDao = null;
		private ParkOutEventDao ParkOutEventDao
		{
			get
			{
				// The DAO is created on first use. Only the worker thread reaches it, through
				// SaveParkOutEvent.
				if (_parkOutEventDao == null)
				{
					_parkOutEventDao = ObjectFactory.GetDao<ParkOutEventDao>();
				}
				return _parkOutEventDao;
			}
		}

		/// <summary>
		/// 添加待保存的出场事件记录。
		/// </summary>
		public void AddData(ParkOutEventModel inInfo)
		{
			// The lock makes the enqueue and the check-and-clear of the flag one atomic step, so
			// two concurrent callers cannot both start a worker.
			lock (_lockParkOutEventSaveQueue)
			{
				_parkOutEventSaveQueue.Enqueue(inInfo);
				// The flag is only ever set to false, so one worker thread is started for the life
				// of the processor and later calls only enqueue. The thread is a background
				// thread, so it does not keep the process alive.
				if (_isFinishedSaveParkOutEvent)
				{
					_isFinishedSaveParkOutEvent = false;
					Thread thread = new Thread(SaveParkOutEventLoop) { IsBackground = true };
					thread.Start();
				}
			}
		}

		/// <summary>
		/// 保存出场事件记录。
		/// </summary>
		private void SaveParkOutEventLoop()
		{
			// The retry delay starts at 2000 ms.
			int failedInterval = 2000;
			while (true)
			{
				// The queue is polled every 10 ms while empty. Only this thread dequeues, so a
				// count seen as nonzero still holds when the locked Dequeue runs.
				if (_parkOutEventSaveQueue.Count == 0)
				{
					Thread.Sleep(10);
					continue;
				}
				ParkOutEventModel parkOutEvent;
				lock (_lockParkOutEventSaveQueue) { parkOutEvent = _parkOutEventSaveQueue.Dequeue(); }
				// AddData accepts null, so a null entry is logged and skipped rather than retried.
				if (parkOutEvent == null) { Logger.GetRoot().Warn(string.Format("从队列中取出的车牌出场事件为空[剩余数={0}]", _parkOutEventSaveQueue.Count)); continue; }
				// The same event is retried with no attempt limit until a save returns ErrCode 0.
				while (true)
				{
					try
					{
						ResResult result = SaveParkOutEvent(parkOutEvent);
						if (result != null && result.ErrCode == 0)
						{
							// A success resets the delay, so the next event starts its own backoff
							// at 2000 ms.
							failedInterval = 2000;
							break;
						}
						Logger.GetRoot().Error(string.Format("无法保存车牌出场事件【AreaID={0},车牌={1},事件={2}/{3},时间={4}】，下次重试时间为{5}。", parkOutEvent.AreaID, parkOutEvent.LicensePlate
							, parkOutEvent.EventType, parkOutEvent.EventValue, DateUtil.Format(parkOutEvent.EventTime), DateUtil.Format(DateTime.Now.AddMilliseconds(failedInterval))));
					}
					catch (Exception e)
					{
						Logger.GetRoot().Error(string.Format("保存车牌出场事件【AreaID={0},车牌={1},事件={2}/{3},时间={4}】时出现错误，下次重试时间为{5}。", parkOutEvent.AreaID, parkOutEvent.LicensePlate
							, parkOutEvent.EventType, parkOutEvent.EventValue, DateUtil.Format(parkOutEvent.EventTime), DateUtil.Format(DateTime.Now.AddMilliseconds(failedInterval))), e);
					}
					// Delays after repeated failures run 2000, 4000, 8000, 16000, 32000, and then
					// 60000 ms, since 64000 is capped. The logged next retry time uses the delay
					// before it is doubled, which matches this sleep.
					Thread.Sleep(failedInterval); failedInterval *= FAILED_INTERVAL_INCREASE; if (failedInterval > MAX_FAILED_INTERVAL) { failedInterval = MAX_FAILED_INTERVAL; }
				}
				Thread.Sleep(10);
			}
		}

		/// <summary>
		/// 保存出场事件记录。
		/// </summary>
		private ResResult SaveParkOutEvent(ParkOutEventModel inInfo)
		{
			// DAO exceptions become ErrCode 1 here. On success the result is returned as
			// constructed, and the loop treats ErrCode 0 as saved.
			ResResult result = new ResResult();
			Logger.GetRoot().Info(string.Format("正在保存车牌出场事件【AreaID={0},车牌={1},事件={2}/{3},时间={4},总数={5},剩余数={6}】",
				inInfo.AreaID, inInfo.LicensePlate, inInfo.EventType, inInfo.EventValue, DateUtil.Format(inInfo.EventTime), ParkOutEventUploadManager.RecordTotal, Count));
			try
			{
				ParkOutEventDao.AddParkOutEvent(inInfo);
			}
			catch (Exception e)
			{
				result.ErrCode = 1; result.ErrMsg = "无法保存车牌出场事件"; Logger.GetRoot().Error("保存车牌出场事件时出现错误", e);
			}
			return result;
		}
	}
}
