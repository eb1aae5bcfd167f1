/*
 * Maps one row of LED data into a serializable entity. A row arrives as a Hashtable, as an
 * IDataReader positioned on a row, or as one row of a DataTable. The reader and table paths first
 * copy each column into a Hashtable keyed by column name, so every path ends in ConvertEntity.
 * ConvertEntity reads each known key into its backing field, so the state after construction
 * depends only on which keys were present and convertible. Members marked DataMember form the data
 * contract; Groups has no such attribute.
 */
using System.Collections.Generic;
using System;
using System.Data;
using System.Runtime.Serialization;

namespace TordeNia.ParkLotSystem.Entity
{
    /// <summary>
    /// Serializable covers every field, including Groups and the public Show fields, while
    /// DataContract limits DataContractSerializer to the members marked DataMember.
    /// </summary>
    [Serializable]
	[DataContract]
	public class PLS_LedInfo
	{
		#region Constructor

		/// <summary>
		/// Fields without an initializer stay at their defaults: LedNo, NodeNo, LedName and
		/// ShowInfo are null, and Groups is null, unlike after ConvertEntity.
		/// </summary>
		public PLS_LedInfo()
		{
		}

		/// <summary>
		/// Keys must match the column names ConvertEntity looks up; a Hashtable built with the
		/// default comparer matches them case-sensitively.
		/// </summary>
		public PLS_LedInfo(System.Collections.Hashtable dr)
		{
			this.ConvertEntity(dr);
		}

		/// <summary>
		/// Reads only the row the reader is currently on, so the caller must call Read before this
		/// and advance the reader afterward.
		/// </summary>
		public PLS_LedInfo(IDataReader dr)
		{
			System.Collections.Hashtable hash = new System.Collections.Hashtable();
			for (int i = 0; i < dr.FieldCount; i++)
			{
				// Hashtable.Add throws ArgumentException if the result has two columns with the
				// same name, so such a result cannot be converted here.
				hash.Add(dr.GetName(i), dr[i]);
			}
			this.ConvertEntity(hash);
		}
		#endregion

		/// <summary>
		/// Builds one entity per row in row order, and an empty table yields an empty list. Each
		/// row gets a new Hashtable, so no values carry over from one row to the next.
		/// </summary>
		public static System.Collections.Generic.IList<PLS_LedInfo> GetList(System.Data.DataTable dt)
		{
			System.Collections.Generic.IList<PLS_LedInfo> result = new System.Collections.Generic.List<PLS_LedInfo>();

			for (int i = 0; i < dt.Rows.Count; i++)
			{
				System.Collections.Hashtable hash = new System.Collections.Hashtable();

				foreach (System.Data.DataColumn tc in dt.Columns)
				{
					hash.Add(tc.ColumnName, dt.Rows[i][tc.ColumnName]);
				}

				result.Add(new PLS_LedInfo(hash));
			}

			return result;
		}

