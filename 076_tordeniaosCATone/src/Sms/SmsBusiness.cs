/*
 * Wraps a lazily created SmsDao to page through SMS observation, statistics and lock records, and
 * runs the guarded send flow in SendSms. SendSms checks whether the caller's IP is locked and
 * reads thresholds from the system settings. It then checks the per-user send interval and, inside
 * one DAO transaction, records the send, prunes old rows, recounts per IP and across all IPs, and
 * may write lock records. After committing, it sends either an alert to the configured system
 * number or the requested SMS. The Lock/Unlock methods let an operator lock or release one IP or
 * all sending, each writing a lock record as an audit entry. Most failures are logged and returned
 * as ErrCode UnSpecific in a ResResult rather than thrown.
 */
using System;
using System.Collections.Generic;
using tordenia.os.Util;
using tordenia.os.CATone.SysInfoSet;
using tordenia.os.Common;

namespace tordenia.os.CATone.Sms {
	public class SmsBusiness : SmsService {
		/// <summary>
		/// Backing field for the SmsDao property; every method reaches the DAO through that
		/// property, so they share one instance and the transaction begun, committed or rolled back
		/// on it.
		/// </summary>
		private SmsDao _smsDao;

		/// <summary>
		/// Created through ObjectFactory on first access and reused afterwards.
		/// </summary>
		private SmsDao SmsDao {
			get {
				if (this._smsDao == null) {
					this._smsDao = ObjectFactory.GetDao<SmsDao>();
				}

				return this._smsDao;
			}
		}

		/// <summary>
		/// 获取指定条件的短信流量预警记录
		/// </summary>
		/// <param name="condition"></param>
		/// <param name="queryFormat"></param>
		/// <returns></returns>
		public ResResult GetSmsObserveList(SmsObserveModel condition, DBQueryFormat queryFormat = null) {
			ResResult result = new ResResult();

			try {
				// If the DAO returns null, the result stays empty with ErrCode at its default; if
				// it returns no rows, List stays unset but RowIndex and Total are still copied, so
				// callers can page without a null check on dbResult.
				DBQueryResult<SmsObserveModel> dbResult = this.SmsDao.GetSmsObserveList(condition, queryFormat);
				if (dbResult != null) {
					if (dbResult.List != null && dbResult.List.Count > 0) {
						// Builds a new List<ResultData> from the typed rows, which relies on the
						// row type being assignable to ResultData.
						result.List = new List<ResultData>(dbResult.List);
					}

					result.RowIndex = dbResult.RowIndex;
					result.Total = dbResult.Total;
				}
			}
			catch (Exception ex) {
				result.ErrCode = (int)ErrorCode.UnSpecific;
				result.ErrMsg = "无法获取指定条件的短信流量预警记录";
				Logger.GetRoot().Error(string.Format("获取指定条件的短信流量预警记录时出现错误"), ex);
			}

			return result;
		}

		/// <summary>
		/// 获取指定条件的短信流量预警统计
		/// </summary>
		/// <param name="condition"></param>
		/// <param name="queryFormat"></param>
		/// <returns></returns>
		public ResResult GetSmsObserveTotalList(SmsObserveTotalModel condition, DBQueryFormat queryFormat = null) {
			ResResult result = new ResResult();

			try {
				// Same copy-and-catch pattern as GetSmsObserveList, applied to the per-IP totals.
				DBQueryResult<SmsObserveTotalModel> dbResult = this.SmsDao.GetSmsObserveTotalList(condition, queryFormat);
				if (dbResult != null) {
					if (dbResult.List != null && dbResult.List.Count > 0) {
						result.List = new List<ResultData>(dbResult.List);
					}

					result.RowIndex = dbResult.RowIndex;
					result.Total = dbResult.Total;
				}
			}
			catch (Exception ex) {
				result.ErrCode = (int)ErrorCode.UnSpecific;
				result.ErrMsg = "无法获取指定条件的短信流量预警统计";
				Logger.GetRoot().Error(string.Format("获取指定条件的短信流量预警统计时出现错误"), ex);
			}

			return result;
		}

