/*
 * Takes vehicle park-in records and passes them through three chained queues, each drained by its
 * own background thread that is started on first use. AddData feeds the save queue, and
 * SaveParkInDataLoop writes each record through SaveParkInData. That step closes open entries,
 * adds the new entry, finishes a matching booking, may create a lock-car record, and then hands
 * the record to the notice queue. NoticeParkInDataLoop calls the remote web service through
 * SendParkInTemplateMsg, whose reply can queue a no-password-payment record for
 * SaveNoPswPayCarLoop. Each queue has its own lock object and started flag, and failures back off
 * from 2 s, doubling up to 60 s.
 */
using System;
using System.Collections.Generic;
using tordenia.os.Util;
using tordenia.os.Park.Area;
using tordenia.os.CATone.Booking;
using tordenia.os.CATone.LicensePlate;
using tordenia.os.CATone.User;
using tordenia.os.CATone.Msg;
using Newtonsoft.Json.Linq;
using System.Threading;

namespace tordenia.os.CATone.Car
{
	public class ParkInDataUploadProcessor
	{
		#region 常量

		/// <summary>
		/// 每次失败重试间隔递增
		/// </summary>
		private const int FAILED_INTERVAL_INCREASE = 2;

		/// <summary>
		/// 最大失败重试间隔
		/// </summary>
		private const int MAX_FAILED_INTERVAL = 60000;

		#endregion

		#region 字段

		/// <summary>
		/// 保存入场数据队列锁
		/// </summary>
		private object _lockParkInDataSaveQueue = new object();

		/// <summary>
		/// 保存入场数据队列
		/// </summary>
		private Queue<InInfo> _parkInDataSaveQueue = new Queue<InInfo>();

		/// <summary>
		/// 保存入场数据工作线程是否已结束？
		/// </summary>
		private bool _isFinishedSaveParkInData = true;

		/// <summary>
		/// 发送入场通知队列锁
		/// </summary>
		private object _lockParkInDataNoticeQueue = new object();

		/// <summary>
		/// 发送入场通知队列
		/// </summary>
		private Queue<InInfo> _parkInDataNoticeQueue = new Queue<InInfo>();

		/// <summary>
		/// 发送入场通知工作线程是否已结束？
		/// </summary>
		private bool _isFinishedNoticeParkInData = true;

		/// <summary>
		/// 保存无感支付信息队列锁
		/// </summary>
		private object _lockNoPswPayCarSaveQueue = new object();

		/// <summary>
		/// 保存无感支付信息队列
		/// </summary>
		private Queue<tordenia.os.Park.Car.NopswPayCarModel> _noPswPayCarSaveQueue = new Queue<tordenia.os.Park.Car.NopswPayCarModel>();

		/// <summary>
		/// 保存无感支付信息工作线程是否已结束？
		/// </summary>
		private bool _isFinishedSaveNoPswPayCar = true;

		#endregion

		#region 属性

		/// <summary>
		/// 重传车场入场车辆记录的数量
		/// </summary>
		public int Count
		{
			get
			{
				// Read without taking the queue lock, so the value is a momentary snapshot;
				// SaveParkInData uses it in its progress log.
				return _parkInDataSaveQueue.Count;
			}
		}

		/// <summary>
		/// 入场车辆数据库操作接口
		/// </summary>
		private CarInOutDao _carInOutDao;
		/// <summary>
		/// Each DAO property fetches its instance from ObjectFactory on first access and keeps it
		/// in the backing field for later calls.
		/// </summary>
		private CarInOutDao CarInOutDao
		{
			get
			{
				if (_carInOutDao == null)
				{
					_carInOutDao = ObjectFactory.GetDao<CarInOutDao>();
				}
				return _carInOutDao;
			}
		}

		/// <summary>
		/// 预约映射数据库操作接口
		/// </summary>
		private BookingOrderDao _bookingMapDao;
		private BookingOrderDao BookingOrderDao
		{
			get
			{
				if (_bookingMapDao == null)
				{
					_bookingMapDao = ObjectFactory.GetDao<BookingOrderDao>();
				}
				return _bookingMapDao;

			}
		}

