/*
 * Base of every outgoing device request. A subclass supplies HttpType, the URL through
 * GetRequestUrl and the payload through GetRequestData. SendCmd checks the IP, builds the URL and
 * payload, logs both with passwords masked, dispatches on HttpType through HttpHelper, and turns
 * the reply into the response package T. Both SyncSend overloads only forward to SendCmd, and the
 * short one passes 10000 as the timeout.
 */
using System;
using System.Text.RegularExpressions;
using System.Net;
using System.Web;
using System.Web.Http;
using TordeNia.Common;
using TordeNia.Common.Log;

namespace TordeNia.CardSystem.Server.Packages.YF
{
	/// <summary>
	/// 向门禁终端发送请求的数据包基类
	/// </summary>
	public abstract class YFReqPackage : YFPackage
	{
		/// <summary>
		/// 门禁终端的SOCKET监听端口
		/// </summary>
		public const int PORT = 8090;

		/// <summary>
		/// 获取图片成功
		/// </summary>
		public bool IsGetImage
		{
			// When a subclass sets this, SendCmd treats the reply as an image instead of JSON.
			get;
			protected set;
		}

		/// <summary>
		/// 请求数据包类型
		/// </summary>
		public abstract HttpType HttpType { get; }

		public YFReqPackage()
			: base()
		{ }

		/// <summary>
		/// 获取请求地址
		/// </summary>
		/// <param name="ip">目标IP</param>
		/// <returns>请求地址</returns>
		protected abstract string GetRequestUrl(string ip);

		/// <summary>
		/// 获取数据体字符串
		/// </summary>
		/// <returns>数据体字符串</returns>
		protected abstract string GetRequestData();

		/// <summary>
		/// 是否请求数据包
		/// </summary>
		public override bool IsRequest
		{
			get { return true; }
		}

		/// <summary>
		/// 发送数据包
		/// </summary>
		/// <typeparam name="T">应答包类型</typeparam>
		/// <typeparam name="TData">返回值类型</typeparam>
		/// <param name="ip">目标IP地址</param>
		/// <returns>应答包数据对象</returns>
		public T SyncSend<T, TData>(string ip) where T : YFResPackage<TData>, new()
		{
			return SendCmd<T, TData>(ip, 10000);
		}

		/// <summary>
		/// 发送数据包
		/// </summary>
		/// <typeparam name="T">应答包类型</typeparam>
		/// <typeparam name="TData">返回值类型</typeparam>
		/// <param name="ip">目标IP地址</param>
		/// <param name="timeout">超时时间</param>
		/// <returns>应答包数据对象</returns>
		public T SyncSend<T, TData>(string ip, int timeout)
			where T : YFResPackage<TData>, new()
		{
			return SendCmd<T, TData>(ip, timeout);
		}

		/// <summary>
		/// 发送数据包
		/// </summary>
		/// <typeparam name="T">应答包类型</typeparam>
		/// <typeparam name="TData">返回值类型</typeparam>
		/// <param name="ip">目标IP地址</param>
		/// <param name="timeout">超时时间</param>
		/// <returns>应答包数据对象</returns>
		public virtual T SendCmd<T, TData>(string ip, int timeout = 10000)
			where T : YFResPackage<TData>, new()
		{
			if (string.IsNullOrEmpty(ip))
			{
				// This check runs before any URL is built, so an empty or null IP fails at once
				// with EmptyIP.
				throw new PackageException(PackageStatus.EmptyIP, "IP为空");
			}

			HttpWebResponse response = null;
			string url = GetRequestUrl(ip);
			string data = GetRequestData();

			switch (HttpType)
			{
				case HttpType.Get:
					Logger.Debug(string.Format("正在向设备发送请求命令:{0}?{1}", MaskSecret(url), MaskSecret(data)));
					// GET puts the data after '?' on the URL, so GET subclasses must return a
					// query string.
					response = HttpHelper.CreateGetHttpResponse(string.Format("{0}?{1}", url, data), timeout, null, null);
					break;

				case HttpType.Post:
					Logger.Debug(string.Format("正在向设备发送请求命令:{0}\r\n{1}", MaskSecret(url), MaskSecret(data)));
					// POST sends the data string as the body, labelled
					// application/x-www-form-urlencoded.
					response = HttpHelper.CreatePostHttpResponse(url, data, timeout, "application/x-www-form-urlencoded", null, null, null, null);
					break;

				case HttpType.Put:
					Logger.Debug(string.Format("正在向设备发送请求命令:{0}\r\n{1}", MaskSecret(url), MaskSecret(data)));
					// PUT and DELETE use the JSON variants of the HttpHelper calls.
					response = HttpHelper.CreatePutHttpResponseJson(url, data, timeout, null, null, null);
					break;

				case HttpType.Delete:
					Logger.Debug(string.Format("正在向设备发送请求命令:{0}\r\n{1}", MaskSecret(url), MaskSecret(data)));
					response = HttpHelper.CreateDeleteHttpResponseJson(url, data, timeout, null, null, null);
					break;
			}

			if (response == null)
			{
				// This is also reached when HttpType matches none of the cases above, because
				// response then stays null.
				throw new PackageException(PackageStatus.NoResponse, "设备无应答");
			}

			if (IsGetImage)
			{
				// Image replies are not parsed. The picture is converted to base64 and returned in
				// a new T, with Message holding the base64 text, Result set to 1 and Success set
				// to true; Data2 keeps its default.
				string strData = TordeNia.Common.ImageHelper.ImgToBase64String(HttpHelper.GetResponseImage(response));
				Logger.Debug(string.Format("设备应答:\r\n{0}", strData));
				T result = new T();
				result.Message = strData;
				result.Result = 1;
				result.Success = true;
				return result;
			}
			else
			{
				string strData = HttpHelper.GetResponseString(response);
				Logger.Debug(string.Format("设备应答:\r\n{0}", strData));
				// Otherwise the body text is parsed straight into T, so its msg, result, success,
				// code and data keys fill the YFResPackage members.
				return JsonUtil.JsonDeserializeWithFormat<T>(strData);
			}
		}

		/// <summary>
		/// 隐藏日志内容中的密码
		/// </summary>
		/// <param name="text">日志内容</param>
		/// <returns>隐藏密码后的内容</returns>
		private static string MaskSecret(string text)
		{
			if (string.IsNullOrEmpty(text))
			{
				// Null or empty text is returned unchanged, so Regex.Replace never sees null.
				return text;
			}
			// Matches "pass" in any case, then an optional quote, '=' or ':' with optional spaces
			// and quote, and replaces the value up to the next &, quote, comma or } with ***. So
			// "pass=abc&index=0" becomes "pass=***&index=0", and "newPass":"x" becomes
			// "newPass":"***". Only the logged copy changes; the request itself is sent unmasked.
			return Regex.Replace(text, "(?i)(pass\"?\\s*[=:]\\s*\"?)[^&\",}]*", "$1***");
		}
	}
}