		/// <summary>
		/// 获取指定条件的短信流量单IP锁定记录
		/// </summary>
		/// <param name="condition"></param>
		/// <returns></returns>
		public ResResult GetSmsObserveLockSingleList(SmsObserveLockSingleModel condition, DBQueryFormat queryFormat = null) {
			ResResult result = new ResResult();

			try {
				// Same pattern, reading single-IP lock records.
				DBQueryResult<SmsObserveLockSingleModel> dbResult = this.SmsDao.GetSmsObserveLockSingleList(condition, queryFormat);
				if (dbResult != null) {
					if (dbResult.List != null && dbResult.List.Count > 0) {
						result.List = new List<ResultData>(dbResult.List);
					}

					result.RowIndex = dbResult.RowIndex;
					result.Total = dbResult.Total;
				}
			}
			catch (Exception ex) {
				result.ErrCode = (int)ErrorCode.UnSpecific;
				result.ErrMsg = "无法获取指定条件的短信流量单IP锁定记录";
				Logger.GetRoot().Error(string.Format("获取指定条件的短信流量单IP锁定记录时出现错误"), ex);
			}

			return result;
		}

		/// <summary>
		/// 获取指定条件的短信流量全网锁定记录
		/// </summary>
		/// <param name="condition"></param>
		/// <returns></returns>
		public ResResult GetSmsObserveLockAllList(SmsObserveLockAllModel condition, DBQueryFormat queryFormat = null) {
			ResResult result = new ResResult();

			try {
				// Same pattern, reading all-sending lock records.
				DBQueryResult<SmsObserveLockAllModel> dbResult = this.SmsDao.GetSmsObserveLockAllList(condition, queryFormat);
				if (dbResult != null) {
					if (dbResult.List != null && dbResult.List.Count > 0) {
						result.List = new List<ResultData>(dbResult.List);
					}

					result.RowIndex = dbResult.RowIndex;
					result.Total = dbResult.Total;
				}
			}
			catch(Exception ex) {
				result.ErrCode = (int)ErrorCode.UnSpecific;
				result.ErrMsg = "无法获取指定条件的短信流量全网锁定记录";
				Logger.GetRoot().Error(string.Format("获取指定条件的短信流量全网锁定记录时出现错误"), ex);
			}

			return result;
		}

		/// <summary>
		/// 检查登录IP是否被锁定
		/// </summary>
		/// <param name="ip"></param>
		/// <returns></returns>
		public ResResult CheckLoginIP(string ip) {
			ResResult result = new ResResult();

			try {
				// A locked IP is reported only through ErrMsg while ErrCode stays Success, so
				// callers must test ErrMsg as well; SendSms converts this case to code 730.
				if (this.SmsDao.CheckLoginIP(ip) == true) {
					result.ErrMsg = "警告：你已被锁定，不允许发送短信，请联系管理员解决";
				}
			}
			catch(Exception ex) {
				result.ErrCode = (int)ErrorCode.UnSpecific;
				result.ErrMsg = "无法检查登录IP是否被锁定";
				Logger.GetRoot().Error(string.Format("检查登录IP是否被锁定时出现错误"), ex);
			}

			return result;
		}

		/// <summary>
		/// 检查用户发送短信的时间是否有效
		/// </summary>
		/// <param name="mobile"></param>
		/// <param name="session"></param>
		/// <param name="ip"></param>
		/// <param name="intervel">超时间隔（单位：分钟）</param>
		/// <returns></returns>
		public ResResult CheckSmsRight(string mobile, string session, string ip, int intervel) {
			ResResult result = new ResResult();

			try {
				// A false from the DAO means the send is too soon within intervel minutes; as with
				// CheckLoginIP, only ErrMsg is set and ErrCode stays Success.
				if (this.SmsDao.CheckSmsRight(mobile, session, ip, intervel) == false) {
					result.ErrMsg = "系统繁忙，请稍后再操作";
				}
			}
			catch(Exception ex) {
				result.ErrCode = (int)ErrorCode.UnSpecific;
				result.ErrMsg = "无法检查用户发送短信的时间是否有效";
				Logger.GetRoot().Error(string.Format("检查用户发送短信的时间是否有效时出现错误"), ex);
			}

			return result;
		}

