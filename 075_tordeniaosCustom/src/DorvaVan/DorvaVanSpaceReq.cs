/*
 * Request body for a space record that extends DorvaVanRequest with twelve settable values, each
 * serialized under a lowercase key, such as Topr as "topr" and Lpn as "lpn"; the class does no
 * checking or conversion of its own.
 */
using tordenia.os.Util;
using System.Runtime.Serialization;

namespace tordenia.os.Custom.DorvaVan
{
    [DataContract]
    public class DorvaVanSpaceReq : DorvaVanRequest
    {
        string _DataProviderId;
        string _ParkId;
        string _SpaceId;
        string _Topr;
        /// <summary>
        /// The two bool and three int fields start as false and 0, so a request built without
        /// setting them still sends those defaults; DataMember emits default values unless told
        /// otherwise.
        /// </summary>
        bool _Cable;
        bool _Rable;
        int _Ostat;
        int _Cstat;
        string _Cpn;
        int _Rstat;
        string _Lpn;
        string _Id;

        [DataMember(Name = "dataProviderId")]
        public string DataProviderId { get { return _DataProviderId; } set { _DataProviderId = value; } }

        [DataMember(Name = "parkId")]
        public string ParkId { get { return _ParkId; } set { _ParkId = value; } }

        [DataMember(Name = "spaceId")]
        public string SpaceId { get { return _SpaceId; } set { _SpaceId = value; } }

        [DataMember(Name = "topr")]
        public string Topr { get { return _Topr; } set { _Topr = value; } }

        [DataMember(Name = "cable")]
        public bool Cable { get { return _Cable; } set { _Cable = value; } }

        [DataMember(Name = "rable")]
        public bool Rable { get { return _Rable; } set { _Rable = value; } }

        [DataMember(Name = "ostat")]
        public int Ostat { get { return _Ostat; } set { _Ostat = value; } }

        [DataMember(Name = "cstat")]
        public int Cstat { get { return _Cstat; } set { _Cstat = value; } }

        [DataMember(Name = "cpn")]
        public string Cpn { get { return _Cpn; } set { _Cpn = value; } }

        [DataMember(Name = "rstat")]
        public int Rstat { get { return _Rstat; } set { _Rstat = value; } }

        [DataMember(Name = "lpn")]
        public string Lpn { get { return _Lpn; } set { _Lpn = value; } }

        /// <summary>
        /// Id is sent under its own key "id", apart from DataProviderId, ParkId and SpaceId.
        /// </summary>
        [DataMember(Name = "id")]
        public string Id { get { return _Id; } set { _Id = value; } }
    }
}
