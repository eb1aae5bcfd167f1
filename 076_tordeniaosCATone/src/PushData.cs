/*
 * Holds a serializable push message with a sequence number, method name, data payload and, for
 * split data, a packet index and packet total. It also provides a process-wide counter for new
 * sequence numbers.
 */
using System;
using System.Runtime.Serialization;
using tordenia.os.Util;
namespace tordenia.os.CATone
{
	/// <summary>
	/// 推送数据类。
	/// </summary>
	[DataContract]
	public class PushData : ResultData
	{
		[DataMember(IsRequired = false)] public string SeqNo { get; set; }
		[DataMember(IsRequired = false)] public string Method { get; set; }
		[DataMember(IsRequired = false)] public string Data { get; set; }
		/// <summary>
		/// The three-argument constructor leaves CurrPackNo and PackTotal at 0.
		/// </summary>
		[DataMember(IsRequired = false)] public int CurrPackNo { get; set; }
		[DataMember(IsRequired = false)] public int PackTotal { get; set; }

		/// <summary>
		/// 默认构造函数。
		/// </summary>
		public PushData()
			: base()
		{

		}

		/// <summary>
		/// 带数据的构造函数。
		/// </summary>
		public PushData(string seqNo, string method, string data)
		{
			SeqNo = seqNo; Method = method; Data = data;
		}

		/// <summary>
		/// 带所有字段的构造函数。
		/// </summary>
		public PushData(string seqNo, string method, string data, int currPackNo, int packTotal)
			: this(seqNo, method, data)
		{
			CurrPackNo = currPackNo; PackTotal = packTotal;
		}

		//数据包的序列号
		private static long _currSeqNo = 0; private static object _currSeqNoLock = new object();
		public static long NewSeqNo()
		{
			// The lock gives each concurrent caller a distinct value. The counter returns its
			// current value and then increments it, so the first call returns 0, then 1, and so
			// on.
			lock (_currSeqNoLock)
			{
				try
				{
					return _currSeqNo++;
				}
				catch (Exception)
				{
					_currSeqNo = 1; return _currSeqNo;
				}
			}
		}
	}
}
