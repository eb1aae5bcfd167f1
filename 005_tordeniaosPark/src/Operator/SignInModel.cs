/*
 * Adds a parking lot ID and a sign-in time to the inherited sign-in data, and both are serialized
 * as data members.
 */
using System;
using System.Runtime.Serialization;

namespace tordenia.os.Park.Operator
{
    [DataContract]
    public class SignInModel : SignInBase 
    {
        /// <summary>
        /// 停车场ID
        /// </summary>
        [DataMember]
        public string ParkID { get; set; }
        /// <summary>
        /// 签入时间
        /// </summary>
        [DataMember]
        public DateTime SignInDate { get; set; }
    }
}
