/*
 * Models a TCIS access-token response whose details arrive nested in a "map" object and flattens
 * them onto the outer response. The outer type's read-only shortcuts forward to Map and return
 * null or 0 when no map was received, so callers need not null-check Map themselves. The map type
 * holds the serialized keys for taxpayer ID, name, token and lifetime.
 */
using System;
using System.Runtime.Serialization;

namespace tordenia.os.CATone.Invoice.TCIS
{
    [Serializable]
    [DataContract]
    public class TCISAccessToken : TCISResponse
    {
        /// <summary>
        /// Stays null when the response carries no map; every shortcut property below tests it
        /// before reading.
        /// </summary>
        private TCISAccessTokenMap _map;
        /// <summary>
        /// response object
        /// </summary>
        [DataMember(Name="map", EmitDefaultValue = false)]
        public TCISAccessTokenMap Map
        {
            get { return this._map; }
            set { this._map = value; }
        }

        /// <summary>
        /// The shortcuts have no DataMember, so they are computed on each read and never
        /// serialized.
        /// </summary>
        public string TaxPayerID
        {
            get { return Map != null ? Map.TaxPayerID : null; }
        }

        public string TaxPayerName
        {
            get { return Map != null ? Map.TaxPayerName : null; }
        }

        public string Token
        {
            get { return Map != null ? Map.Token : null; }
        }

        /// <summary>
        /// Gives 0 both when Map is missing and when the map reports zero, so this value alone
        /// cannot tell those cases apart.
        /// </summary>
        public int ExpiresIn
        {
            get { return Map != null ? Map.ExpiresIn : 0; }
        }
    }

    /// <summary>
    /// Its members set no EmitDefaultValue, so null strings and a zero lifetime are still written
    /// when this map is serialized.
    /// </summary>
    [Serializable]
    [DataContract]
    public class TCISAccessTokenMap : TCISResponseMap
    {
        private string _taxPayerID;
        private string _taxPayerName;
        private string _token;
        private int _expiresIn;

        /// <summary>
        /// 纳税人识别号
        /// </summary>
        [DataMember(Name="nsrsbh")]
        public string TaxPayerID
        {
            get { return _taxPayerID; }
            set { _taxPayerID = value; }
        }

        /// <summary>
        /// 纳税人名称
        /// </summary>
        [DataMember(Name="nsrmc")]
        public string TaxPayerName
        {
            get { return _taxPayerName; }
            set { _taxPayerName = value; }
        }

        /// <summary>
        /// access_token
        /// </summary>
        [DataMember(Name="pkey")]
        public string Token
        {
            get { return _token; }
            set { _token = value; }
        }
        /// <summary>
        /// 过期时间（秒）
        /// </summary>
        [DataMember(Name="expires")]
        public int ExpiresIn
        {
            get { return _expiresIn; }
            set { _expiresIn = value; }
        }
    }
}