		/// <summary>
		/// 发送短信
		/// </summary>
		/// <param name="model"></param>
		/// <returns></returns>
		public ResResult SendSms(int userId, SmsObserveModel model, string areaName) {
			// A null model is rejected before any check, settings read or transaction.
			if (model == null) {
				return new ResResult((int)ErrorCode.UnSpecific, "请输入参数");
			}

			ResResult result = new ResResult();
			SmsObserveTotalModel observeTotal = null;

			//检查登录IP是否被锁定
			if ((model.IgnoreCheck == false) && (string.IsNullOrEmpty(model.IPAddress) == false)) {
				// Runs only when IgnoreCheck is false and an IP is given. Both a lock warning
				// (Success plus message, turned into 730) and a failed check end the send here.
				result = this.CheckLoginIP(model.IPAddress);
				if (result.ErrCode == (int)ErrorCode.Success && string.IsNullOrEmpty(result.ErrMsg) == false) {
					result.ErrCode = 730;
				}

				if (result.ErrCode != (int)ErrorCode.Success) {
					return result;
				}
			}

			// Unlike the Lock/Unlock methods, which return only on UnSpecific, any non-Success
			// settings result stops the send.
			SysInfoSetService infoService = ObjectFactory.GetService<SysInfoSetService>();
			ResResult rrSet = infoService.GetSysInfoSet();
			if (rrSet.ErrCode != (int)ErrorCode.Success) {
				return rrSet;
			}

			CatSysInfoSetModel setModel = rrSet.Data2 as CatSysInfoSetModel;
			// Defaults apply when the settings model is null or an item is empty. A non-empty item
			// must be an integer string, because int.Parse below throws FormatException otherwise,
			// outside any try block.
			int observeInterval4Single = 1;		    //检测间隔单位：小时【单IP】
			int maxCount4Single = 24;               //允许的最大短信次数值【单IP】
			int observeInterval4All = 1;            //检测间隔单位：小时【多IP】
			int maxCount4All = 50;                  //允许的最大短信次数值【多IP】
			int intervel = 1;                       //向用户发送短信的间隔单位：分钟

			if ((setModel != null) && (string.IsNullOrEmpty(setModel.GetItemValue("SmsObserveInterval4Single")) == false)) {
				observeInterval4Single = int.Parse(setModel.GetItemValue("SmsObserveInterval4Single"));
			}
			if ((setModel != null) && (string.IsNullOrEmpty(setModel.GetItemValue("SmsMaxCount4Single")) == false)) {
				maxCount4Single = int.Parse(setModel.GetItemValue("SmsMaxCount4Single"));
			}
			if ((setModel != null) && (string.IsNullOrEmpty(setModel.GetItemValue("SmsObserveInterval4All")) == false)) {
				observeInterval4All = int.Parse(setModel.GetItemValue("SmsObserveInterval4All"));
			}
			if ((setModel != null) && (string.IsNullOrEmpty(setModel.GetItemValue("SmsMaxCount4All")) == false)) {
				maxCount4All = int.Parse(setModel.GetItemValue("SmsMaxCount4All"));
			}
			if ((setModel != null) && (string.IsNullOrEmpty(setModel.GetItemValue("SmsSendMinInterval")) == false)) {
				intervel = int.Parse(setModel.GetItemValue("SmsSendMinInterval"));
			}

			//检查用户发送短信的时间是否有效
			if ((model.IgnoreCheck == false) && ((string.IsNullOrEmpty(model.Mobile) == false)
				|| (string.IsNullOrEmpty(model.SessionID) == false) || (string.IsNullOrEmpty(model.IPAddress) == false))) {
				// Runs when IgnoreCheck is false and at least one of mobile, session or IP is
				// present. A "too soon" message on Success is turned into UnSpecific so the send
				// stops. CheckSmsRight only yields Success or UnSpecific, so testing for
				// UnSpecific covers both failures.
				result = this.CheckSmsRight(model.Mobile, model.SessionID, model.IPAddress, intervel);
				if (result.ErrCode == (int)ErrorCode.Success && string.IsNullOrEmpty(result.ErrMsg) == false) {
					result.ErrCode = (int)ErrorCode.UnSpecific;
				}

				if (result.ErrCode == (int)ErrorCode.UnSpecific) {
					return result;
				}
			}

			//处理短信流量预警相关操作
			this.SmsDao.BeginTransaction();

			//保存流量预警调整
			try {
				// One timestamp is taken here and reused as LastSmsTime, UpdateTime and CreateTime
				// below, so every row written for this send carries the same time. Each failing
				// step rolls back and returns, so the transaction is not left open by these steps.
				model.SmsTime = DateTime.Now;
				this.SmsDao.AddSmsObserve(model);
			}
			catch (Exception ex) {
				result.ErrCode = (int)ErrorCode.UnSpecific;
				result.ErrMsg = "无法保存短信流量预警记录";
				Logger.GetRoot().Error(string.Format("保存短信流量预警记录时出现错误"), ex);
				this.SmsDao.RollbackTransaction();

				return result;
			}

			//删除短信时间已超出单IP的监控时间间隔的预警数据
			try {
				if (string.IsNullOrEmpty(model.IPAddress) == false) {
					// Pruning this IP's rows by the single-IP interval comes before the count at
					// 388, so that count covers only what remains. It is skipped when no IP was
					// given.
					this.SmsDao.DeleteSmsObserve(model.IPAddress, observeInterval4Single);
				}
			}
			catch(Exception ex) {
				result.ErrCode = (int)ErrorCode.UnSpecific;
				result.ErrMsg = "无法删除短信时间已超出单IP的监控时间间隔的预警记录";
				Logger.GetRoot().Error(string.Format("删除短信时间已超出单IP的监控时间间隔的预警记录时出现错误"), ex);
				this.SmsDao.RollbackTransaction();

				return result;
			}

			//根据需要锁定IP
			try {
				// The count includes the record just added. CurrSmsCount is replaced by this
				// window count, while HistorySmsCount grows by one on every send. If no totals row
				// exists yet, a new one is built for this IP.
				int totalSmsCnt = this.SmsDao.TotalSmsObserve4Single(model.IPAddress);   //单IP统计
				observeTotal = this.SmsDao.GetSmsObserveTotal(model.IPAddress);
				if (observeTotal == null) {
					observeTotal = new SmsObserveTotalModel();
					observeTotal.IPAddress = model.IPAddress;
				}
				observeTotal.CurrSmsCount = totalSmsCnt;
				observeTotal.LastSmsTime = model.SmsTime;
				observeTotal.HistorySmsCount += 1;
				observeTotal.UpdateTime = model.SmsTime;
				// The comparison is strict. With the default maxCount4Single of 24, 24 remaining
				// rows plus this send give 25 > 24, so this send locks the IP and writes a
				// single-IP lock record; a count of exactly 24 does not.
				if (totalSmsCnt > maxCount4Single) {                  //锁定IP，不允许再发送手机短信功能
					observeTotal.Status = (int)StatusValue.Error;
					observeTotal.LastLockTime = model.SmsTime;
					SmsObserveLockSingleModel lockModel = new SmsObserveLockSingleModel() {
						IPAddress = model.IPAddress,
						ObserveInterval = observeInterval4Single,
						SmsCount = totalSmsCnt,
						LastSmsTime = model.SmsTime,
						Status = (int)StatusValue.Error,
						CreateTime = model.SmsTime,
						UserID = userId.ToString(),
					};
					this.SmsDao.AddSmsObserveLock(lockModel);
				}
				// The totals row is written on every send, locked or not.
				this.SmsDao.UpdateSmsObserveTotal(observeTotal);
			}
			catch(Exception ex) {
				result.ErrCode = (int)ErrorCode.UnSpecific;
				result.ErrMsg = "无法统计单IP的短信流量预警记录";
				Logger.GetRoot().Error(string.Format("统计单IP的短信流量预警记录时出现错误"), ex);
				this.SmsDao.RollbackTransaction();

				return result;
			}

			//全网统计
			try {
				// Counts over all IPs within the all-IP interval. Above maxCount4All it writes an
				// all-sending lock record, flags IsLockAll on the totals object and sets
				// IsStopSmsService to "1" in the stored settings.
				int totalSmsCnt = this.SmsDao.TotalSmsObserve4All(observeInterval4All);  //全网统计
				if (totalSmsCnt > maxCount4All) {
					SmsObserveLockAllModel lockModel = new SmsObserveLockAllModel() {
						ObserveInterval = observeInterval4All,
						SmsCount = totalSmsCnt,
						LastSmsTime = model.SmsTime,
						Status = (int)StatusValue.Error,
						CreateTime = model.SmsTime,
						UserID = userId.ToString(),
					};
					this.SmsDao.AddSmsObserveLock4All(lockModel);

					observeTotal.IsLockAll = true;
					setModel.SetItemValue("IsStopSmsService", "1");
					infoService.UpdateSysInfoSet(setModel);
				}
			}
			catch(Exception ex) {
				result.ErrCode = (int)ErrorCode.UnSpecific;
				result.ErrMsg = "无法统计全网的短信流量预警记录";
				Logger.GetRoot().Error(string.Format("统计全网的短信流量预警记录时出现错误"), ex);
				this.SmsDao.RollbackTransaction();

				return result;
			}

			//操作完毕
			this.SmsDao.CommitTransaction();

			//终于可以发送短信了
			try {
				string tmp;
				// Branch order matters. The all-sending lock wins, then an IP whose totals Status
				// is Error, which is either set at 399 or carried over from the stored row. Only
				// otherwise is the requested SMS sent.
				if (observeTotal.IsLockAll) {
					tmp = string.Format("车安通可能在遭受短信攻击，暂停短信服务，请及时处理。[{0}]", model.IPAddress);
					// The alert goes to the number under config key "system.mobile" and the
					// requesting user gets no SMS. The returned result is that of the alert send.
					result = SmsManager.GetSmsManager().SendSms(Config.Get("system.mobile"), tmp);
					Logger.GetRoot().Fatal(tmp);
				}
				else if (observeTotal.Status == (int)StatusValue.Error) {
					tmp = string.Format("车安通可能在遭受来自IP{0}的短信攻击，已将该IP锁定，请及时处理。", model.IPAddress);
					result = SmsManager.GetSmsManager().SendSms(Config.Get("system.mobile"), tmp);
					Logger.GetRoot().Fatal(tmp);
				}
				else {
					result = SmsManager.GetSmsManager().SendAuthSms(model.Mobile, (SmsType)model.SmsType, areaName);
				}
			}
			catch (Exception ex) {
				// Send failures happen after the commit, so the observation and lock rows written
				// above stay in place.
				result = new ResResult((int)ErrorCode.UnSpecific, "无法发送手机短信");
				Logger.GetRoot().Error(string.Format("发送手机短信【{0}】时出现错误", model.Mobile), ex);
			}

			// The updated totals, including Status and IsLockAll, are returned even when the send
			// failed, so the caller can see the lock state.
			result.Data2 = observeTotal;

			return result;
		}

