/*
 * WCF contract for binding license plates to a user identified by openID, keeping history plates,
 * paging plates and enrolling plates in no-password payment. Most operations wrap their result in
 * ResResult. Delete, exist and the plain getters return int, bool or models directly, so callers
 * deal with two result shapes.
 */
using System.Collections.Generic;
using System.ServiceModel;
using tordenia.os.Common;
using tordenia.os.CATone.Log;
using System.Web.Util;
using tordenia.os.Util;

namespace tordenia.os.CATone.LicensePlate
{	
	[ServiceContract]
	[ServiceKnownType(typeof(LicensePlateModel))]
	[ServiceKnownType(typeof(NoPswPayOpenModel))]
	public interface LicensePlateService
	{
		/// <summary>
		///绑定车牌
		/// </summary>

		[OperationContract]
        ResResult BindLicensePlate(string openID, string licensePlate, string licenseColor);
		
		/// <summary>
		///绑定默认车牌
		/// </summary>

		[OperationContract]
        ResResult BindDefaultLicensePlate(string openID, string licensePlate);
		/// <summary>
		///解除与车牌的绑定
		/// </summary>

		[OperationContract]
		int DeleteLicensePlate(string openID, string licensePlate);

		/// <summary>
		///设置默认车牌
		/// </summary>

		[OperationContract]
		ResResult SetDefaultLicensePlate(string openID, string licensePlate);

		/// <summary>
		///	存在车牌
		/// </summary>

		[OperationContract]
		bool ExistLicensePlate(string openID);


		/// <summary>
		///获取默认车牌
		/// </summary>

		[OperationContract]
		LicensePlateModel GetDefaultLicensePlate(string openID);

		/// <summary>
		///获取车牌
		/// </summary>

		[OperationContract]
		LicensePlateModel GetLicensePlate(string openID, string licensePlate);

		/// <summary>
		///获列表
		/// </summary>

		[OperationContract]
		List<LicensePlateModel> GetLicensePlateList(string openID);

		#region 历史车牌

		/// <summary>
		/// The history operations are keyed by openID, like the bound-plate ones, but they return
		/// ResResult.
		/// </summary>
		[OperationContract]
		ResResult GetHistoryLPCount(string openID);

		[OperationContract]
		ResResult GetHistoryLPList(string openID);

		[OperationContract]
		ResResult GetDefaultHistoryLP(string openID);

		[OperationContract]
		ResResult SetDefaultHistoryLP(string openID, string licensePlate);

		#endregion

		/// <summary>
		/// Takes a LicensePlateModel alongside the paging format.
		/// </summary>
		[OperationContract]
		ResResult GetLicensePlateListOfPage(DBQueryFormat queryFormat, LicensePlateModel model);

		/// <summary>
		/// The enrollment record arrives as a whole NoPswPayOpenModel, which is one of the listed
		/// known types.
		/// </summary>
		[OperationContract]
		ResResult OpenNoPswPay(NoPswPayOpenModel noPswPayOpen);
		/// <summary>
		/// Enrollment is keyed by areaId, userId and licensePlate together.
		/// </summary>
		[OperationContract]
		ResResult DeleteNoPswPay(int areaId, int userId, string licensePlate);

		[OperationContract]
		ResResult GetNoPswPayOpen(int areaId, int userId, string licensePlate);

		/// <summary>
		/// Unlike the other enrollment lookups, this one takes no areaId.
		/// </summary>
		[OperationContract]
		ResResult GetNoPswPayOpenList(int userId, string licensePlate);

	}
}