		/// <summary>
		/// 锁车数据库操作接口
		/// </summary>
		private LockCarDao _lockCarDao;
		private LockCarDao LockCarDao
		{
			get
			{
				if (_lockCarDao == null)
				{
					_lockCarDao = ObjectFactory.GetDao<LockCarDao>();
				}
				return _lockCarDao;
			}
		}

		//用户配置数据库操作接口
		private UserConfigDao _userConfigDao;
		private UserConfigDao UserConfigDao
		{
			get
			{
				if (_userConfigDao == null)
				{
					_userConfigDao = ObjectFactory.GetDao<UserConfigDao>();
				}
				return _userConfigDao;
			}
		}
		//车牌数据库操作接口
		private LicensePlateDao _licensePlateDao;
		private LicensePlateDao LicensePlateDao
		{
			get
			{
				if (_licensePlateDao == null)
				{
					_licensePlateDao = ObjectFactory.GetDao<LicensePlateDao>();
				}
				return _licensePlateDao;
			}
		}
		//消息数据库操作接口
		private MsgDao _msgDao;
		private MsgDao MsgDao
		{
			get
			{
				if (_msgDao == null)
				{
					_msgDao = ObjectFactory.GetDao<MsgDao>();
				}
				return _msgDao;
			}
		}
		#endregion

		#region 方法

		/// <summary>
		/// 添加入场车辆数据
		/// </summary>
		public void AddData(InInfo inInfo)
		{
			// Enqueueing and the flag check share one lock, so two concurrent callers cannot both
			// see the flag true and start two consumer threads.
			lock (_lockParkInDataSaveQueue)
			{
				_parkInDataSaveQueue.Enqueue(inInfo);
				if (_isFinishedSaveParkInData)
				{
					_isFinishedSaveParkInData = false;
					// A background thread, so it does not keep the process alive at shutdown.
					new Thread(SaveParkInDataLoop) { IsBackground = true }.Start();
				}
			}
		}

		/// <summary>
		/// 保存车场入场记录（循环）
		/// </summary>
		private void SaveParkInDataLoop()
		{
			int delay = 2000;
			while (true)
			{
				// The single consumer dequeues under the lock that AddData holds while enqueueing.
				if (_parkInDataSaveQueue.Count == 0)
				{
					// Polls with a short sleep instead of waiting on a signal; an empty queue
					// costs one wake-up every 10 ms.
					Thread.Sleep(10);
					continue;
				}
				InInfo inInfo;
				lock (_lockParkInDataSaveQueue)
				{
					inInfo = _parkInDataSaveQueue.Dequeue();
				}
				// A null entry is only logged and skipped, since AddData does not reject null.
				if (inInfo == null)
				{
					Logger.GetRoot().Warn(string.Format("从队列中取出的车场入场记录为空[剩余数={0}]", _parkInDataSaveQueue.Count));
					continue;
				}
				// The same record is retried until it succeeds, so records queued after it wait
				// behind a failing one for as long as it keeps failing.
				while (true)
				{
					try
					{
						//保存车场入场数据（含入场通知）
						ResResult result = SaveParkInData(inInfo);
						// A null result or any non-zero ErrCode counts as failure and leads to
						// another attempt.
						if (result != null && result.ErrCode == 0)
						{
							delay = 2000;//重置延时
							break;
						}
						Logger.GetRoot().Error(string.Format("无法保存车场入场记录【AreaID={0},CardNo={1},Date={2}】，下次重试时间为{3}。"
							, inInfo.AreaId, inInfo.CardNo, DateUtil.Format(inInfo.InDate), DateUtil.Format(DateTime.Now.AddMilliseconds(delay))));
					}
					catch (Exception exp)
					{
						Logger.GetRoot().Error(string.Format("保存车场入场记录【AreaID={0},CardNo={1},Date={2}】时出现错误，下次重试时间为{3}。"
							, inInfo.AreaId, inInfo.CardNo, DateUtil.Format(inInfo.InDate), DateUtil.Format(DateTime.Now.AddMilliseconds(delay))), exp);
					}
					// The log above announces the retry time from the current delay, before the
					// delay is doubled for the next failure.
					Thread.Sleep(delay);
					delay = delay * FAILED_INTERVAL_INCREASE;//更新延时
					if (delay > MAX_FAILED_INTERVAL)
					{
						delay = MAX_FAILED_INTERVAL;
					}
				}
				Thread.Sleep(10);
			}
		}