		/// <summary>
		/// 单IP锁定发送短信功能
		/// </summary>
		/// <param name="userId"></param>
		/// <param name="ip"></param>
		/// <returns></returns>
		public ResResult LockSms4Single(int userId, string ip) {
			// Manual lock of one IP. The settings read only supplies the interval stored in the
			// lock record's ObserveInterval.
			ResResult result = new ResResult();

			SysInfoSetService infoService = ObjectFactory.GetService<SysInfoSetService>();
			ResResult rrSet = infoService.GetSysInfoSet();
			if (rrSet.ErrCode == (int)ErrorCode.UnSpecific) {
				return rrSet;
			}

			CatSysInfoSetModel setModel = rrSet.Data2 as CatSysInfoSetModel;
			int observeInterval4Single = 1;		    //检测间隔单位：分钟【单IP】

			if ((setModel != null) && (string.IsNullOrEmpty(setModel.GetItemValue("SmsObserveInterval4Single")) == false)) {
				observeInterval4Single = int.Parse(setModel.GetItemValue("SmsObserveInterval4Single"));
			}

			this.SmsDao.BeginTransaction();

			try {
				// A totals row is created if missing and marked Error with LastLockTime. The lock
				// record snapshots the current count and last send time from that row, so for a
				// new row they hold the model's defaults.
				SmsObserveTotalModel observeTotal = this.SmsDao.GetSmsObserveTotal(ip);
				if (observeTotal == null) {
					observeTotal = new SmsObserveTotalModel();
					observeTotal.IPAddress = ip;
				}
				observeTotal.UpdateTime = DateTime.Now;
				observeTotal.Status = (int)StatusValue.Error;
				observeTotal.LastLockTime = observeTotal.UpdateTime;
				this.SmsDao.UpdateSmsObserveTotal(observeTotal);

				SmsObserveLockSingleModel lockModel = new SmsObserveLockSingleModel() {
					IPAddress = ip,
					ObserveInterval = observeInterval4Single,
					SmsCount = observeTotal.CurrSmsCount,
					LastSmsTime = observeTotal.LastSmsTime,
					Status = (int)StatusValue.Error,
					CreateTime = observeTotal.UpdateTime,
					UserID = userId.ToString(),
				};
				this.SmsDao.AddSmsObserveLock(lockModel);
			}
			catch (Exception ex) {
				result.ErrCode = (int)ErrorCode.UnSpecific;
				result.ErrMsg = "无法进行单IP锁定发送短信功能";
				Logger.GetRoot().Error(string.Format("进行单IP锁定发送短信功能时出现错误。[{0}]", ip), ex);
			}

			// Commit or rollback is chosen from ErrCode, so an exception in either write undoes
			// both.
			if (result.ErrCode == (int)ErrorCode.Success) {
				this.SmsDao.CommitTransaction();
			}
			else {
				this.SmsDao.RollbackTransaction();
			}

			return result;
		}

