/*
 * Watches intercom calls for timeouts using two in-memory lists shared with the rest of the
 * partial class. Start loads waiting requests and ringing records into NoticeList, and in-progress
 * calls into HeartCheckList, from the database once; it then starts the worker threads.
 * CheckRequest expires NoticeList entries after IntercomValidTime seconds, and CheckHeart hangs up
 * calls whose HeartTime has passed, which RefreshHeart pushes forward. Both loops copy their list
 * under its lock, act on expired entries outside it, then remove them, and run while _isRunning is
 * true.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using tordenia.os.Util;
using System.Threading;
using tordenia.os.CATone.LicensePlate;
using tordenia.os.CATone.Msg;
using tordenia.os.Common;

namespace tordenia.os.CATone.IntercomRecord
{
	/// <summary>
	/// 对讲请求检测器
	/// 检测呼叫中的对讲是否超时
	/// </summary>
	public partial class IntercomRequestValidator : IDisposable
	{

#region 字段
#endregion
#region 属性
#endregion
#region 方法

		/// <summary>
		/// 启动对讲请求检测功能
		/// </summary>
		public void Start()
		{
			//如果已经启动，则退出
			if (_isRunning)
				return;
			// Set before loading, so a second Start returns at once; every early exit below sets
			// it back to false.
			_isRunning = true;

			//初始化对讲请求检测器的数据
			try
			{
				// The database is read only until one load completes; later Starts reuse the
				// in-memory lists.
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
					// Statuses is a comma-separated filter, so one query returns both ringing and
					// in-call records.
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
								// Each in-call record gets a deadline of now plus
								// IntercomHeartTime seconds, counted from this load.
								temp.HeartTime = DateTime.Now.AddSeconds(IntercomHeartTime);
								HeartCheckList.Add(temp.RequestID, temp);
							}
						}
					}
					_initDB = true;
					// Start returns without threads when no ringing entries were found, even if
					// HeartCheckList has entries. Their heartbeats are then not checked until a
					// later Start.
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
				_isRunning = false;
				return;
			}

			//启动工作线程
			Thread thread = new Thread(CheckRequest);
			// These threads are foreground by default, so they keep the process alive until
			// _isRunning becomes false.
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
				if (NoticeList.Count == 0)
				{
					Thread.Sleep(1000);
					continue;
				}
				// While there is work, each pass waits 200 ms; with an empty list, it waits 1 s.
				Thread.Sleep(200);

				try
				{
					ArrayList intercomRequestList = new ArrayList();
					IntercomRequestModel[] list = null;
					// Copying the values under the lock lets the slower service calls below run
					// without holding it.
					lock (NoticeList)
					{
						list = new IntercomRequestModel[NoticeList.Count];
						NoticeList.Values.CopyTo(list, 0);
					}
					foreach (IntercomRequestModel temp in list)
					{
						IntercomRequestModel request = (IntercomRequestModel)temp;
						//未超时
						if (request.RequestDateTime.AddSeconds(IntercomValidTime) >= DateTime.Now)
						{
							continue;
						}
						// For example, with IntercomValidTime at 30 and a request made at
						// 10:00:00, the entry is handled on the first pass after 10:00:30.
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
						// Every expired entry is removed, including one whose status matches
						// neither branch.
						intercomRequestList.Add(request);
					}
					// Removal goes through RemoveRequest after the scan rather than during it.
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
						// If StopIntercom throws, none of this pass's removals happen, and the
						// same entries are checked again on the next pass.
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
		/// Called for each heartbeat; moves the record's deadline to now plus IntercomHeartTime
		/// seconds. An id whose lookup yields null is ignored.
		/// </summary>
		public void RefreshHeart(long requestId)
		{
			lock (HeartCheckList)
			{
				Object obj = HeartCheckList[requestId];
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
