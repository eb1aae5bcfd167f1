/*
 * Reads two communication settings from Config, once each, and keeps them in static nullable
 * fields so that later calls return the kept value without reading Config again.
 */
using System;

using tordenia.os.Util;

namespace tordenia.os.Communicator.Communicate
{
	/// <summary>
	/// 通讯工具类
	/// </summary>
	public class CommunicatorUtil
	{
		private static int? _manunalStopTime = null;
		private static int? _maxReceivedBufferSize = null;

		/// <summary>
		/// 获取服务启动多长时间内手动停止通讯
		/// </summary>
		/// <returns></returns>
		public static int GetManunalStopTime()
		{
			if (!_manunalStopTime.HasValue)
			{
				String value = Config.Get("connect.manunalStop.time");
				try
				{
					// A configured value of 5 becomes 5000 milliseconds. A value that int.Parse
					// rejects falls to the 10-second default instead.
					_manunalStopTime = int.Parse(value) * 1000;
				}
				catch
				{
					_manunalStopTime = 10000;	//默认10秒
				}
			}
			return _manunalStopTime.Value;
		}

		/// <summary>
		/// 获取最大接收缓冲区大小
		/// </summary>
		/// <returns></returns>
		public static int GetMaxReceivedBufferSize()
		{
			if (!_maxReceivedBufferSize.HasValue)
			{
				String value = Config.Get("maxReceivedBufferSize");
				try
				{
					// Unlike the stop time, this value is taken as bytes without scaling.
					_maxReceivedBufferSize = int.Parse(value);
				}
				catch
				{
					_maxReceivedBufferSize = 65535;		//默认64K
				}
			}
			return _maxReceivedBufferSize.Value;
		}
	}
}