		/// <summary>
		/// 取消单IP锁定发送短信功能
		/// </summary>
		/// <param name="userId"></param>
		/// <param name="ip"></param>
		/// <returns></returns>
		public ResResult UnlockSms4Single(int userId, string ip) {
			ResResult result = new ResResult();

			SysInfoSetService infoService = ObjectFactory.GetService<SysInfoSetService>();
			ResResult rrSet = infoService.GetSysInfoSet();
			if (rrSet.ErrCode == (int)ErrorCode.UnSpecific) {
				return rrSet;
			}

			CatSysInfoSetModel setModel = rrSet.Data2 as CatSysInfoSetModel;
			int observeInterval4Single = 1;		    //检测间隔单位：分钟【单IP】

			if ((setModel != null) && (string.IsNullOrEmpty(setModel.GetItemValue("SmsObserveInterval4Single")) == false)) {
				observeInterval4Single = int.Parse(setModel.GetItemValue("SmsObserveInterval4Single"));
			}

			this.SmsDao.BeginTransaction();

			try {
				// Unlock first writes a lock record with Status Complete as the audit entry. It
				// then clears the IP's observation rows and counts and sets the totals row back to
				// Active.
				SmsObserveTotalModel observeTotal = this.SmsDao.GetSmsObserveTotal(ip);
				if (observeTotal == null) {
					observeTotal = new SmsObserveTotalModel();
					observeTotal.IPAddress = ip;
				}
				SmsObserveLockSingleModel lockModel = new SmsObserveLockSingleModel() {
					IPAddress = ip,
					ObserveInterval = observeInterval4Single,
					SmsCount = observeTotal.CurrSmsCount,
					LastSmsTime = observeTotal.LastSmsTime,
					Status = (int)StatusValue.Complete,
					CreateTime = DateTime.Now,
					UserID = userId.ToString(),
				};
				this.SmsDao.AddSmsObserveLock(lockModel);

				// This one-argument overload takes no interval, unlike the windowed call in
				// SendSms.
				this.SmsDao.DeleteSmsObserve(ip);
				this.SmsDao.ResetSmsObserveTotalNum(ip);
				// Cleared on the object as well, so the totals written below agree with the reset
				// at 585.
				observeTotal.CurrSmsCount = 0;
				observeTotal.UpdateTime = DateTime.Now;
				observeTotal.Status = (int)StatusValue.Active;
				this.SmsDao.UpdateSmsObserveTotal(observeTotal);
			}
			catch (Exception ex) {
				result.ErrCode = (int)ErrorCode.UnSpecific;
				result.ErrMsg = "无法取消单IP锁定发送短信功能";
				Logger.GetRoot().Error(string.Format("取消单IP锁定发送短信功能时出现错误。[{0}]", ip), ex);
			}

			if (result.ErrCode == (int)ErrorCode.Success) {
				this.SmsDao.CommitTransaction();
			}
			else {
				this.SmsDao.RollbackTransaction();
			}

			return result;
		}

