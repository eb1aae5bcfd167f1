/*
 * Keeps a login token for each configured app in one shared manager for the whole process.
 * GetManager creates and starts the manager under a lock. Start logs in to every app once on the
 * caller's thread, then starts a polling thread that logs in again every 500 ms when the list is
 * empty or its 30-minute expiry is near. Stop only clears the running flag: the loop ends on its
 * next pass, and the next GetManager builds a new instance. Each refresh replaces the whole
 * dictionary that readers get from GetSecurityCredential.
 */
using System;
using System.Collections.Generic;
using System.Threading;

using tordenia.os.Util;

namespace tordenia.os.Custom.Bravovex
{
	/// <summary>
	/// 广州公安平台的安全凭证管理器
	/// </summary>
	public class BravovexSecurityCredentialManager : IDisposable
	{
		private static BravovexSecurityCredentialManager _manager = null;

		private static object _lockManager = new object();

		private bool _isRunning = false;

		/// <summary>
		/// Moved to the start time of a login pass plus 30 minutes, but only when that pass got at
		/// least one credential.
		/// </summary>
		private DateTime _expireTime = DateTime.Now;

		private int? _aheadOfTimeOnRefreshSecurityCredential = null;

		private Dictionary<string, BravovexSecurityCredential> _securityCredentialList;

		/// <summary>
		/// 安全凭证的列表（key=AppID,value=BravovexSecurityCredential）
		/// </summary>
		public Dictionary<string, BravovexSecurityCredential> SecurityCredentialList
		{
			get
			{
				return this._securityCredentialList;
			}
			set
			{
				this._securityCredentialList = value;
			}
		}

		/// <summary>
		/// 在过期前多少秒刷新安全凭证
		/// </summary>
		public int AheadOfTimeOnRefreshSecurityCredential
		{
			get
			{
				// Read once and cached. A missing or non-numeric config value falls back to 120
				// seconds.
				if (!this._aheadOfTimeOnRefreshSecurityCredential.HasValue)
				{
					try
					{
						this._aheadOfTimeOnRefreshSecurityCredential = new int?(int.Parse(Config.Get("Bravovex.AheadOfTimeOnRefreshSecurityCredential")));
					}
					catch (Exception)
					{
						this._aheadOfTimeOnRefreshSecurityCredential = new int?(120);
					}
				}
				return this._aheadOfTimeOnRefreshSecurityCredential.Value;
			}
		}

		/// <summary>
		/// 安全凭证管理器（私有构造函数）
		/// </summary>
		private BravovexSecurityCredentialManager()
		{
		}

		/// <summary>
		/// 获取安全凭证管理器
		/// </summary>
		/// <returns></returns>
		public static BravovexSecurityCredentialManager GetManager()
		{
			lock (BravovexSecurityCredentialManager._lockManager)
			{
				// If Start failed to log in, _isRunning is false again, so the next call retries
				// through this path.
				if (BravovexSecurityCredentialManager._manager == null || !BravovexSecurityCredentialManager._manager._isRunning)
				{
					// The old instance's loop sees its own cleared flag and exits, so two refresh
					// threads do not keep running side by side.
					BravovexSecurityCredentialManager._manager = new BravovexSecurityCredentialManager();
					BravovexSecurityCredentialManager._manager.Start();
				}
				return BravovexSecurityCredentialManager._manager;
			}
		}

		/// <summary>
		/// 停止安全凭证管理器
		/// </summary>
		public static void Stop()
		{
			if (BravovexSecurityCredentialManager._manager == null)
			{
				return;
			}
			Logger.GetRoot().Info("广州公安平台的安全凭证管理器正在停止中......");
			// This is not locked and does not null _manager. The Manage loop notices the flag
			// within about 500 ms.
			BravovexSecurityCredentialManager._manager._isRunning = false;
		}