		/// <summary>
		/// 保存车场入场记录
		/// </summary>
		/// <returns></returns>
		private ResResult SaveParkInData(InInfo inInfo)
		{
			tordenia.os.Util.ResResult result = new tordenia.os.Util.ResResult();
			Logger.GetRoot().Info(string.Format("正在保存车场入场记录【AreaID={0},CardNo={1},Date={2},总数={3},剩余数={4}】", inInfo.AreaId, inInfo.CardNo
				, DateUtil.Format(inInfo.InDate), ParkInDataUploadManager.RecordTotal, this.Count));
			//检查是否是预约入场
			BookingOrderModel bmodel = null;
			// The booking lookup only happens when a booking number is given. If the lookup
			// throws, only a warning is logged and the record continues as a normal park-in
			// without a booking.
			if (!string.IsNullOrEmpty(inInfo.BookingNo))
			{
				try
				{
					bmodel = BookingOrderDao.GetBookingOrder(inInfo.AreaId,
						BookingOrderType.ParkBooking, inInfo.BookingNo);
				}
				catch (Exception exp)
				{
					Logger.GetRoot().Warn(string.Format("检查预约是否存在时出现错误"), exp);
				}
			}
			UserConfigModel ucItem = null;

			try
			{
				// If an open entry exists for this plate, it is closed with the current time
				// before the new entry is written.
				CarInOutModel carInOut = CarInOutDao.GetCurrCarInOutByLicensePlate(inInfo.LicensePlate);
				if (carInOut != null)
				{
					CarInOutDao.OutPark(inInfo.LicensePlate, DateTime.Now);
				}
				//将原车辆入场记录出场
				//处理同一停车场，同一场区数据错乱问题，在车辆入场时将车牌对应已存在的出场时间为空的数据更新为当前时间。
				CarInOutDao.OutPark(inInfo.AreaId, inInfo.CardInId, DateTime.Now);
				//添加入场记录
				carInOut = new CarInOutModel(inInfo.AreaId, inInfo.CardInId,
					inInfo.CardNo, inInfo.LicensePlate, inInfo.InDate, inInfo.UserId
					, inInfo.PlateColor, inInfo.FreeTime);
				// Any exception in these steps sets ErrCode 1, and the booking and lock-car steps
				// below check ErrCode and are then skipped.
				CarInOutDao.AddCarInOut(carInOut);
			}
			catch (Exception exp)
			{
				result.ErrCode = 1;
				result.ErrMsg = "无法保存入场记录";
				Logger.GetRoot().Error(string.Format("保存入场记录时出现错误"), exp);
			}
			//更新预约订单状态
			if (result.ErrCode == 0 && bmodel != null)
			{
				// Runs only when the entry was written and a booking was found; the booking is
				// linked to this entry through CardInId and marked finished.
				try
				{
					bmodel.CardInId = inInfo.CardInId;
					bmodel.Status = BookingOrderStatus.Finish;
					// When UserId is 0, the booking's existing UpdateOperID is left unchanged.
					if (inInfo.UserId != 0)
					{
						bmodel.UpdateOperID = inInfo.UserId;
					}
					bmodel.UpdateDate = DateTime.Now;
					BookingOrderDao.UpdateBookingOrder(bmodel);
				}
				catch (Exception exp)
				{
					result.ErrCode = 1;
					result.ErrMsg = "无法更新预约记录";
					Logger.GetRoot().Error(string.Format("更新停车预约订单的状态时出现错误"), exp);
				}
			}
			//如果车牌存在且车牌已绑定帐号，则创建锁车记录
			if (result.ErrCode == 0 && !string.IsNullOrEmpty(inInfo.LicensePlate))
			{
				try
				{
					LicensePlateModel licensePlate = LicensePlateDao.GetLicensePlate(inInfo.LicensePlate);
					if (licensePlate != null)
					{
						// OpenID is parsed as an integer user id. A non-numeric value throws, the
						// catch sets ErrCode 1, and SaveParkInDataLoop retries the whole record.
						ucItem = UserConfigDao.GetUserConfig(int.Parse(licensePlate.OpenID));
					}
					// A lock-car record is created only when the plate's user has IsLockCar set.
					if (ucItem != null && ucItem.IsLockCar)
					{
						CreateLockCar(inInfo.AreaId, ucItem.UserID, inInfo.LicensePlate);
					}
				}
				catch (Exception exp)
				{
					result.ErrCode = 1;
					result.ErrMsg = "无法发送锁车提醒";
					Logger.GetRoot().Error(string.Format("生成锁车记录和提醒消息时出现错误"), exp);
				}
			}
			if (ucItem != null)
			{
				// The user found through the plate replaces the incoming UserId, so the notice is
				// sent with that user's id.
				inInfo.UserId = ucItem.UserID;
			}

			// The notice is queued whether or not the save succeeded, and each retry of the same
			// record by SaveParkInDataLoop queues it again.
			lock (_lockParkInDataNoticeQueue)
			{
				//将入场通知加入队列
				_parkInDataNoticeQueue.Enqueue(inInfo);
				if (_isFinishedNoticeParkInData)
				{
					_isFinishedNoticeParkInData = false;
					new Thread(NoticeParkInDataLoop) { IsBackground = true }.Start();
				}
			}
			return result;
		}