		/// <summary>
		/// Each key is read in its own try block. A missing key makes the indexer return null, so
		/// ToString throws; that failure, a DBNull or an unparseable value skips only that field
		/// and leaves it at its current value. DBNull.ToString() gives an empty string, so a null
		/// string column becomes "" rather than null. For numbers, LedX holding DBNull gives "",
		/// Convert.ToInt32 throws FormatException, and _ledx stays 0 on a new object. On an
		/// existing instance, the row is merged over the old values.
		/// </summary>
		public void ConvertEntity(System.Collections.Hashtable dr)
		{
			try
			{
				_autoid=Convert.ToInt32(dr["AutoID"].ToString());
			}
			catch{}
			try
			{
				_ledno=dr["LedNo"].ToString();
			}
			catch{}
			try
			{
				_nodeno=dr["NodeNo"].ToString();
			}
			catch{}
			try
			{
				_nodeplace=Convert.ToInt32(dr["NodePlace"].ToString());
			}
			catch{}
			try
			{
				_ledname=dr["LedName"].ToString();
			}
			catch{}
			try
			{
				_arrowaspect=Convert.ToInt32(dr["ArrowAspect"].ToString());
			}
			catch{}
			try
			{
				_arrowcolor=Convert.ToInt32(dr["ArrowColor"].ToString());
			}
			catch{}
			try
			{
				_arrowaction=Convert.ToInt32(dr["ArrowAction"].ToString());
			}
			catch{}
            try
            {
                // Convert.ToInt16 narrows the accepted range even though the field is an int: a
                // value of 40000 throws OverflowException and leaves _connectdevtype unchanged.
                _connectdevtype = Convert.ToInt16(dr["ConnectDevType"].ToString());
            }
            catch { }
            try
			{
				_ledx=Convert.ToInt32(dr["LedX"].ToString());
			}
			catch{}
			try
			{
				_ledy=Convert.ToInt32(dr["LedY"].ToString());
			}
			catch{}
			try
			{
				_angle=Convert.ToInt32(dr["Angle"].ToString());
			}
			catch{}
			try
			{
				_ledtype=Convert.ToInt32(dr["LedType"].ToString());
			}
			catch{}
			try
			{
				_ledcom=Convert.ToInt32(dr["LedCom"].ToString());
			}
			catch{}
			try
			{
				_showinfo=dr["ShowInfo"].ToString();
			}
			catch{}
			try
			{
				_ledcomaddr=Convert.ToInt32(dr["LedComAddr"].ToString());
			}
			catch{}
			try
			{
				_ledreserve=Convert.ToInt32(dr["LedReserve"].ToString());
			}
			catch{}
			try
			{
				_ledalarm=Convert.ToInt32(dr["LedAlarm"].ToString());
			}
			catch{}
			try
			{
				_pid=Convert.ToInt32(dr["PID"].ToString());
			}
			catch{}
			try
			{
				_ledip=dr["LedIP"].ToString();
			}
			catch{}

			try
			{
				_username=dr["UserName"].ToString();
			}
			catch{}

			try
			{
				_pw=dr["PW"].ToString();
			}
			catch{}

			try
			{
				// int.Parse and Convert.ToInt32(string) parse with the current culture and reject
				// fractions, so text such as "5.0" leaves the field unchanged.
				_port=int.Parse( dr["Port"].ToString());
			}
			catch{}


			try
			{
				// The LedComAddr2 column feeds the property spelled LedCommAddr2.
				_ledComAddr2 = int.Parse(dr["LedComAddr2"].ToString());
			}
			catch { }


			try
			{
				_showType = int.Parse(dr["ShowType"].ToString());
			}
			catch { }



			try
			{
				_stopSenonds = int.Parse(dr["StopSenonds"].ToString());
			}
			catch { }


			try
			{
				_moveSpeed = int.Parse(dr["MoveSpeed"].ToString());
			}
			catch { }


			try
			{
				_leftShow = dr["LeftShow"].ToString();
			}
			catch { }


			try
			{
				_rightShow = dr["RightShow"].ToString();
			}
			catch { }

			try
			{
				_arrowtoLeft = int.Parse(dr["ArrowToLeft"].ToString());
			}
			catch { }

			try
			{
				_firstRowFixShow = dr["FirstRowFixShow"].ToString();
			}
			catch {}

			try
			{
				_secondRowFixShow = dr["SecondRowFixShow"].ToString();
			}
			catch { }

			try
			{
				_firstShow1 = dr["FirstShow1"].ToString();
			}
			catch { }

			try
			{
				_firstSpaceTag1 = dr["FirstSpaceTag1"].ToString();
			}
			catch { }

			try
			{
				_firstSpaceSelect1 = int.Parse(dr["FirstSpaceSelect1"].ToString());
			}
			catch { }

			try
			{
				_firstShow2 = dr["FirstShow2"].ToString();
			}
			catch { }

			try
			{
				_firstSpaceTag2 = dr["FirstSpaceTag2"].ToString();
			}
			catch { }

			try
			{
				_firstSpaceSelect2 = int.Parse(dr["FirstSpaceSelect2"].ToString());
			}
			catch { }

			try
			{
				_firstShow3 = dr["FirstShow3"].ToString();
			}
			catch { }

			try
			{
				_secondShow1 = dr["SecondShow1"].ToString();
			}
			catch { }

			try
			{
				_secondSpaceTag1 = dr["SecondSpaceTag1"].ToString();
			}
			catch { }

			try
			{
				_secondSpaceSelect1 = int.Parse(dr["SecondSpaceSelect1"].ToString());
			}
			catch { }

			try
			{
				_secondShow2 = dr["SecondShow2"].ToString();
			}
			catch{ }

			try
			{
				_secondSpaceTag2 = dr["SecondSpaceTag2"].ToString();
			}
			catch { }

			try
			{
				_secondSpaceSelect2 = int.Parse(dr["SecondSpaceSelect2"].ToString());
			}
			catch { }

			try
			{
				_secondShow3 = dr["SecondShow3"].ToString();
			}
			catch { }
            try
            {
                // Convert.ToInt32(object) returns 0 for a missing key (null) but throws
                // InvalidCastException for DBNull. Both values share one try, so if IsShowSpace
                // fails, TotalSpace is not read and keeps its current value.
                IsShowSpace = Convert.ToInt32(dr["IsShowSpace"]);
                TotalSpace = Convert.ToInt32(dr["TotalSpace"]);
            }
            catch
            { }

            try
            {
                // A missing key yields null, which is not DBNull.Value, so ToString throws and the
                // catch below sets false; DBNull or blank text also gives false.
                if (dr["IsGroupLed"] == DBNull.Value || string.IsNullOrWhiteSpace(dr["IsGroupLed"].ToString()))
                {
                    IsGroupLed = false;
                }
                else
                {
                    // Convert.ToBoolean accepts a bool, a number (nonzero is true) or the text
                    // True/False in any case; text such as "1" throws FormatException, and the
                    // catch sets false.
                    IsGroupLed = Convert.ToBoolean(dr["IsGroupLed"]);
                }
            }
            catch
            {
                this.IsGroupLed = false;
            }

            try
            {
                var groupStr = dr["Group"].ToString();
                char[] charSeperator = { '|' };
                // RemoveEmptyEntries drops blanks from doubled or trailing separators, so
                // "A|B||A|" gives A, B, A.
                var groupArr = groupStr.Split(charSeperator, StringSplitOptions.RemoveEmptyEntries);
                //dedup
                var dudupHs = new System.Collections.Generic.HashSet<string>(groupArr);
                // The HashSet reduces that example to A and B, but its enumeration order is not
                // specified, so Groups may not keep the column's order. Comparison is
                // case-sensitive, so "a" and "A" both stay.
                this.Groups= new List<string>(dudupHs);
            }
            catch
            {
                // Any failure, including a missing Group key, yields an empty list, so Groups is
                // never null once ConvertEntity has run.
                this.Groups = new List<string>();
            }
		}