		/// <summary>
		/// 获取安全凭证
		/// </summary>
		/// <param name="appid"></param>
		/// <returns></returns>
		public BravovexSecurityCredential GetSecurityCredential(string appid)
		{
			// Returns null before the first load and for an appid that got no token.
			if (this.SecurityCredentialList != null && this.SecurityCredentialList.ContainsKey(appid))
			{
				return this.SecurityCredentialList[appid];
			}
			return null;
		}

		/// <summary>
		/// 启动管理器
		/// </summary>
		private void Start()
		{
			if (this._isRunning)
			{
				return;
			}
			this._isRunning = true;
			// The initial login runs on the caller's thread. If it throws, the method returns
			// without starting the refresh thread and clears the running flag.
			if (this.SecurityCredentialList == null)
			{
				try
				{
					this.GetAllSecurityCredential();
				}
				catch (Exception exception)
				{
					Logger.GetRoot().Error("获取安全凭证时出现错误，广州公安平台的安全凭证管理器无法启动。", exception);
					this._isRunning = false;
					return;
				}
			}
			// A new Thread is a foreground thread by default, so a running manager keeps the
			// process alive until Stop is called.
			Thread thread = new Thread(new ThreadStart(this.Manage));
			thread.Start();
			Logger.GetRoot().Info("广州公安平台的安全凭证管理器已启动。");
		}

		/// <summary>
		/// 管理过程
		/// </summary>
		private void Manage()
		{
			while (this._isRunning)
			{
				Thread.Sleep(500);
				// Example: with 120 seconds ahead and a login at 10:00, expiry is 10:30 and the
				// refresh fires at or after 10:28.
				if (this.SecurityCredentialList == null || this.SecurityCredentialList.Count == 0 || DateTime.Now >= this._expireTime.AddSeconds(-this.AheadOfTimeOnRefreshSecurityCredential))
				{
					try
					{
						this.GetAllSecurityCredential();
					}
					catch (Exception exception)
					{
						// A failed refresh keeps the old list and expiry, so the condition stays
						// true and the login is retried every 500 ms.
						Logger.GetRoot().Error("刷新广州公安平台的安全凭证时出现错误。", exception);
					}
				}
			}
			Logger.GetRoot().Info("广州公安平台的安全凭证管理器已停止。");
		}

		/// <summary>
		/// 获取当前的安全凭证列表
		/// </summary>
		private void GetAllSecurityCredential()
		{
			Dictionary<string, BravovexSecurityCredential> credentials = new Dictionary<string, BravovexSecurityCredential>();
			BravovexService service = ObjectFactory.GetService<BravovexService>();
			// All logins run while AppList is locked, so other code that locks AppList waits for
			// the whole pass.
			lock (BravovexUtil.AppList)
			{
				if (BravovexUtil.AppList.Count > 0)
				{
					DateTime now = DateTime.Now;
					foreach (BravovexAppInfo value in BravovexUtil.AppList.Values)
					{
						// Entries that share an AppID cause only one login.
						if (credentials.ContainsKey(value.AppID))
						{
							continue;
						}
						ResResult resResult = service.Login(value.AppID, value.AppSecret);
						if (resResult.ErrCode != 0)
						{
							// One rejected login aborts the pass. The assignment at the end is
							// skipped, so credentials gathered so far in this pass are dropped and
							// the previous list stays in use.
							throw new Exception(resResult.ErrMsg);
						}
						BravovexSecurityCredential credential = resResult.Data2 as BravovexSecurityCredential;
						// A reply without a token is skipped quietly rather than treated as an
						// error.
						if (credential == null || string.IsNullOrEmpty(credential.Token))
						{
							continue;
						}
						credentials.Add(value.AppID, credential);
					}
					if (credentials.Count > 0)
					{
						this._expireTime = now.AddMinutes(30);
					}
				}
			}
			// With an empty AppList this stores an empty dictionary, which makes Manage try again
			// on every tick.
			this.SecurityCredentialList = credentials;
		}

		/// <summary>
		/// 释放当前对象
		/// </summary>
		public void Dispose()
		{
			BravovexSecurityCredentialManager.Stop();
		}
	}
}
