/*
 * Carries one vehicle card's details: card and owner fields, a list of area strings, a list of
 * PlateDetail entries, and validity, space and update-time values. Each PlateDetail pairs a plate
 * number with an etcNo. Every scalar is a string, so dates, durations and counts arrive and leave
 * as text with no parsing or range check. The constructor creates both lists empty so callers can
 * add to them at once. All other properties are plain get/set pairs that start null.
 */
using System.Collections.Generic;

namespace tordenia.os.Custom.BRIROTIA
{
    public class VehicleInfoParam
    {
        /// <summary>
        /// cardId and cardName are separate values; nothing here derives one from the other or
        /// requires either.
        /// </summary>
        private string _cardId;
        /// <summary>
        /// carType is a string here, whereas CarOutParam.carType is an int, so moving a value
        /// between the two needs a conversion by the caller.
        /// </summary>
        private string _carType;
        private string _cardName;
        private string _tel;
        private string _roomId;
        private List<string> _areaList;
        private List<PlateDetail> _plateDetails;
        /// <summary>
        /// validFrom, validTo and validValue are independent strings; validValue is not computed
        /// from the other two, and no ordering between them is checked.
        /// </summary>
        private string _validFrom;
        private string _validTo;
        private string _validValue;
        /// <summary>
        /// spaceNum is text, so any code that needs to compare it as a count must parse it first.
        /// </summary>
        private string _spaceNum;
        private string _lastUpdateTime;

        public VehicleInfoParam()
        {
            // Both lists are assigned through the property setters; because those setters accept
            // anything, a caller can still replace either list with null afterwards.
            this.areaList = new List<string>();
            this.plateDetails = new List<PlateDetail>();
        }

        public string cardId
        {
            get
            {
                return this._cardId;
            }

            set
            {
                this._cardId = value;
            }
        }

        public string carType
        {
            get
            {
                return this._carType;
            }

            set
            {
                this._carType = value;
            }
        }

        public string cardName
        {
            get
            {
                return this._cardName;
            }

            set
            {
                this._cardName = value;
            }
        }

        public string tel
        {
            get
            {
                return this._tel;
            }

            set
            {
                this._tel = value;
            }
        }

        public string roomId
        {
            get
            {
                return this._roomId;
            }

            set
            {
                this._roomId = value;
            }
        }

        /// <summary>
        /// 有效区域
        /// </summary>
        public List<string> areaList
        {
            get
            {
                return this._areaList;
            }

            set
            {
                this._areaList = value;
            }
        }

        /// <summary>
        /// 车牌号信息集
        /// </summary>
        public List<PlateDetail> plateDetails
        {
            get
            {
                return this._plateDetails;
            }

            set
            {
                this._plateDetails = value;
            }
        }

        /// <summary>
        /// 有效期开始时间
        /// </summary>
        public string validFrom
        {
            get
            {
                return this._validFrom;
            }

            set
            {
                this._validFrom = value;
            }
        }

        /// <summary>
        /// 有效期结束
        /// </summary>
        public string validTo
        {
            get
            {
                return this._validTo;
            }

            set
            {
                this._validTo = value;
            }
        }

        /// <summary>
        /// 总计时长
        /// </summary>
        public string validValue
        {
            get
            {
                return this._validValue;
            }

            set
            {
                this._validValue = value;
            }
        }

        /// <summary>
        /// 占用车位数
        /// </summary>
        public string spaceNum
        {
            get
            {
                return this._spaceNum;
            }

            set
            {
                this._spaceNum = value;
            }
        }

        /// <summary>
        /// 车辆信息最后修改时间
        /// </summary>
        public string lastUpdateTime
        {
            get
            {
                return this._lastUpdateTime;
            }

            set
            {
                this._lastUpdateTime = value;
            }
        }

        /// <summary>
        /// Outside code refers to this nested type as VehicleInfoParam.PlateDetail; each instance
        /// is one entry in plateDetails.
        /// </summary>
        public class PlateDetail
        {
            private string _plateNo;
            /// <summary>
            /// etcNo may be left null; nothing ties its presence to plateNo.
            /// </summary>
            private string _etcNo;

            public string plateNo
            {
                get
                {
                    return this._plateNo;
                }

                set
                {
                    this._plateNo = value;
                }
            }

            public string etcNo
            {
                get
                {
                    return this._etcNo;
                }

                set
                {
                    this._etcNo = value;
                }
            }
        }
    }
}
