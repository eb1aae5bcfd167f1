using System.ServiceModel;
using System.ServiceModel.Web;

namespace tordenia.os.Custom.Lormetec
{
    /// <summary>
    /// WCF contract for an outside platform with login, data upload and payment.
    /// </summary>
    [ServiceContract]
    public interface LormetecService
    {
        /// <summary>
        /// Login returns LormetecLogRes, and Mqtt_login returns its own type.
        /// </summary>
        [OperationContract]
        LormetecLogRes Login(LormetecLogin pa);

        [OperationContract]
        BaseResult Logout(LormetecLogOut pa);

        [OperationContract]
        LormetecResult ThirdAPI_parkinfo(LormetecParkInfoModel pa);

        [OperationContract]
        LormetecResult ThirdAPI_equipinfo(LormetecEquipInfoModel pa);

        [OperationContract]
        LormetecResult ThirdAPI_parkspace(LormetecParkspaceModel pa);

        [OperationContract]
        LormetecResult ThirdAPI_carIn(LormetecCarInModel pa);

        [OperationContract]
        LormetecResult ThirdAPI_carOut(LormetecCarOutModel pa);

        [OperationContract]
        LormetecResult ThirdAPI_carcharge(LormetecCarChargeModel pa);

        /// <summary>
        /// Takes the same LormetecLogin parameter as Login, but the reply type differs.
        /// </summary>
        [OperationContract]
        KzshLogMQttRes Mqtt_login(LormetecLogin pa);

        /// <summary>
        /// Handles payment through its own response type.
        /// </summary>
        [OperationContract]
        LormetecDownResponse PostPayment(PostPayment postPayment);
    }


}
