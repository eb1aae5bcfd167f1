/*
 * Declares the WCF contract for the Bcm channel: a test call, C2B payment, B2C payment from a
 * scanned code, and order query. Each payment has a model form (the …After method) and a
 * flat-parameter form with a different name. Every payment form takes an area ID and a merchant
 * certificate ID.
 */
using System.ServiceModel;
using tordenia.Util;
using tordenia.Util.Bcm.C2B;
using tordenia.Util.Bcm.B2C;
using tordenia.Util.Bcm;

namespace tordenia.UmsService.BCM
{
	[ServiceContract]
	public interface BcmTradeService
	{
		[OperationContract]
		void Test(string data);
		//C2B方式交易处理，返回二维码
		[OperationContract]
		BcmC2BPayResponse BcmC2BPayAfter(BcmC2BPayRequest bcmC2BPayRequest, string areaId, string merCertId);
		[OperationContract]
		BcmC2BPayResponse BcmC2BPay(string payMerTranNo, decimal amount, string tranContent, string merMemo, string notifyUrl, string areaId, string merCertId, ClientSystem scanTool);
		[OperationContract]
		BcmB2CPayResponse BcmB2CPayAfter(BcmB2CPayRequest bcmB2CPayRequest, string areaId, string merCertId);
		[OperationContract]
		BcmB2CPayResponse BcmB2CPay(string payMerTranNo, decimal amount, string tranContent, string merMemo, string scanCodeText, string ip, string notifyUrl, string areaId, string merCertId);
		/// <summary>
		/// Neither Query overload carries an OperationContract, so WCF does not publish them as
		/// operations of this contract.
		/// </summary>
		BcmPayQueryResponse Query(BcmPayQueryRequest request, string areaId, string merctId);
		BcmPayQueryResponse Query(string tranType, string merTranNo, string areaId, string merctId);
	}
}
