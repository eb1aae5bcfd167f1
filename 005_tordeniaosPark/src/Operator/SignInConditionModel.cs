/*
 * Carries the conditions for a sign-in query: the inherited SignInBase fields plus a sync time and
 * a sign-in date range, all serialized as data members.
 */
using System;
using System.Runtime.Serialization;

namespace tordenia.os.Park.Operator
{
    [DataContract]
    public class SignInConditionModel : SignInBase
    {

        /// <summary>
   /// 当前系统的系统时间
   /// </summary>

   [DataMember]
   public DateTime SyncTime { get; set; }


       /// <summary>
   /// 签到开始时间
   /// </summary>

   [DataMember]
   public DateTime SignInDateStart { get; set; }
       /// <summary>
   /// 签到结束时间
   /// </summary>

   [DataMember]
   public DateTime SignInDateEnd { get; set; }
    }
}
