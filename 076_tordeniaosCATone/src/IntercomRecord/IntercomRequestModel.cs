/*
 * Data contract for one intercom request: the area and device it came from, when it was made, its
 * status, and who answered and when. It also carries filter fields (a request-time range, a status
 * list and exclusions) that can be filled in as query criteria. Every property passes straight
 * through to its field and is a DataMember. The constructor sets only AreaID, to -1; all other
 * fields keep their type defaults.
 */
namespace tordenia.os.CATone.IntercomRecord
{
    using tordenia.os.Common;
    using tordenia.os.Util;
    using System;
    using System.Runtime.Serialization;
    using System.Runtime.Serialization.Json;

    [DataContract]
    public class IntercomRequestModel : ResultData
    {
        private long _requestID;
        private int _areaID;
        private string _deviceNo;
        private int _requestSource;
        private DateTime _requestDateTime;
        private int _status;
        private int _responseUserID;
        private DateTime _responseDateTime;
        private DateTime _finishDateTime;
        private string _roomID;
        private string _remark;
        private string _areaName;
        private string _deviceName;
        private string _responseUserName;
        /// <summary>
        /// Nullable so that a missing lower or upper bound can be told apart from a real date. Each
        /// bound can be set on its own.
        /// </summary>
        private DateTime? _requestDateTimeStart;
        private DateTime? _requestDateTimeEnd;
        /// <summary>
        /// Kept as a single string; nothing here splits or checks it.
        /// </summary>
        private string _statuses;
        private int _excludeUserID;
        /// <summary>
        /// The name is spelled as declared, and the ExcludeStaus property and its serialized member
        /// use the same spelling.
        /// </summary>
        private int _excludeStaus;

        [DataMember]
        public long RequestID
        {
            get
            {
                return this._requestID;
            }
            set
            {
                this._requestID = value;
            }
        }

        [DataMember]
        public int AreaID
        {
            get
            {
                return this._areaID;
            }
            set
            {
                this._areaID = value;
            }
        }

        [DataMember]
        public string DeviceNo
        {
            get
            {
                return this._deviceNo;
            }
            set
            {
                this._deviceNo = value;
            }
        }

        [DataMember]
        public int RequestSource
        {
            get
            {
                return this._requestSource;
            }
            set
            {
                this._requestSource = value;
            }
        }

        [DataMember]
        public DateTime RequestDateTime
        {
            get
            {
                return this._requestDateTime;
            }
            set
            {
                this._requestDateTime = value;
            }
        }

        [DataMember]
        public int Status
        {
            get
            {
                return this._status;
            }
            set
            {
                this._status = value;
            }
        }

        [DataMember]
        public int ResponseUserID
        {
            get
            {
                return this._responseUserID;
            }
            set
            {
                this._responseUserID = value;
            }
        }

        /// <summary>
        /// IsRequired = false and EmitDefaultValue = true are the DataMember defaults, so this
        /// behaves like a plain DataMember: an unset value is still written out as
        /// DateTime.MinValue.
        /// </summary>
        [DataMember(IsRequired = false, EmitDefaultValue = true)]
        public DateTime ResponseDateTime
        {
            get
            {
                return this._responseDateTime;
            }
            set
            {
                this._responseDateTime = value;
            }
        }

        /// <summary>
        /// Same as ResponseDateTime: a request that has not finished carries DateTime.MinValue, not
        /// null.
        /// </summary>
        [DataMember(IsRequired = false, EmitDefaultValue = true)]
        public DateTime FinishDateTime
        {
            get
            {
                return this._finishDateTime;
            }
            set
            {
                this._finishDateTime = value;
            }
        }

        [DataMember]
        public string RoomID
        {
            get
            {
                return this._roomID;
            }
            set
            {
                this._roomID = value;
            }
        }

        [DataMember]
        public string Remark
        {
            get
            {
                return this._remark;
            }
            set
            {
                this._remark = value;
            }
        }

        [DataMember]
        public string AreaName
        {
            get
            {
                return this._areaName;
            }
            set
            {
                this._areaName = value;
            }
        }

        [DataMember]
        public string DeviceName
        {
            get
            {
                return this._deviceName;
            }
            set
            {
                this._deviceName = value;
            }
        }

        [DataMember]
        public string ResponseUserName
        {
            get
            {
                return this._responseUserName;
            }
            set
            {
                this._responseUserName = value;
            }
        }

        [DataMember]
        public DateTime? RequestDateTimeStart
        {
            get
            {
                return this._requestDateTimeStart;
            }
            set
            {
                this._requestDateTimeStart = value;
            }
        }

        [DataMember]
        public DateTime? RequestDateTimeEnd
        {
            get
            {
                return this._requestDateTimeEnd;
            }
            set
            {
                this._requestDateTimeEnd = value;
            }
        }

        [DataMember]
        public string Statuses
        {
            get
            {
                return this._statuses;
            }
            set
            {
                this._statuses = value;
            }
        }

        [DataMember]
        public int ExcludeUserID
        {
            get
            {
                return this._excludeUserID;
            }
            set
            {
                this._excludeUserID = value;
            }
        }

        [DataMember]
        public int ExcludeStaus
        {
            get
            {
                return this._excludeStaus;
            }
            set
            {
                this._excludeStaus = value;
            }
        }

        /// <summary>
        /// New instances start with AreaID -1 instead of 0. If DataContractJsonSerializer creates
        /// the object, constructors are not run, so an AreaID missing from the JSON is left at 0.
        /// </summary>
        public IntercomRequestModel()
        {
            this.AreaID = -1;
        }
    }
}