		#region Properties

        [DataMember]
		public virtual int AutoID
		{
			get { return _autoid; }
			set { _autoid = value; }
		}
        [DataMember]
		public virtual string LedNo
		{
			get { return _ledno; }
			set { _ledno = value; }
		}
        [DataMember]
		public virtual string NodeNo
		{
			get { return _nodeno; }
			set { _nodeno = value; }
		}
        [DataMember]
		public virtual int NodePlace
		{
			get { return _nodeplace; }
			set { _nodeplace = value; }
		}
        [DataMember]
		public virtual string LedName
		{
			get { return _ledname; }
			set { _ledname = value; }
		}
        [DataMember]
		public virtual int ArrowAspect
		{
			get { return _arrowaspect; }
			set { _arrowaspect = value; }
		}
        [DataMember]
		public virtual int ArrowColor
		{
			get { return _arrowcolor; }
			set { _arrowcolor = value; }
		}
        [DataMember]
		public virtual int ArrowAction
		{
			get { return _arrowaction; }
			set { _arrowaction = value; }
		}
        [DataMember]
		public virtual int LedX
		{
			get { return _ledx; }
			set { _ledx = value; }
		}
        [DataMember]
		public virtual int LedY
		{
			get { return _ledy; }
			set { _ledy = value; }
		}
        [DataMember]
		public virtual int Angle
		{
			get { return _angle; }
			set { _angle = value; }
		}
        [DataMember]
		public virtual int LedType
		{
			get { return _ledtype; }
			set { _ledtype = value; }
		}
        [DataMember]
		public virtual int LedCom
		{
			get { return _ledcom; }
			set { _ledcom = value; }
		}
        [DataMember]
		public virtual string ShowInfo
		{
			get { return _showinfo; }
			set { _showinfo = value; }
		}
        [DataMember]
		public virtual int LedComAddr
		{
			get { return _ledcomaddr; }
			set { _ledcomaddr = value; }
		}
        [DataMember]
        public virtual int LedReserve
        {
            get { return _ledreserve; }
            set { _ledreserve = value; }
        }
        [DataMember]
        public virtual int LedAlarm
        {
            get { return _ledalarm; }
            set { _ledalarm = value; }
        }
        [DataMember]
        public virtual int ConnectDevType
        {
            get { return _connectdevtype; }
            set { _connectdevtype = value; }
        }
        [DataMember]
        public virtual int PID
        {
            get { return _pid; }
            set { _pid = value; }
        }


