using System.ServiceModel;
using tordenia.os.Util;
using tordenia.os.CATone.SysInfoSet;
using tordenia.os.Common;
using tordenia.os.CATone.Commons;
using tordenia.os.WSModel;
using tordenia.os.WSProxy;
using tordenia.os.CommunicatorV2;
using tordenia.os.CommunicatorV2.ATSIM;
namespace tordenia.os.CATone.SysInfoSet
{
    /// <summary>
    /// WCF contract for system and monitoring settings. Every exposed operation wraps its payload
    /// in ResResult. The ServiceKnownType below lets the serializer carry CatSysInfoSetModel inside
    /// that wrapper.
    /// </summary>
    [ServiceContract]
    [ServiceKnownType(typeof(CatSysInfoSetModel))]
    public interface SysInfoSetService
    {
        /// <summary>
        /// Returns the system settings wrapped in ResResult rather than as a typed model, so
        /// callers must unpack and cast the payload.
        /// </summary>
        [OperationContract]
        ResResult GetSysInfoSet();

        /// <summary>
        /// Reads the monitoring part of the settings; it shares CatSysInfoSetModel with the system
        /// settings.
        /// </summary>
        [OperationContract]
        ResResult GetMonInfoSet();

        [OperationContract]
        ResResult GetMonSystemType();

        [OperationContract]
        ResResult NeedMonTcpService();

        /// <summary>
        /// Persists the system settings from the full model passed in.
        /// </summary>
        [OperationContract]
        ResResult UpdateSysInfoSet(CatSysInfoSetModel catSysInfoSet);

        /// <summary>
        /// Persists the monitoring settings. Unlike UpdateMonInfoSetCacheOnly, this one is exposed
        /// to remote callers.
        /// </summary>
        [OperationContract]
        ResResult UpdateMonInfoSet(CatSysInfoSetModel catSysInfoSet);

        /// <summary>
        /// This has no OperationContract, so WCF clients cannot call it; only in-process code
        /// holding the implementation can. As the name says, it touches the cached settings only.
        /// </summary>
        void UpdateMonInfoSetCacheOnly(CatSysInfoSetModel catSysInfoSet);

        /// <summary>
        /// Exposed as a remote operation that takes no input; any identifier it produces comes back
        /// inside ResResult.
        /// </summary>
        [OperationContract]
        ResResult CreateIntercomRoomID();

        /// <summary>
        /// Both sub-site reboot queries take no site argument, so the implementation must settle
        /// which sub-site it serves.
        /// </summary>
        [OperationContract]
        ResResult GetMonRebootIntervalForSubSite();

        [OperationContract]
        ResResult GetMonRebootTimeForSubSite();

    }

}
