/*
 * Keeps access tokens for the apps in PosB2CUtil.AppList. GetManager builds the single instance,
 * and its Start fetches all tokens and then starts a background thread. That thread polls every
 * 500 ms and calls Refresh once tokens are missing or close to expiring. Refresh rebuilds the
 * whole token dictionary and resets the shared expiry time, while GetAccessToken serves cached
 * tokens and fetches one app on a miss. AccessTokenList is read and swapped under _listLock, and
 * _lockObject serializes refreshes.
 */
using tordenia.Util;
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;

namespace tordenia.UmsService.PosB2C
{
	/// <summary>
	/// 中国银联B扫C支付平台的access_token管理员。
	/// </summary>
	public class PosB2CAccessTokenManager
	{
		#region Singleton

		/// <summary>
		/// Builds a new manager whenever none exists or the last one stopped or failed to start, so
		/// a failed start is retried on the next call; the check and the assignment run under a
		/// shared lock.
		/// </summary>
		public static PosB2CAccessTokenManager GetManager()
		{
			// Start runs inside this lock, so concurrent first callers wait for the initial token
			// fetch instead of each starting a thread.
			lock (_managerLock)
			{
				if (_posB2CAccessTokenManager == null || !_posB2CAccessTokenManager._isRunning)
				{
					_posB2CAccessTokenManager = new PosB2CAccessTokenManager();
					_posB2CAccessTokenManager.Start();
				}
				return _posB2CAccessTokenManager;
			}
		}

		private static PosB2CAccessTokenManager _posB2CAccessTokenManager = null;
		private static readonly object _managerLock = new object();

		private PosB2CAccessTokenManager()
		{
		}

		#endregion

		#region Properties

		/// <summary>
		/// 列表，Key为AppID，Value为access token。
		/// </summary>
		public Dictionary<string, PosB2CAccessToken> AccessTokenList { get; set; }

		private bool _isRunning = false;
		/// <summary>
		/// Starts at construction time, so the first poll in Manage already falls inside the
		/// refresh window and refreshes right after Start's fetch.
		/// </summary>
		private DateTime _expireTime = DateTime.Now;

		/// <summary>
		/// access token距离失效多久之前，重新获取新的access token（单位：秒）。
		/// </summary>
		public int AheadOfTimeOnRefreshAccessToken
		{
			get
			{
				if (!_aheadOfTimeOnRefreshAccessToken.HasValue)
				{
					try
					{
						// Read once and cached; a missing or non-numeric setting gives 60 seconds,
						// and later config changes are not seen.
						_aheadOfTimeOnRefreshAccessToken = int.Parse(Config.Get("ums.posb2c.AheadOfTimeOnRefreshAccessToken"));
					}
					catch (Exception)
					{
						_aheadOfTimeOnRefreshAccessToken = 60;
					}
				}
				return _aheadOfTimeOnRefreshAccessToken.Value;
			}
		}
		private int? _aheadOfTimeOnRefreshAccessToken = null;

		#endregion

		#region public

		/// <summary>
		/// 刷新access token。
		/// <para>该方法内部会捕获异常，不会抛出任何异常。</para>
		/// </summary>
		public void Refresh()
		{
			try
			{
				lock (_lockObject)
				{
					// Taken before the network calls, so expiry counts from when the refresh
					// began. Example: ExpiresIn 7200 with the 60-second lead makes Manage refresh
					// again 7140 seconds after this point.
					var now = DateTime.Now;
					GetAllAccessToken();
					lock (_listLock)
					{
						if (AccessTokenList != null && AccessTokenList.Count > 0)
						{
							// The first token's ExpiresIn sets the shared expiry for every app; if
							// no token was obtained the time stays unchanged.
							_expireTime = now.AddSeconds(AccessTokenList.First().Value.ExpiresIn);
						}
					}
				}
			}
			catch (Exception ex)
			{
				Logger.GetRoot().Error("刷新access token时出现错误。", ex);
			}
		}

		/// <summary>
		/// 停止
		/// </summary>
		public static void Stop()
		{
			if (_posB2CAccessTokenManager == null) return;
			Logger.GetRoot().Info("中国银联access_token管理员正在停止中......");
			// Only clears the flag; the Manage thread exits after its current 500 ms sleep, and
			// the next GetManager call builds a new manager.
			_posB2CAccessTokenManager._isRunning = false;
		}

		/// <summary>
		/// 获取access token。
		/// </summary>
		/// <param name="appid"></param>
		/// <returns></returns>
		public PosB2CAccessToken GetAccessToken(string appid)
		{
			lock (_listLock)
			{
				if (AccessTokenList != null && AccessTokenList.ContainsKey(appid))
				{
					return AccessTokenList[appid];
				}
			}
			return UpdateAccessToken(appid);
		}