		/// <summary>
		/// 全网锁定发送短信功能
		/// </summary>
		/// <param name="userId"></param>
		/// <returns></returns>
		public ResResult LockSms4All(int userId) {
			// Manual all-sending lock. It runs without a transaction, and unlike the automatic
			// lock in SendSms it does not change IsStopSmsService.
			ResResult result = new ResResult();

			SysInfoSetService infoService = ObjectFactory.GetService<SysInfoSetService>();
			ResResult rrSet = infoService.GetSysInfoSet();
			if (rrSet.ErrCode == (int)ErrorCode.UnSpecific) {
				return rrSet;
			}

			CatSysInfoSetModel setModel = rrSet.Data2 as CatSysInfoSetModel;
			int observeInterval4All = 1;            //检测间隔单位：分钟【多IP】

			if ((setModel != null) && (string.IsNullOrEmpty(setModel.GetItemValue("SmsObserveInterval4All")) == false)) {
				observeInterval4All = int.Parse(setModel.GetItemValue("SmsObserveInterval4All"));
			}

			try {
				// The count and the latest send time from the DAO are snapshotted into the lock
				// record.
				int totalSmsCnt = this.SmsDao.TotalSmsObserve4All(observeInterval4All);
				SmsObserveLockAllModel lockModel = new SmsObserveLockAllModel() {
					ObserveInterval = observeInterval4All,
					SmsCount = totalSmsCnt,
					LastSmsTime = this.SmsDao.GetLastSmsTime(),
					Status = (int)StatusValue.Error,
					CreateTime = DateTime.Now,
					UserID = userId.ToString(),
				};
				this.SmsDao.AddSmsObserveLock4All(lockModel);
			}
			catch (Exception ex) {
				result.ErrCode = (int)ErrorCode.UnSpecific;
				result.ErrMsg = "无法进行全网锁定发送短信功能";
				Logger.GetRoot().Error(string.Format("进行全网锁定发送短信功能时出现错误"), ex);
			}

			return result;
		}

