/*
 * Builds a park entry or exit response either from a code and message or by parsing the raw JSON
 * text. ResultType, Message and Success are inherited from YgResponse. ApiKeyId, LicensePlate and
 * JCTime are filled only when the Data member is non-empty.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using System.Runtime.Serialization;

namespace tordenia.os.Custom.Yg
{
    [Serializable]
    [DataContract]
    public class YgParkInOutResponse : YgResponse
    {
        string _ApiKeyId;
        string _LicensePlate;
        string _JCTime;

        public YgParkInOutResponse() { }

        public YgParkInOutResponse(int code, string message)
        {
            ResultType = code;
            Message = message;
        }

        /// <summary>
        /// Each key is read by indexer and then ToString, so a reply missing ResultType or Message,
        /// or a non-empty Data without one of its keys, throws instead of yielding defaults.
        /// </summary>
        public YgParkInOutResponse(string res)
        {
            var json = JObject.Parse(res);
            ResultType = Convert.ToInt32(json["ResultType"].ToString());
            Message = json["Message"].ToString();
            // A JSON null Data turns into "" here, so it skips the nested parse. An object turns
            // into its JSON text, which is parsed again below.
            var data = json["Data"].ToString();
            if (data != "")
            {
                var daJson = JObject.Parse(data);
                ApiKeyId = daJson["ApiKeyId"].ToString();
                LicensePlate = daJson["LicensePlate"].ToString();
                JCTime = daJson["JCTime"].ToString();
                // A JSON true prints as "True", so lowercasing it gives "true". Any other value
                // leaves Success unchanged rather than setting it to false.
                if (daJson["Success"].ToString().ToLower() == "true")
                {
                    this.Success = true;
                }
            }
        }
        [DataMember]
        public virtual string ApiKeyId { get => _ApiKeyId; set => _ApiKeyId = value; }
        [DataMember]
        public virtual string LicensePlate { get => _LicensePlate; set => _LicensePlate = value; }
        [DataMember]
        public virtual string JCTime { get => _JCTime; set => _JCTime = value; }
    }
}