        /// <summary>
        /// ArrowColorShow, ArrowAspectShow and ArrowActionShow are not filled by ConvertEntity;
        /// they start as "" and change only through these public fields or properties.
        /// </summary>
        public string _ArrowColorShow = "";
        [DataMember]
        public virtual string ArrowColorShow
        {
            get { return _ArrowColorShow; }
            set { _ArrowColorShow = value; }
        }
        public string _ArrowAspectShow = "";
        [DataMember]
        public virtual string ArrowAspectShow
        {
            get { return _ArrowAspectShow; }
            set { _ArrowAspectShow = value; }
        }
        public string _ArrowActionShow = "";
        [DataMember]
        public virtual string ArrowActionShow
        {
            get { return _ArrowActionShow; }
            set { _ArrowActionShow = value; }
        }

        /// <summary>
        /// SetLedType is not read from the row and stays 0 unless a caller sets it.
        /// </summary>
        private int _setLedType = 0;
        [DataMember]
        public virtual int SetLedType
        {
            get { return _setLedType; }
            set { _setLedType = value; }
        }

        private int _ledComAddr2 = 0;
        [DataMember]
        public virtual int LedCommAddr2
        {
            get { return _ledComAddr2; }
            set { _ledComAddr2 = value; }
        }

        private int _showType = 0;
        [DataMember]
        public virtual int ShowType
        {
            get { return _showType; }
            set { _showType = value; }
        }


        private int _stopSenonds = 0;
        [DataMember]
        public virtual int StopSenonds
        {
            get { return _stopSenonds; }
            set { _stopSenonds = value; }
        }

        private int _moveSpeed = 0;
        [DataMember]
        public virtual int MoveSpeed
        {
            get { return _moveSpeed; }
            set { _moveSpeed = value; }
        }

        private string _firstRowFixShow = "";
        [DataMember]
        public virtual string FirstRowFixShow
        {
            get { return _firstRowFixShow; }
            set { _firstRowFixShow = value; }
        }

        private string _secondRowFixShow = "";
        [DataMember]
        public virtual string SecondRowFixShow
        {
            get { return _secondRowFixShow; }
            set { _secondRowFixShow = value; }
        }


        private string _firstShow1 = "";
        [DataMember]
        public virtual string FirstShow1
        {
            get { return _firstShow1; }
            set { _firstShow1 = value; }
        }

        private string _firstSpaceTag1 = "";
        [DataMember]
        public virtual string FirstSpaceTag1
        {
            get { return _firstSpaceTag1; }
            set { _firstSpaceTag1 = value; }
        }


        private int _firstSpaceSelect1 = 0;
        [DataMember]
        public virtual int FirstSpaceSelect1
        {
            get { return _firstSpaceSelect1; }
            set { _firstSpaceSelect1 = value; }
        }

        private string _firstShow2 = "";
        [DataMember]
        public virtual string FirstShow2
        {
            get { return _firstShow2; }
            set { _firstShow2 = value; }
        }

        private string _firstSpaceTag2 = "";
        [DataMember]
        public virtual string FirstSpaceTag2
        {
            get { return _firstSpaceTag2; }
            set { _firstSpaceTag2 = value; }
        }

        private int _firstSpaceSelect2 = 0;
        [DataMember]
        public virtual int FirstSpaceSelect2
        {
            get { return _firstSpaceSelect2; }
            set { _firstSpaceSelect2 = value; }
        }

