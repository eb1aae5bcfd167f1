/*
 * Wraps a list of parking lot records under "list", together with a park_total_num count that is
 * always computed from that list.
 */
using System.Collections.Generic;

namespace tordenia.os.Custom.Baidu
{
	[System.Runtime.Serialization.DataContract()]
	public class BaiduParkingLotInfoList
	{
		private List<BaiduParkingLotInfo> _list;
		[System.Runtime.Serialization.DataMember(Name = "list")]
		public List<BaiduParkingLotInfo> List
		{
			get
			{
				return _list;
			}
			set
			{
				_list = value;
			}
		}

		[System.Runtime.Serialization.DataMember(Name = "park_total_num")]
		public int Count
		{
			get
			{
				// A null list counts as 0, and a list of three lots gives 3.
				return List == null ? 0 : List.Count;
			}
		}
	}

}
