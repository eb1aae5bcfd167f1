/*
 * Builds the record of one door pass (access-control entry or exit) that is serialized for the
 * Bravovex platform, under the wire names set in the DataMember attributes. From copies an
 * IORecordModel into the record, adding parts taken from the door and the room, the platform's
 * fixed codes and the app credentials from BravovexConfig. Members marked EmitDefaultValue = false
 * are left out of the output when null, while the rest are always written.
 */
using tordenia.os.Acss.Card;
using tordenia.os.Acss.Door;
using tordenia.os.Pub.Room;
using tordenia.os.Util;
using System.Runtime.Serialization;

namespace tordenia.os.Custom.Bravovex
{
	/// <summary>
	/// Under DataContract only DataMember properties are serialized. WYLSHW has no Name, so it goes
	/// out under the property name itself.
	/// </summary>
	[DataContract]
	public class BravovexAcssIORecord : ResultData
	{
		private string _wylshw;

		private string _doorID;

		private string _collectTime;

		private string _cardNo;

		private string _ioFlag;

		private string _fwdzbm;

		private string _kmfs;

		private string _userID;

		private string _password;

		private string _personIDType;

		private string _personCertificateNumber;

		private string _certificateNumber;

		private string _cardUserName;

		private string _firstName;

		private string _secondName;

		[DataMember]
		public string WYLSHW
		{
			get
			{
				return this._wylshw;
			}
			set
			{
				this._wylshw = value;
			}
		}

		[DataMember(Name = "MJBM")]
		public string DoorID
		{
			get
			{
				return this._doorID;
			}
			set
			{
				this._doorID = value;
			}
		}

		[DataMember(Name = "CJSJ")]
		public string CollectTime
		{
			get
			{
				return this._collectTime;
			}
			set
			{
				this._collectTime = value;
			}
		}

		/// <summary>
		/// CardNo is optional: when uploadData.CardID is null the CARD_ID member is omitted, not
		/// written as null.
		/// </summary>
		[DataMember(IsRequired = false, EmitDefaultValue = false, Name = "CARD_ID")]
		public string CardNo
		{
			get
			{
				return this._cardNo;
			}
			set
			{
				this._cardNo = value;
			}
		}

		[DataMember(Name = "CRLX")]
		public string IOFlag
		{
			get
			{
				return this._ioFlag;
			}
			set
			{
				this._ioFlag = value;
			}
		}

		[DataMember(Name = "FWDZBM")]
		public string FWDZBM
		{
			get
			{
				return this._fwdzbm;
			}
			set
			{
				this._fwdzbm = value;
			}
		}

		[DataMember(Name = "KMFS")]
		public string KMFS
		{
			get
			{
				return this._kmfs;
			}
			set
			{
				this._kmfs = value;
			}
		}

		[DataMember(Name = "USER_ID")]
		public string UserID
		{
			get
			{
				return this._userID;
			}
			set
			{
				this._userID = value;
			}
		}

		[DataMember(Name = "PASSWORD")]
		public string Password
		{
			get
			{
				return this._password;
			}
			set
			{
				this._password = value;
			}
		}

		[DataMember(IsRequired = false, EmitDefaultValue = false, Name = "CYZJDM")]
		public string PersonIDType
		{
			get
			{
				return this._personIDType;
			}
			set
			{
				this._personIDType = value;
			}
		}

		[DataMember(IsRequired = false, EmitDefaultValue = false, Name = "SFZHM")]
		public string PersonCertificateNumber
		{
			get
			{
				return this._personCertificateNumber;
			}
			set
			{
				this._personCertificateNumber = value;
			}
		}

		[DataMember(IsRequired = false, EmitDefaultValue = false, Name = "ZJHM")]
		public string CertificateNumber
		{
			get
			{
				return this._certificateNumber;
			}
			set
			{
				this._certificateNumber = value;
			}
		}

		[DataMember(IsRequired = false, EmitDefaultValue = false, Name = "XM")]
		public string CardUserName
		{
			get
			{
				return this._cardUserName;
			}
			set
			{
				this._cardUserName = value;
			}
		}

		[DataMember(IsRequired = false, EmitDefaultValue = false, Name = "WWX")]
		public string FirstName
		{
			get
			{
				return this._firstName;
			}
			set
			{
				this._firstName = value;
			}
		}

		[DataMember(IsRequired = false, EmitDefaultValue = false, Name = "WWM")]
		public string SecondName
		{
			get
			{
				return this._secondName;
			}
			set
			{
				this._secondName = value;
			}
		}

		public BravovexAcssIORecord()
		{
		}

		/// <summary>
		/// A null uploadData gives null. door and roomInfo are dereferenced without a check, so a
		/// null door or room throws NullReferenceException.
		/// </summary>
		public static BravovexAcssIORecord From(IORecordModel uploadData, DoorModel door, RoomModel roomInfo)
		{
			if (uploadData == null)
			{
				return null;
			}
			BravovexAcssIORecord BravovexAcssIORecord = new BravovexAcssIORecord();
			BravovexAcssIORecord.WYLSHW = uploadData.SeqNo.ToString();
			string xZQHBM = BravovexConfig.XZQHBM;
			string hYBM = BravovexConfig.HYBM;
			string networkIdentification = BravovexConfig.NetworkIdentification;
			// DoorID joins the region code, the industry code, the literal "195", the network
			// identification and the door's AutoID left-padded with zeros to six digits. For
			// example, with codes "A", "B", "N" and AutoID 42 it gives "AB195N000042". An AutoID
			// of seven or more digits is kept whole, not cut.
			BravovexAcssIORecord.DoorID = string.Format("{0}{1}195{2}{3}", new object[] { xZQHBM, hYBM, networkIdentification, door.AutoID.ToString().PadLeft(6, '0') });
			BravovexAcssIORecord.CollectTime = DateUtil.ToLongText(uploadData.CollectTime);
			BravovexAcssIORecord.CardNo = uploadData.CardID;
			// Only IOFlag 1 maps to "1". Every other value, such as 0 or 2, is sent as "0".
			BravovexAcssIORecord.IOFlag = (uploadData.IOFlag == 1 ? "1" : "0");
			BravovexAcssIORecord.FWDZBM = roomInfo.Code;
			// The open mode ID is translated to the platform's code by BravovexUtil, not copied.
			BravovexAcssIORecord.KMFS = BravovexUtil.ConvertDoorEventTypeToBravovex(uploadData.OpenModeID);
			// UserID and Password come from configuration, so every record carries the same app
			// credentials, whoever passed.
			BravovexAcssIORecord.UserID = BravovexConfig.AppID;
			BravovexAcssIORecord.Password = BravovexConfig.AppSecret;
			BravovexAcssIORecord.PersonIDType = uploadData.IdentityType;
			BravovexAcssIORecord.PersonCertificateNumber = uploadData.IdentityNo;
			// IdentityNo fills both certificate members, and UserName below fills both
			// CardUserName and FirstName.
			BravovexAcssIORecord.CertificateNumber = uploadData.IdentityNo;
			BravovexAcssIORecord.CardUserName = uploadData.UserName;
			BravovexAcssIORecord.FirstName = uploadData.UserName;
			BravovexAcssIORecord.SecondName = uploadData.SndName;
			return BravovexAcssIORecord;
		}
	}
}