		/// <summary>
		/// 发送车场入场通知（循环）
		/// </summary>
		private void NoticeParkInDataLoop()
		{
			int delay = 2000;
			while (true)
			{
				if (_parkInDataNoticeQueue.Count == 0)
				{
					Thread.Sleep(10);
					continue;
				}
				InInfo inInfo;
				lock (_lockParkInDataNoticeQueue)
				{
					inInfo = _parkInDataNoticeQueue.Dequeue();
				}
				if (inInfo == null)
				{
					Logger.GetRoot().Warn(string.Format("从队列中取出的为车场入场记录发送消息通知为空[剩余数={0}]", _parkInDataNoticeQueue?.Count ?? 0));
					continue;
				}
				// Unlike the save loop, a failed notice is not retried: the loop waits the
				// back-off delay and moves on to the next entry.
				ResResult result = SendParkInTemplateMsg(inInfo);
				if (result != null && result.ErrCode == 0)
				{
					Thread.Sleep(10);
					delay = 2000;//重置延时
				}
				else
				{
					Thread.Sleep(delay);
					delay = delay * FAILED_INTERVAL_INCREASE;//更新延时
					if (delay > MAX_FAILED_INTERVAL)
					{
						delay = MAX_FAILED_INTERVAL;
					}
				}
			}
		}

