using tordenia.os.Util;
using System.ServiceModel;

namespace tordenia.os.Custom.Hznpsc
{
    /// <summary>
    /// Every operation is signed with sign and carries a fixed wire Name.
    /// </summary>
    [ServiceContract]
    public interface HznpscService
    {
        /// <summary>
        /// 心跳
        /// </summary>
        /// <param name="sign"></param>
        /// <returns></returns>
        [OperationContract(Name = "PushHeartbeat")]
        ResResult PushHeartbeat(string sign);

        /// <summary>
        /// 车辆入场
        /// </summary>
        /// <param name="sign"></param>
        /// <param name="model"></param>
        /// <returns></returns>
        [OperationContract(Name = "PushParkIn")]
        ResResult PushParkIn(string sign, HznpscCarRecord model);

        /// <summary>
        /// 车辆出场
        /// </summary>
        /// <param name="sign"></param>
        /// <param name="model"></param>
        /// <returns></returns>
        [OperationContract(Name = "PushParkOut")]
        ResResult PushParkOut(string sign, HznpscCarRecord model);

        /// <summary>
        /// Images for an entry or exit are sent apart from the car record.
        /// </summary>
        [OperationContract(Name = "PushParkInOutImage")]
        ResResult PushParkInOutImage(string sign, HznpscParkInOutImage model);
    }
}
