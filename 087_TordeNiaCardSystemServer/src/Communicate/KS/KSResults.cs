/*
 * Declares the serializable result shapes for login, login challenge, adding a person and a paged
 * person query, whose items carry face and feature lists. Each DataMember Name is the exact
 * payload key. Property names can change freely, but the Name strings must match character for
 * character. None is marked required, so a missing key leaves its member at the type default
 * (null, 0 or false) instead of failing.
 */
using System;
using System.Collections.Generic;
using System.Web;
using TordeNia.Common;
using System.Xml.Serialization;
using System.Runtime.Serialization;
using TordeNia.CardSystem.Server.Packages;
using TordeNia.Common.Log;
using System.Net.Security;
using System.Security.Cryptography.X509Certificates;

namespace TordeNia.CardSystem.Server.Communicate.KS
{
    /// <summary>
    /// One entry of a person's face or feature list: an index plus a string payload.
    /// </summary>
    [Serializable, DataContract]
    public class KSFaceInfo
    {
        [DataMember(Name = "idx")]
        public int Idx { get; set; }

        [DataMember(Name = "data")]
        public string Data { get; set; }
    }

    [Serializable, DataContract]
    public class KSAddPersonResult
    {
        [DataMember(Name = "status")]
        public int Status { get; set; }
        [DataMember(Name = "session_id")]
        public string SessionID { get; set; }
    }

    /// <summary>
    /// Paging block of a person query. All three counts fall back to 0 when a key is absent.
    /// </summary>
    [Serializable, DataContract]
    public class KSQueryPagingResult
    {
        [DataMember(Name = "limit")]
        public int Limit { get; set; }
        [DataMember(Name = "offset")]
        public int Offset { get; set; }
        [DataMember(Name = "total")]
        public int Total { get; set; }
    }

    [Serializable, DataContract]
    public class KSQueryPersonsResult
    {
        [DataMember(Name = "query_id")]
        public string QueryID { get; set; }
        [DataMember(Name = "paging")]
        public KSQueryPagingResult Paging { get; set; }
        /// <summary>
        /// Null, not an empty list, when the data key is absent from the payload.
        /// </summary>
        [DataMember(Name = "data")]
        public List<KSPersonInfo> Data { get; set; }
    }

    [Serializable, DataContract]
    public class KSPersonInfo
    {
        [DataMember(Name = "recognition_type")]
        public string RecognitionType { get; set; }
        [DataMember(Name = "id")]
        public string ID { get; set; }

        /// <summary>
        /// IsRequired=false is already the default for the other members, so every key of this
        /// class is optional and the explicit flag changes no behaviour.
        /// </summary>
        [DataMember(Name = "type", IsRequired = false)]
        public string Type { get; set; }
        [DataMember(Name = "is_admin")]
        public bool IsAdmin { get; set; }
        [DataMember(Name = "person_name")]
        public string PersonName { get; set; }
        [DataMember(Name = "password_encrypt_type", IsRequired = false)]
        public string PasswordEncryptType { get; set; }
        [DataMember(Name = "password", IsRequired = false)]
        public string Password { get; set; }
        [DataMember(Name = "card_number")]
        public string CardNumber { get; set; }
        /// <summary>
        /// Group, face and feature lists are arrays, so a person with no entry for a key carries
        /// null rather than an empty array.
        /// </summary>
        [DataMember(Name = "group_list")]
        public string[] GroupList { get; set; }
        [DataMember(Name = "face_list", IsRequired = false)]
        public KSFaceInfo[] FaceList { get; set; }
        [DataMember(Name = "feature_list", IsRequired = false)]
        public KSFaceInfo[] FeatureList { get; set; }
        [DataMember(Name = "feature_version", IsRequired = false)]
        public string FeatureVersion { get; set; }
        [DataMember(Name = "person_code")]
        public string PersonCode { get; set; }
        [DataMember(Name = "id_number")]
        public string IDNumber { get; set; }
        [DataMember(Name = "visit_begin_time")]
        public string VisitBeginTime { get; set; }
        [DataMember(Name = "visit_end_time")]
        public string VisitEndTime { get; set; }
        [DataMember(Name = "phone_num")]
        public string PhoneNum { get; set; }
        /// <summary>
        /// An absent key leaves this at 0, which cannot be told apart from a sent 0.
        /// </summary>
        [DataMember(Name = "check_feature_status", IsRequired = false)]
        public int CheckFeatureStatus { get; set; }
    }

    [Serializable, DataContract]
    public class KSLoginResult
    {
        [DataMember(Name = "status")]
        public int Status { get; set; }
        [DataMember(Name = "session_id")]
        public string SessionID { get; set; }
        /// <summary>
        /// Null when the payload has no lock_info object, so callers must check it before reading
        /// Locked or RetryTime.
        /// </summary>
        [DataMember(Name = "lock_info")]
        public KSLoginResultLockInfo LockInfo { get; set; }
    }

    [Serializable, DataContract]
    public class KSLoginResultLockInfo
    {
        [DataMember(Name = "locked")]
        public bool Locked { get; set; }
        [DataMember(Name = "retry_time")]
        public int RetryTime { get; set; }
        /// <summary>
        /// This key is camelCase, unlike the snake_case keys around it, and the match is exact, so
        /// it must stay unlockTime.
        /// </summary>
        [DataMember(Name = "unlockTime")]
        public int UnlockTime { get; set; }
    }

    [Serializable, DataContract]
    public class KSLoginChallengeResult
    {
        [DataMember(Name = "session_id")]
        public string SessionID { get; set; }
        [DataMember(Name = "challenge")]
        public string Challenge { get; set; }
        [DataMember(Name = "salt")]
        public string Salt { get; set; }
    }
}
