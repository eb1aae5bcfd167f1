/*
 * Extends WorkInBase with the park identifier and sign-in date of a sign-in record; both are
 * data-contract members named after their properties, and the date is DateTime.MinValue until set.
 */
using System;
using System.Runtime.Serialization;

namespace tordenia.os.Park.Operator
{
    /// <summary>
    /// 签入对象类实现。
    /// </summary>
    [DataContract]
    public class WorkInModel : WorkInBase
    {
        private String parkID;
        
		[DataMember]
        public String ParkID
        {
            get { return parkID; }
            set { parkID = value; }
        }

        private DateTime signInDate;
        
		[DataMember]
        public DateTime SignInDate
        {
            get { return signInDate; }
            set { signInDate = value; }
        }
    }
}
