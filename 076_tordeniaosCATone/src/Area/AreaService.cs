/*
 * Declares the WCF contract for park area management. It covers area records with their realtime
 * spaces and parameters, each user's area history with a default entry, payment configs and
 * settlement rates, navigation maps, organizations, a third-platform binding, and ad vendors and
 * ad configs. Only members marked OperationContract are exposed to service clients; the unmarked
 * ones can be called only on an implementation directly. Most operations report through ResResult,
 * but a few return bare models, lists or int values, so callers must handle both styles.
 */
using System.Collections.Generic;
using System.ServiceModel;
using tordenia.os.Park;
using tordenia.os.Park.Area;
using tordenia.os.Park.Booking;
using tordenia.os.Park.NetMapObject;
using tordenia.os.Pub.ThirdPlatform;
using tordenia.os.Util;

namespace tordenia.os.CATone.Area
{
    /// <summary>
    /// The data contract serializer must be told these model types in advance to send them through
    /// a member declared with a more general type. A model sent that way but missing from this list
    /// makes serialization fail.
    /// </summary>
    [ServiceKnownType(typeof(PaymentConfigModel))]
    [ServiceKnownType(typeof(ParkBaseParamsModel))]
    [ServiceKnownType(typeof(AdModel))]
    [ServiceKnownType(typeof(NetMapObjectModel))]
    [ServiceKnownType(typeof(AreaParamsModel))]
    [ServiceKnownType(typeof(OrganizationModel))]
    [ServiceKnownType(typeof(BookingConfigModel))]
    [ServiceKnownType(typeof(ThirdPlatformModel))]
    [ServiceKnownType(typeof(AdVendorModel))]
    [ServiceKnownType(typeof(AdConfigModel))]
    [ServiceContract]
    public interface AreaService
    {
        [OperationContract]
        ResResult GetAllArea(string name);

        [OperationContract]
        ResResult GetArea(int areaId);

        [OperationContract]
        ResResult GetAreaListByUserId(int userId);

        [OperationContract]
        ResResult GetBackAreaList(int masterAreaId);

        [OperationContract]
        ResResult InsertArea(AreaParamsModel areaParamsModel);

        [OperationContract]
	    ResResult UpdateArea(AreaParamsModel areaParamsModel);

	    [OperationContract]
        ResResult UpdateStopUploadInData(bool isStop);

        [OperationContract]
        ResResult UpdateStopUploadOutData(bool isStop);

        /// <summary>
        /// This method and UpdateBlueSecret have no OperationContract, so they are not part of the
        /// service contract.
        /// </summary>
        ResResult UpdateFreeLeaveMinutes(int areaId, int freeLeaveMinutes);
        ResResult UpdateBlueSecret(int areaId, string blueSecret);

        [OperationContract]
        ResResult DeleteArea(int areaId);

		/// <summary>
		/// Returns the model itself, so callers get no ResResult status wrapper from this call.
		/// </summary>
		[OperationContract]
		AreaParamsModel GetRealtimeSpaces(int areaId);

        [OperationContract]
        ResResult GetParkParams(int areaId);

        /// <summary>
        /// The history group mixes return styles: GetHistoryAreas and GetDefaultHistoryArea return
        /// models, the count comes wrapped in ResResult, and the insert and set-default calls
        /// return a bare int.
        /// </summary>
        [OperationContract]
        List<HistoryAreaModel> GetHistoryAreas(int userId);

	    [OperationContract]
        ResResult GetHistoryAreaCount(int userId);

        [OperationContract]
        HistoryAreaModel GetDefaultHistoryArea(int userId);

        [OperationContract]
        int InsertHistoryArea(int userId, int areaId);

        [OperationContract]
        int SetDefaultHistoryArea(int userId, int areaId);

        /// <summary>
        /// This method has no OperationContract either, so service clients can't reach it.
        /// </summary>
        List<AppUserInfo> GetAppUserList();

        [OperationContract]
        ResResult GetPaymentConfigs(int userId);

        /// <summary>
        /// The two arrays are separate parameters, so nothing in the signature ties a rate to a pay
        /// type except their positions.
        /// </summary>
        [OperationContract]
        ResResult UpdateSettlementRates(int areaId, int[] payTypes, decimal[] settlementRates);

        [OperationContract]
        ResResult GetAllNavMaps(int areaId);

        /// <summary>
        /// Organizations are keyed by a string id, while ExistOrganizationByUserId checks by the
        /// managing user's int id.
        /// </summary>
        [OperationContract]
        ResResult ExistOrganization(string id);

        [OperationContract]
        ResResult ExistOrganizationByUserId(int manageUserID);

        [OperationContract]
        ResResult GetOrganization(string id);

        /// <summary>
        /// The null default applies only to code compiling against this interface; clients
        /// generated from the service contract don't carry it.
        /// </summary>
        [OperationContract]
        ResResult GetOrganizationList(string name = null);

        [OperationContract]
        ResResult GetChildOrganizationList(string pid);

        [OperationContract]
        ResResult GetOrganizationByUserId(int userId);

        [OperationContract]
        ResResult InsertOrganization(OrganizationModel org);

        [OperationContract]
        ResResult UpdateOrganization(OrganizationModel org);

        [OperationContract]
        ResResult DeleteOrganization(string id);

	    [OperationContract]
        int ReduceRemainNumber(int areaId);

        [OperationContract]
        ResResult GetThirdPlatform(int areaId);

        [OperationContract]
        ResResult UpdateThirdPlatform(ThirdPlatformModel thirdPlatform);

        #region 广点通
        /// <summary>
        /// Ad vendors are addressed by area id plus an int vendor code, and ad configs by a long
        /// autoId. DeleteAllAdConfigs and ResetDefaultAdConfigs take only an operator id and no
        /// area.
        /// </summary>
        [OperationContract]
        ResResult GetAdVendor(int areaId, int vendor);

        [OperationContract]
        ResResult GetAdVendorList(int areaId);

        [OperationContract]
        ResResult AddAdVendor(AdVendorModel adVendor);

        [OperationContract]
        ResResult UpdateAdVendor(AdVendorModel adVendor);

        [OperationContract]
        ResResult DeleteAdVendor(int areaId, int vendor);

        [OperationContract]
        ResResult ResetAdVendorPark(int areaId, int vendor);

        [OperationContract]
        ResResult RegisterAllAdPark(int areaId);

        [OperationContract]
        ResResult GetAdOriginalSize(AdConfigModel adConfig);

        [OperationContract]
        ResResult GetAdInfoList(AdConfigModel condition);

        [OperationContract]
        ResResult GetAdConfig(long autoId);

        [OperationContract]
        ResResult GetAdConfigList(int areaId);

        [OperationContract]
        ResResult AddAdConfig(AdConfigModel adConfig);

        [OperationContract]
        ResResult UpdateAdConfig(AdConfigModel adConfig);

        [OperationContract]
        ResResult DeleteAdConfig(long autoId);

        [OperationContract]
        ResResult DeleteAllAdConfigs(int operId);

        [OperationContract]
        ResResult ApplyAdConfigsToAllArea(int areaId, int operId);

        [OperationContract]
        ResResult ResetDefaultAdConfigs(int operId);
        #endregion
    }
}
