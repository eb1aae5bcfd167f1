/*
 * Holds one system setting as a type, item name and value, all as strings.
 */
using tordenia.os.Util;

namespace tordenia.os.Pub.SysInfoSet
{		
	public class SysInfoSetModel : ResultData
	{
        private string _SysType;
		[System.Runtime.Serialization.DataMember]
        public string SysType
		{
            get { return _SysType; }
            set { _SysType = value; }
		}

		private string _ItemName;
		[System.Runtime.Serialization.DataMember]
		public string ItemName
		{
			get { return _ItemName; }
			set { _ItemName = value; }
		}

		private string _ItemValue;
		[System.Runtime.Serialization.DataMember]
		public string ItemValue
		{
			get { return _ItemValue; }
			set { _ItemValue = value; }
		}

        /// <summary>
        /// Declaring the three-argument constructor removes the implicit parameterless one. This
        /// empty constructor keeps new SysInfoSetModel() available.
        /// </summary>
        public SysInfoSetModel() { }
        /// <summary>
        /// Assigns each value through its property, leaving nulls unchanged.
        /// </summary>
        public SysInfoSetModel(string sysType, string itemName, string itemValue)
        {
            SysType = sysType;
            ItemName = itemName;
            ItemValue = itemValue;
        }
	}
}