		/// <summary>
		/// 发送车场入场通知
		/// </summary>
		/// <returns></returns>
		private ResResult SendParkInTemplateMsg(InInfo inInfo)
		{
			ResResult result = new ResResult();
			try
			{
				// The service credentials come from GetAreaParams(0), not from the record's
				// AreaId.
				AreaParamsModel appParamsModel = WSProxyFactory.GetAreaParams(0);
				tordenia.os.WSProxy.CatClientWebService.CatClientWebServiceSoapClient catClient = new tordenia.os.WSProxy.CatClientWebService.CatClientWebServiceSoapClient();
				tordenia.os.WSProxy.CatClientWebService.ResResult rr = catClient.SendParkInTemplateMsg(appParamsModel.AppKey,
					appParamsModel.AppSecret, inInfo.AreaId, inInfo.UserId, inInfo.CardInId, inInfo.InDate, inInfo.LicensePlate, inInfo.PlateColor,
					inInfo.FreeTime);
				if (rr.ErrCode != 0)
				{
					Logger.GetRoot().Error(string.Format("车场【{0}】用户【{1}】发送公众号或生活号消息时出现错误：{2}。",
						inInfo.AreaId, inInfo.UserId, rr.ErrMsg));
					result.ErrCode = rr.ErrCode;
					result.ErrMsg = rr.ErrMsg;
				}
				else
				{
					// On success, ErrMsg carries a JSON payload rather than an error text; an
					// empty value means there is nothing further to do.
					result.ErrMsg = rr.ErrMsg;
					if (!string.IsNullOrEmpty(result.ErrMsg))
					{
						// Text that is not JSON makes JObject.Parse throw, and the outer catch
						// turns that into ErrCode 1.
						JObject json = JObject.Parse(result.ErrMsg);
						if (json != null && json["payNoPsw"] != null)
						{
							//无感支付车辆信息
							tordenia.os.Park.Car.NopswPayCarModel nopswPayCar = new tordenia.os.Park.Car.NopswPayCarModel();
							nopswPayCar.AreaID = inInfo.AreaId;
							// When payNoPsw is present, licensePlate must be too: a missing key
							// yields null, ToString then throws, and the notice fails.
							nopswPayCar.LicensePlate = json["licensePlate"].ToString();
							// The mapping is inverted: "1" gives 0 and any other value gives 1, so
							// payNoPsw "1" gives SignStatus 0 and "0" gives 1.
							nopswPayCar.SignStatus = json["payNoPsw"].ToString() == "1" ? 0 : 1;
							nopswPayCar.PayStatus = 0;
							nopswPayCar.LicenseColor = inInfo.PlateColor;
							if (json["payNoPswStatus"] != null)
							{
								// PayStatus stays 0 when payNoPswStatus is absent; otherwise it
								// uses the same inverted mapping.
								nopswPayCar.PayStatus = json["payNoPswStatus"].ToString() == "1" ? 0 : 1;
							}
							// Uses the same start-once pattern as AddData, with its own lock and
							// flag.
							lock (_lockNoPswPayCarSaveQueue)
							{
								//将无感支付车辆信息加入队列
								_noPswPayCarSaveQueue.Enqueue(nopswPayCar);
								if (_isFinishedSaveNoPswPayCar)
								{
									_isFinishedSaveNoPswPayCar = false;
									new Thread(SaveNoPswPayCarLoop) { IsBackground = true }.Start();
								}
							}
							//更新入场记录的停车ID
							if (json["id"] != null && json["id"].ToString() != "")
							{
								// A fresh DAO is fetched here instead of using the cached
								// CarInOutDao property.
								CarInOutDao carInOutDao = ObjectFactory.GetDao<CarInOutDao>();
								carInOutDao.UpdataParkingId(inInfo.AreaId, inInfo.CardInId, json["id"].ToString());
							}
						}
					}
				}
			}
			catch (Exception exp)
			{
				Logger.GetRoot().Error(string.Format("车场【{0}】用户【{1}】发送公众号或生活号消息时出现错误。",
					inInfo.AreaId, inInfo.UserId), exp);
				result.ErrCode = 1;
				result.ErrMsg = "发送入场消息通知时出现错误";
			}
			return result;
		}

