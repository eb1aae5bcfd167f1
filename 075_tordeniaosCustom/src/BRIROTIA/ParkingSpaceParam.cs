/*
 * Carries a car park's space counts together with a list of per-area entries, each an AreaInfo
 * holding a code, a name and a free-space count. The counts are kept as strings, not numbers.
 * Nothing checks that the area free counts add up to the park-wide free count or stay within the
 * total. The constructor gives areaInfo an empty list, so callers can add areas straight away.
 */
using System.Collections.Generic;

namespace tordenia.os.Custom.BRIROTIA
{
    public class ParkingSpaceParam
    {
        private string _parkCode;
        private string _freeSpaceNum;
        private string _totalSpaceNum;
        private string _eventTime;
        private List<AreaInfo> _areaInfo;

        public ParkingSpaceParam()
        {
            // This goes through the areaInfo setter into _areaInfo; since the setter accepts any
            // value, a caller can still replace the list with null later.
            this.areaInfo = new List<AreaInfo>();
        }

        public string parkCode
        {
            get
            {
                return this._parkCode;
            }

            set
            {
                this._parkCode = value;
            }
        }

        /// <summary>
        /// freeSpaceNum and totalSpaceNum are strings, so a caller needing arithmetic must parse
        /// them and handle empty or non-numeric text.
        /// </summary>
        public string freeSpaceNum
        {
            get
            {
                return this._freeSpaceNum;
            }

            set
            {
                this._freeSpaceNum = value;
            }
        }

        public string totalSpaceNum
        {
            get
            {
                return this._totalSpaceNum;
            }

            set
            {
                this._totalSpaceNum = value;
            }
        }

        public string eventTime
        {
            get
            {
                return this._eventTime;
            }

            set
            {
                this._eventTime = value;
            }
        }

        public List<AreaInfo> areaInfo
        {
            get
            {
                return this._areaInfo;
            }

            set
            {
                this._areaInfo = value;
            }
        }

        /// <summary>
        /// As a nested type, outside code names it ParkingSpaceParam.AreaInfo; its three properties
        /// are plain get/set pairs that start null.
        /// </summary>
        public class AreaInfo
        {
            private string _areaCode;
            private string _areaName;
            private string _areaFreeSpaceNum;
            
            public string areaCode
            {
                get
                {
                    return this._areaCode;
                }

                set
                {
                    this._areaCode = value;
                }
            }

            public string areaName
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

            public string areaFreeSpaceNum
            {
                get
                {
                    return this._areaFreeSpaceNum;
                }

                set
                {
                    this._areaFreeSpaceNum = value;
                }
            }
        }
    }
}