        private string _firstShow3 = "";
        [DataMember]
        public virtual string FirstShow3
        {
            get { return _firstShow3; }
            set { _firstShow3 = value; }
        }

        private string _secondShow1 = "";
        [DataMember]
        public virtual string SecondShow1
        {
            get { return _secondShow1; }
            set { _secondShow1 = value; }
        }

        private string _secondSpaceTag1 = "";
        [DataMember]
        public virtual string SecondSpaceTag1
        {
            get { return _secondSpaceTag1; }
            set { _secondSpaceTag1 = value; }
        }

        private int _secondSpaceSelect1 = 0;
        [DataMember]
        public virtual int SecondSpaceSelect1
        {
            get { return _secondSpaceSelect1; }
            set { _secondSpaceSelect1 = value; }
        }

        private string _secondShow2 = "";
        [DataMember]
        public virtual string SecondShow2
        {
            get { return _secondShow2; }
            set { _secondShow2 = value; }
        }

        private string _secondSpaceTag2 = "";
        [DataMember]
        public virtual string SecondSpaceTag2
        {
            get { return _secondSpaceTag2; }
            set { _secondSpaceTag2 = value; }
        }

        private int _secondSpaceSelect2 = 0;
        [DataMember]
        public virtual int SecondSpaceSelect2
        {
            get { return _secondSpaceSelect2; }
            set { _secondSpaceSelect2 = value; }
        }

        private string _secondShow3 = "";
        [DataMember]
        public virtual string SecondShow3
        {
            get { return _secondShow3; }
            set { _secondShow3 = value; }
        }

        private string _leftShow = "";
        [DataMember]
        public virtual string LeftShow
        {
            get { return _leftShow; }
            set { _leftShow = value; }
        }

        private string _rightShow = "";
        [DataMember]
        public virtual string RightShow
        {
            get { return _rightShow; }
            set { _rightShow = value; }
        }

        private int _arrowtoLeft = 0;
        [DataMember]
        public virtual int ArrowToLeft
        {
            get { return _arrowtoLeft; }
            set { _arrowtoLeft = value; }
        }
		#endregion

		#region Private Members

		/// <summary>
		/// These fields start at 0 or null; ConvertEntity overwrites only those whose key converts.
		/// </summary>
		private int _autoid;
		private string _ledno;
		private string _nodeno;
		private int _nodeplace;
		private string _ledname;
		private int _arrowaspect;
		private int _arrowcolor;
		private int _arrowaction;
		private int _ledx;
		private int _ledy;
		private int _angle;
		private int _ledtype;
		private int _ledcom;
		private string _showinfo;
		private int _ledcomaddr;
        private int _ledreserve;
        private int _ledalarm;
        private int _connectdevtype;
        private int _pid;

        /// <summary>
        /// These four start as "" and 0, so a row lacking the LedIP, UserName, PW or Port columns
        /// leaves them empty rather than null.
        /// </summary>
        private string _ledip = "";
        private string _username = "";
        private string _pw = "";
        private int _port = 0;

        [DataMember]
		public string LedIP
		{
			get { return _ledip; }
			set { _ledip = value; }
		}

        [DataMember]
        public string UserName
		{
			get { return _username; }
			set { _username = value; }
		}

        [DataMember]
        public string PW
		{
			get { return _pw; }
			set { _pw = value; }
		}

        [DataMember]
        public int Port
		{
			get { return _port; }
			set { _port = value; }
		}


        /// <summary>
        /// ConvertEntity always assigns IsGroupLed and falls back to false on any failure.
        /// </summary>
        [DataMember]
        public bool IsGroupLed { get; set; }
        
        /// <summary>
        /// Groups has no DataMember, so it is outside the data contract. It is null on an object
        /// made by the parameterless constructor.
        /// </summary>
        public List<string> Groups { get; set; }

        /// <summary>
        /// RemainCarNum is not read from the row; it stays 0 until a caller assigns it.
        /// </summary>
        [DataMember]
        public int RemainCarNum { get; set; }
        [DataMember]
        public int TotalSpace { get; set; }
        [DataMember]
        public int IsShowSpace { get; set; }
		#endregion

	}
}
