/*
 * Entry-upload response that adds nothing to UmsParkingResponse; UploadParkIn deserializes replies
 * into it.
 */
using System.Runtime.Serialization;

namespace tordenia.UmsService.UmsParking
{
    /// <summary>
    /// 智慧通行入场基础返回
    /// </summary>
    [DataContract]
    public class UmsParkingInResponse : UmsParkingResponse
    {
        public UmsParkingInResponse()
            : base()
        {

        }
    }
}