		/// <summary>
		/// 取消全网锁定发送短信功能
		/// </summary>
		/// <param name="userId"></param>
		/// <returns></returns>
		public ResResult UnlockSms4All(int userId) {
			ResResult result = new ResResult();

			SysInfoSetService infoService = ObjectFactory.GetService<SysInfoSetService>();
			ResResult rrSet = infoService.GetSysInfoSet();
			if (rrSet.ErrCode == (int)ErrorCode.UnSpecific) {
				return rrSet;
			}

			CatSysInfoSetModel setModel = rrSet.Data2 as CatSysInfoSetModel;
			int observeInterval4All = 1;            //检测间隔单位：分钟【多IP】

			if ((setModel != null) && (string.IsNullOrEmpty(setModel.GetItemValue("SmsObserveInterval4All")) == false)) {
				observeInterval4All = int.Parse(setModel.GetItemValue("SmsObserveInterval4All"));
			}

			this.SmsDao.BeginTransaction();

			try {
				// Records the release with Status Complete, clears all observation rows and resets
				// every IP's count. It sets IsStopSmsService back to "0" only when a settings
				// model was loaded.
				int totalSmsCnt = this.SmsDao.TotalSmsObserve4All(observeInterval4All);
				SmsObserveLockAllModel lockModel = new SmsObserveLockAllModel() {
					ObserveInterval = observeInterval4All,
					SmsCount = totalSmsCnt,
					LastSmsTime = this.SmsDao.GetLastSmsTime(),
					Status = (int)StatusValue.Complete,
					CreateTime = DateTime.Now,
					UserID = userId.ToString(),
				};
				this.SmsDao.AddSmsObserveLock4All(lockModel);
				this.SmsDao.ClearAddSmsObserve();
				this.SmsDao.ResetSmsObserveTotalNum();
				if (setModel != null) {
					setModel.SetItemValue("IsStopSmsService", "0");
					infoService.UpdateSysInfoSet(setModel);
				}
			}
			catch (Exception ex) {
				result.ErrCode = (int)ErrorCode.UnSpecific;
				result.ErrMsg = "无法取消全网锁定发送短信功能";
				Logger.GetRoot().Error(string.Format("取消全网锁定发送短信功能时出现错误"), ex);
			}

			// Any exception above leaves ErrCode at UnSpecific and rolls back the DAO writes.
			if (result.ErrCode == (int)ErrorCode.Success) {
				this.SmsDao.CommitTransaction();
			}
			else {
				this.SmsDao.RollbackTransaction();
			}

			return result;
		}
	}
}
