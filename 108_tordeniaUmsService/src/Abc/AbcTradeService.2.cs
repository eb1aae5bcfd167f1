/*
 * Declares the WCF contract for the Abc channel: password-free pay, pay query and refund. Each
 * operation takes a request model plus an area ID, the private-key file, its password and the
 * public-key file.
 */
using System.ServiceModel;
using tordenia.Util;
using tordenia.Util.Abc;
using Newtonsoft.Json;

namespace tordenia.UmsService.Abc
{
	/// <summary>
	/// These response types are registered as known types so the data-contract serializer accepts
	/// them on the wire.
	/// </summary>
	[ServiceKnownType(typeof(AbcResponse))]
	[ServiceKnownType(typeof(AbcPayResponse))]
	[ServiceKnownType(typeof(AbcPayQueryResultResponse))]
	[ServiceContract]
	public interface AbcTradeService
	{
		[OperationContract(Name = "NoPswPayQuery")]
		AbcPayQueryResultResponse NoPswPayQuery(AbcPayQueryRequest request, string areaID, string privateKeyFileName, string privateKeyPsw, string publicKeyFileName);

		[OperationContract(Name = "NoPswPay")]
		AbcPayResponse NoPswPay(AbcPayRequest request, string areaID, string privateKeyFileName, string privateKeyPsw, string publicKeyFileName);

		[OperationContract(Name = "Refund")]
		AbcResponse Refund(AbcRefundRequest request, string areaID, string privateKeyFileName, string privateKeyPsw, string publicKeyFileName);

		/// <summary>
		/// GetQrcode has no OperationContract, so WCF does not publish it as an operation of this
		/// contract.
		/// </summary>
		AbcC2BResponse GetQrcode(string areaId, string proCode, string orderNo, decimal amount);
	}
}
