/*
 * Request body that carries a plate number, plate colour and park code under the names given by
 * DataMember and extends BralatroResquest; within this class, only the members marked DataMember
 * are serialized, not the private fields.
 */
using System.Runtime.Serialization;

namespace tordenia.os.Custom.Bralatro
{
	

	[DataContract]
	public class BralatroDeparturePayInfoRequest: BralatroResquest
	{
		private string carCode;
		private string codeColor;
		private string parkCode;

		[DataMember(Name ="carCode")]
		public string CarCode
		{
			get
			{
				return carCode;
			}
			set
			{
				carCode = value;
			}
		}

		[DataMember(Name = "codeColor")]
		public string CodeColor
		{
			get
			{
				return codeColor;
			}
			set
			{
				codeColor = value;
			}
		}

		[DataMember(Name = "parkCode")]
		public string ParkCode
		{
			get
			{
				return parkCode;
			}
			set
			{
				parkCode = value;
			}
		}

		public BralatroDeparturePayInfoRequest()
		{
		}
	}
}
