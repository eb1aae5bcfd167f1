/*
 * Holds one car park's capacity snapshot for serialization under the camelCase names given in each
 * DataMember.
 */
using System;
using System.Runtime.Serialization;

namespace tordenia.os.Custom.MIBEVIK
{
    [DataContractAttribute]
    public class ParkSpaceData
    {
        private string _itemId;
        private string _parkName;
        private string _parkCode;
        /// <summary>
        /// Counts are Int32 value types, so a missing key reads 0 and an unset count is still
        /// written as 0.
        /// </summary>
        private Int32 _totalSpace;
        private Int32 _remainSpace;
        /// <summary>
        /// Counts are stored as given. Nothing keeps RemainSpace within TotalSpace or
        /// RemainBookSpace within TotalBookSpace, so 120 free out of 100 passes through unchanged.
        /// </summary>
        private Int32 _remainBookSpace;
        private Int32 _totalBookSpace;
        /// <summary>
        /// Attach is a free string with no structure defined here, and it is written as null when
        /// unset.
        /// </summary>
        private string _attach;

        /// <summary>
        /// 数据项ID唯一索引
        /// </summary>
        [DataMemberAttribute(Name = "itemId")]
        public string ItemId
        {
            get { return _itemId; }
            set { _itemId = value; }
        }

        [DataMemberAttribute(Name = "parkName")]
        public string ParkName
        {
            get { return _parkName; }
            set { _parkName = value; }
        }

        [DataMemberAttribute(Name = "parkCode")]
        public string ParkCode
        {
            get { return _parkCode; }
            set { _parkCode = value; }
        }

        [DataMemberAttribute(Name = "totalSpace")]
        public Int32 TotalSpace
        {
            get { return _totalSpace; }
            set { _totalSpace = value; }
        }

        [DataMemberAttribute(Name = "remainSpace")]
        public Int32 RemainSpace
        {
            get { return _remainSpace; }
            set { _remainSpace = value; }
        }

        [DataMemberAttribute(Name = "remainBookSpace")]
        public Int32 RemainBookSpace
        {
            get { return _remainBookSpace; }
            set { _remainBookSpace = value; }
        }

        [DataMemberAttribute(Name = "totalBookSpace")]
        public Int32 TotalBookSpace
        {
            get { return _totalBookSpace; }
            set { _totalBookSpace = value; }
        }

        [DataMemberAttribute(Name = "attach")]
        public string Attach
        {
            get { return _attach; }
            set { _attach = value; }
        }
    }
}
