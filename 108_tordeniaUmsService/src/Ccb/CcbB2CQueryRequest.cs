/*
 * Data contract for a query request that adds a query time, QR code type and transaction code to
 * CcbB2CRequest, each written under its upper-case wire name.
 */
using System.Runtime.Serialization;

namespace tordenia.UmsService.Ccb
{
	[DataContract]
	public class CcbB2CQueryRequest : CcbB2CRequest
	{
		private int _qrytime;

		private int _qrcodetype;

		private string data;

		[DataMember(Name = "QRYTIME")]
		public int QueryTime
		{
			get
			{
				return _qrytime;
			}
			set
			{
                _qrytime = value;
			}
		}

		[DataMember(Name = "QRCODETYPE")]
		public int QrcodeType
		{
			get
			{
                return _qrcodetype;
			}
			set
			{
                _qrcodetype = value;
			}
		}

		[DataMember(Name = "TXCODE")]
		public string TxCode
		{
			get
			{
				return data;
			}
			set
			{
                data = value;
			}
		}

		public CcbB2CQueryRequest()
		{
			// The default comes from the constructor only; data contract deserialization skips
			// constructors, so an incoming TxCode is whatever the payload held.
			TxCode = "PAY101";
		}

		public CcbB2CQueryRequest(string merChantId, string posId, string branchId, string orderId, int queryTime, int qrcodeType)
			: base(merChantId, posId, branchId, orderId)
		{
			TxCode = "PAY101";
			QueryTime = queryTime;
			QrcodeType = qrcodeType;
		}
	}
}