		/// <summary>
		/// 保存无感支付车辆信息（循环）
		/// </summary>
		private void SaveNoPswPayCarLoop()
		{
			int delay = 2000;
			while (true)
			{
				if (_noPswPayCarSaveQueue.Count == 0)
				{
					Thread.Sleep(10);
					continue;
				}
				tordenia.os.Park.Car.NopswPayCarModel nopswPayCar;
				lock (_lockNoPswPayCarSaveQueue)
				{
					nopswPayCar = _noPswPayCarSaveQueue.Dequeue();
				}
				if (nopswPayCar == null)
				{
					Logger.GetRoot().Warn(string.Format("从队列中取出的无感支付车辆信息为空[剩余数={0}]", _noPswPayCarSaveQueue?.Count ?? 0));
					continue;
				}
				while (true)
				{
					try
					{
						//保存无感支付车辆信息
						ResResult result = SaveNoPswPayCar(nopswPayCar);
						// ErrCode 700 ends the retries just like success, so the record is dropped
						// without another attempt.
						if (result != null && (result.ErrCode == 0 || result.ErrCode == 700))
						{
							delay = 2000;//重置延时
							break;
						}
						Logger.GetRoot().Error(string.Format("无法保存无感支付车辆信息【场区={0},车牌={1},代扣={2}】，下次重试时间为{3}。"
							, nopswPayCar.AreaID, nopswPayCar.LicensePlate, nopswPayCar.PayStatusName, DateUtil.Format(DateTime.Now.AddMilliseconds(delay))));
					}
					catch (Exception exp)
					{
						Logger.GetRoot().Error(string.Format("保存无感支付车辆信息【场区={0},车牌={1},代扣={2}】时出现错误，下次重试时间为{3}。"
							, nopswPayCar.AreaID, nopswPayCar.LicensePlate, nopswPayCar.PayStatusName, DateUtil.Format(DateTime.Now.AddMilliseconds(delay))), exp);
					}
					Thread.Sleep(delay);
					delay = delay * FAILED_INTERVAL_INCREASE;//更新延时
					if (delay > MAX_FAILED_INTERVAL)
					{
						delay = MAX_FAILED_INTERVAL;
					}
				}
			}
		}

		/// <summary>
		/// 保存车场无感支付车辆信息
		/// </summary>
		/// <returns></returns>
		private ResResult SaveNoPswPayCar(tordenia.os.Park.Car.NopswPayCarModel nopswPayCar)
		{
			Logger.GetRoot().Info(string.Format("正在保存无感支付车辆信息【场区={0},车牌={1},代扣={2}】", nopswPayCar.AreaID, nopswPayCar.LicensePlate, nopswPayCar.PayStatusName));
			//保存无感支付车辆信息
			CarService carService = ObjectFactory.GetService<CarService>();
			// The service's ResResult is returned as is; SaveNoPswPayCarLoop uses its ErrCode to
			// decide whether to retry.
			ResResult result = carService.UpdateNopswPayCar(nopswPayCar.AreaID, nopswPayCar.LicensePlate, nopswPayCar.SignStatus, nopswPayCar.PayStatus, nopswPayCar.LicenseColor);
			return result;
		}


		/// <summary>
		/// 生成锁车记录和锁车提醒
		/// </summary>
		/// <param name="areaID">场区ID</param>
		/// <param name="userID">用户ID</param>
		/// <param name="licensePlate">车牌</param>
		private void CreateLockCar(int areaID, int userID, string licensePlate)
		{
			// An existing current lock record for the plate is reused, so a repeated park-in does
			// not add a second one; otherwise a new record is added for this area and user.
			LockCarModel lcmodel = LockCarDao.GetCurrLockCar(licensePlate);
			if (lcmodel == null)
			{
				lcmodel = new LockCarModel(areaID, userID, licensePlate);
				LockCarDao.AddLockCar(lcmodel);
			}
			//尝试发送锁车提醒消息
			tordenia.os.CATone.Msg.MsgModel mmodel = MsgDao.GetMsg(lcmodel.AutoID.ToString(),
					Common.CatMsgType.LockCar);
			// A reminder message is added when none exists for the lock record's AutoID, or when
			// the previous one has Failure status; any other status leaves it alone.
			if (mmodel == null || mmodel.Status == Common.CatMsgStatus.Failure)
			{
				AreaParamsModel appmodel = WSProxyFactory.GetAreaParams(areaID);
				MsgModel mmodel2 = MsgModel.GetFrom(appmodel, lcmodel, Common.LockCarStatus.DriverBack);
				MsgDao.AddMsg(mmodel2);
			}
		}

		#endregion
	}
}