		/// <summary>
		/// 更新access token。
		/// </summary>
		/// <param name="appid"></param>
		/// <returns></returns>
		public PosB2CAccessToken UpdateAccessToken(string appid)
		{
			if (!PosB2CUtil.AppList.ContainsKey(appid))
			{
				return null;
			}
			var appUser = PosB2CUtil.AppList[appid];
			var accessToken = GetAccessToken(appUser);
			lock (_listLock)
			{
				if (AccessTokenList == null)
				{
					AccessTokenList = new Dictionary<string, PosB2CAccessToken>();
				}
			}

			// A failed response is still returned to the caller but not cached, so any previously
			// cached token for that AppKey stays in place.
			if (accessToken != null && accessToken.ErrCode == "0000")
			{
				lock (_listLock)
				{
					if (AccessTokenList.ContainsKey(appUser.AppKey))
						AccessTokenList[appUser.AppKey] = accessToken;
					else
						AccessTokenList.Add(appUser.AppKey, accessToken);
				}
			}
			return accessToken;
		}

		#endregion

		#region private

		private object _lockObject = new object();
		private readonly object _listLock = new object();

		private void Start()
		{
			//在本管理员启动之前，若无access token，程序无法正常使用。
			if (AccessTokenList == null)
			{
				try
				{
					// A new manager always has a null list, so this fetch always runs; an
					// exception leaves _isRunning false so GetManager retries.
					GetAllAccessToken();
				}
				catch (Exception ex)
				{
					Logger.GetRoot().Error("获取access token时出现错误，中国银联B扫C的access_token管理员无法启动。", ex);
					//一旦无法获取access token，系统便无法正常使用。
					return;
				}
			}

			_isRunning = true;
			Thread thread = new Thread(Manage);
			thread.Start();
			Logger.GetRoot().Info("中国银联B扫C的access_token管理员已启动。");
		}

		private void Manage()
		{
			while (_isRunning)
			{
				//500毫秒1次轮询
				Thread.Sleep(500);

				// An empty list, for instance when every fetch failed, makes Refresh run on each
				// 500 ms poll until some token is obtained.
				if (AccessTokenList == null || AccessTokenList.Count == 0 ||
					DateTime.Now >= _expireTime.AddSeconds(-AheadOfTimeOnRefreshAccessToken))
				{
					Refresh();
				}
			}
			Logger.GetRoot().Info("中国银联B扫C的access_token管理员已停止。");
		}

		/// <summary>
		/// 获取所有应用的access token。
		/// </summary>
		private void GetAllAccessToken()
		{
			// Built aside and swapped in whole, so readers under _listLock see either the old or
			// the new set. Apps whose fetch fails drop out rather than keep an old token, and apps
			// sharing an AppKey are fetched once.
			var accessTokenDictionary = new Dictionary<string, PosB2CAccessToken>();
			lock (PosB2CUtil.AppList)
			{
				if (PosB2CUtil.AppList.Count > 0)
				{
					foreach (var appUser in PosB2CUtil.AppList.Values)
					{
						if (accessTokenDictionary.ContainsKey(appUser.AppKey))
						{
							continue;
						}
						else
						{
							var accessToken = GetAccessToken(appUser);
							if (accessToken != null && accessToken.ErrCode == "0000")
								accessTokenDictionary.Add(appUser.AppKey, accessToken);
						}
					}
				}
			}
			lock (_listLock)
			{
				AccessTokenList = accessTokenDictionary;
			}
		}

		/// <summary>
		/// 向中国银联获取access token。
		/// </summary>
		/// <param name="appUser"></param>
		/// <returns></returns>
		private PosB2CAccessToken GetAccessToken(AppUserBase appUser)
		{
			var url = Config.Get("ums.posb2c.accesstoken.url");
			var timestamp = PosB2CUtil.CreateTimestamp();
			var nonce = PosB2CUtil.CreateTimestamp();
			var signature = PosB2CUtil.GenerateSign(appUser.AppKey, appUser.AppSecret, timestamp, nonce);

			var requestObj = new JObject();
			requestObj["appId"] = appUser.AppKey;
			requestObj["timestamp"] = timestamp;
			requestObj["nonce"] = nonce;
			requestObj["signature"] = signature;

			PosB2CAccessToken obj = null;

			// Any failure in posting, reading or deserializing is logged and yields null rather
			// than an exception.
			try
			{
				//发出请求
				string requestString = requestObj.ToString(Newtonsoft.Json.Formatting.None);
				Logger.GetRoot().Info(string.Format("准备在中国银联B扫C中获取access token：{0}", requestObj));
				var response = HttpHelper.CreatePostHttpResponse4Json(url, requestString);
				//解析响应
				var response_Obj = HttpHelper.GetResponseString(response);
				Logger.GetRoot().Info("已收到中国银联B扫C的access token响应。");
				obj = ObjectFactory.JsonDeserialize<PosB2CAccessToken>(response_Obj);
			}
			catch (Exception ex)
			{
				Logger.GetRoot().Error("获取中国银联B扫C的access token时出现错误。", ex);
			}
			return obj;
		}

		#endregion
	}
}
