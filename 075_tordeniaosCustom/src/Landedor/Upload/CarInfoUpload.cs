/*
 * Data contract for one upload of vehicle lists. It is identified by mchId, parkingId and a long
 * ts, and carries four lists whose element types share the property names.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace tordenia.os.Custom.Landedor.Upload
{
	[DataContract]
	public class CarInfoUpload
	{
		[DataMember]
		public string mchId { get; set; }
		[DataMember]
		public long ts { get; set; }
		[DataMember]
		public string parkingId { get; set; }
		[DataMember]
		public List<monthCarList> monthCarList { get; set; }
		[DataMember]
		public List<depositCarList> depositCarList { get; set; }
		[DataMember]
		public List<whiteCarList> whiteCarList { get; set; }
		[DataMember]
		public List<blackCarList> blackCarList { get; set; }
	}
}
