/*
 * Holds one self-service workstation row: identity and network columns, header and footer text,
 * many int columns named by cash or coin, in or out and amount, audit columns, and a group of
 * nullable columns. Two constructors read the same columns by name, one from an IDataReader and
 * one from a DataRow. Neither has a try/catch, so a failure on any column propagates and no object
 * is built. Columns from ATMID through ChargeWorkStationNo go straight into fields; the rest are
 * first checked against DBNull and then set through the virtual properties. The two constructors
 * differ only in what CurrentState holds when its column is DBNull.
 */
namespace PELVOTO.Entity
{
    using System;
    using System.Data;

    /// <summary>
    /// Binary serialization covers all the private fields below, so renaming or retyping one
    /// changes the serialized form.
    /// </summary>
    [Serializable]
    public class Park_SelfServiceWorkStation
    {
        /// <summary>
        /// _atmid through _chargeworkstationno are filled from columns that both constructors read
        /// unconditionally.
        /// </summary>
        private int _atmid;
        private string _workstationno;
        private int _deviceid;
        private int _siteid;
        private string _ip;
        private int _addr;
        private string _header;
        private string _footer;
        /// <summary>
        /// _cash_in_100 through _coin_out_05 hold the values of the matching Cash_* and Coin_* int
        /// columns. In the DataRow constructor a DBNull in any of them throws instead of giving 0.
        /// </summary>
        private int _cash_in_100;
        private int _cash_in_50;
        private int _cash_in_20;
        private int _cash_in_10;
        private int _cash_in_5;
        private int _cash_in_2;
        private int _cash_in_1;
        private int _cash_in_05;
        private int _coin_in_1;
        private int _coin_in_05;
        private int _cash_out_100;
        private int _cash_out_50;
        private int _cash_out_20;
        private int _cash_out_10;
        private int _cash_out_5;
        private int _cash_out_2;
        private int _cash_out_1;
        private int _cash_out_05;
        private int _coin_out_1;
        private int _coin_out_05;
        private string _remark;
        private int _coperid;
        private DateTime _cdatetime;
        private int _lmoperid;
        private DateTime _lmdatetime;
        /// <summary>
        /// _tolloperid and _chargeworkstationno are the last columns read unconditionally; every
        /// column after them is treated as nullable.
        /// </summary>
        private int _tolloperid;
        private string _chargeworkstationno;
        /// <summary>
        /// _cash_in_u through _currentstate come from nullable columns. When a column is DBNull the
        /// field keeps its default of 0 or null, except _currentstate in the IDataReader
        /// constructor.
        /// </summary>
        private int _cash_in_u;
        private int _coin_out_u_1;
        private int _coin_out_u_05;
        private int _cash_out_l_20;
        private int _cash_out_l_10;
        private int _cash_out_l_5;
        private int _coin_out_l_1;
        private int _coin_out_l_05;
        private string _workname;
        private string _vernumber;
        private int _currentstate;

        /// <summary>
        /// All fields start at 0, null or DateTime.MinValue, and CurrentState is 0 here, as in the
        /// DataRow constructor.
        /// </summary>
        public Park_SelfServiceWorkStation()
        {
        }

        /// <summary>
        /// Reads the reader's current row, so Read() must already have returned true. Every column
        /// named here must exist in the result set, nullable ones included, because each is looked
        /// up by name before any DBNull test; a missing column makes the indexer throw.
        /// </summary>
        public Park_SelfServiceWorkStation(IDataReader dr)
        {
            // Each required column passes through To<int>() or To<string>() and then an explicit
            // cast; an exception from either step ends construction.
            this._atmid = (int) dr["ATMID"].To<int>();
            this._workstationno = (string) dr["WorkStationNo"].To<string>();
            this._deviceid = (int) dr["DeviceID"].To<int>();
            this._siteid = (int) dr["SiteID"].To<int>();
            this._ip = (string) dr["IP"].To<string>();
            this._addr = (int) dr["Addr"].To<int>();
            this._header = (string) dr["Header"].To<string>();
            this._footer = (string) dr["Footer"].To<string>();
            this._cash_in_100 = (int) dr["Cash_In_100"].To<int>();
            this._cash_in_50 = (int) dr["Cash_In_50"].To<int>();
            this._cash_in_20 = (int) dr["Cash_In_20"].To<int>();
            this._cash_in_10 = (int) dr["Cash_In_10"].To<int>();
            this._cash_in_5 = (int) dr["Cash_In_5"].To<int>();
            this._cash_in_2 = (int) dr["Cash_In_2"].To<int>();
            this._cash_in_1 = (int) dr["Cash_In_1"].To<int>();
            this._cash_in_05 = (int) dr["Cash_In_05"].To<int>();
            this._coin_in_1 = (int) dr["Coin_In_1"].To<int>();
            this._coin_in_05 = (int) dr["Coin_In_05"].To<int>();
            this._cash_out_100 = (int) dr["Cash_Out_100"].To<int>();
            this._cash_out_50 = (int) dr["Cash_Out_50"].To<int>();
            this._cash_out_20 = (int) dr["Cash_Out_20"].To<int>();
            this._cash_out_10 = (int) dr["Cash_Out_10"].To<int>();
            this._cash_out_5 = (int) dr["Cash_Out_5"].To<int>();
            this._cash_out_2 = (int) dr["Cash_Out_2"].To<int>();
            this._cash_out_1 = (int) dr["Cash_Out_1"].To<int>();
            this._cash_out_05 = (int) dr["Cash_Out_05"].To<int>();
            this._coin_out_1 = (int) dr["Coin_Out_1"].To<int>();
            this._coin_out_05 = (int) dr["Coin_Out_05"].To<int>();
            this._remark = (string) dr["Remark"].To<string>();
            this._coperid = (int) dr["COperID"].To<int>();
            // Both audit DateTime columns are read unconditionally, like the id columns above
            // them.
            this._cdatetime = (DateTime) dr["CDateTime"].To<DateTime>();
            this._lmoperid = (int) dr["LMOperID"].To<int>();
            this._lmdatetime = (DateTime) dr["LMDateTime"].To<DateTime>();
            this._tolloperid = (int) dr["TollOperID"].To<int>();
            this._chargeworkstationno = (string) dr["ChargeWorkStationNo"].To<string>();
            // From here on, each column is compared with DBNull.Value before it is read, so a null
            // leaves the property at its default instead of failing.
            if (dr["Cash_In_U"] != DBNull.Value)
            {
                // The nullable values go through the virtual property setters rather than the
                // fields, so a subclass that overrides a setter has its override run during this
                // constructor, before its own constructor body.
                this.Cash_In_U = (int) dr["Cash_In_U"].To<int>();
            }
            if (dr["Coin_Out_U_1"] != DBNull.Value)
            {
                this.Coin_Out_U_1 = (int) dr["Coin_Out_U_1"].To<int>();
            }
            if (dr["Coin_Out_U_05"] != DBNull.Value)
            {
                this.Coin_Out_U_05 = (int) dr["Coin_Out_U_05"].To<int>();
            }
            if (dr["Cash_Out_L_20"] != DBNull.Value)
            {
                this.Cash_Out_L_20 = (int) dr["Cash_Out_L_20"].To<int>();
            }
            if (dr["Cash_Out_L_10"] != DBNull.Value)
            {
                this.Cash_Out_L_10 = (int) dr["Cash_Out_L_10"].To<int>();
            }
            if (dr["Cash_Out_L_5"] != DBNull.Value)
            {
                this.Cash_Out_L_5 = (int) dr["Cash_Out_L_5"].To<int>();
            }
            if (dr["Coin_Out_L_1"] != DBNull.Value)
            {
                this.Coin_Out_L_1 = (int) dr["Coin_Out_L_1"].To<int>();
            }
            if (dr["Coin_Out_L_05"] != DBNull.Value)
            {
                this.Coin_Out_L_05 = (int) dr["Coin_Out_L_05"].To<int>();
            }
            // A null WorkName leaves the property null rather than "", so callers reading it must
            // allow for null.
            if (dr["WorkName"] != DBNull.Value)
            {
                this.WorkName = (string) dr["WorkName"].To<string>();
            }
            if (dr["VerNumber"] != DBNull.Value)
            {
                this.VerNumber = (string) dr["VerNumber"].To<string>();
            }
            if (dr["CurrentState"] != DBNull.Value)
            {
                this.CurrentState = (int) dr["CurrentState"].To<int>();
            }
            else
            {
                // A DBNull CurrentState is replaced by the fixed value 0x3e7, so with this
                // constructor a null column reads as 0x3e7, not 0.
                this.CurrentState = 0x3e7;
            }
        }

        /// <summary>
        /// Uses direct unboxing casts, so the stored type of each required column must match
        /// exactly. An int field read from a long or short column, or a DBNull in any required
        /// column, throws InvalidCastException. A name missing from the row's table makes the
        /// DataRow indexer throw ArgumentException.
        /// </summary>
        public Park_SelfServiceWorkStation(DataRow dr)
        {
            this._atmid = (int) dr["ATMID"];
            this._workstationno = (string) dr["WorkStationNo"];
            this._deviceid = (int) dr["DeviceID"];
            this._siteid = (int) dr["SiteID"];
            // A DBNull IP, header, footer or remark throws InvalidCastException here instead of
            // becoming null, because DBNull cannot be cast to string.
            this._ip = (string) dr["IP"];
            this._addr = (int) dr["Addr"];
            this._header = (string) dr["Header"];
            this._footer = (string) dr["Footer"];
            this._cash_in_100 = (int) dr["Cash_In_100"];
            this._cash_in_50 = (int) dr["Cash_In_50"];
            this._cash_in_20 = (int) dr["Cash_In_20"];
            this._cash_in_10 = (int) dr["Cash_In_10"];
            this._cash_in_5 = (int) dr["Cash_In_5"];
            this._cash_in_2 = (int) dr["Cash_In_2"];
            this._cash_in_1 = (int) dr["Cash_In_1"];
            this._cash_in_05 = (int) dr["Cash_In_05"];
            this._coin_in_1 = (int) dr["Coin_In_1"];
            this._coin_in_05 = (int) dr["Coin_In_05"];
            this._cash_out_100 = (int) dr["Cash_Out_100"];
            this._cash_out_50 = (int) dr["Cash_Out_50"];
            this._cash_out_20 = (int) dr["Cash_Out_20"];
            this._cash_out_10 = (int) dr["Cash_Out_10"];
            this._cash_out_5 = (int) dr["Cash_Out_5"];
            this._cash_out_2 = (int) dr["Cash_Out_2"];
            this._cash_out_1 = (int) dr["Cash_Out_1"];
            this._cash_out_05 = (int) dr["Cash_Out_05"];
            this._coin_out_1 = (int) dr["Coin_Out_1"];
            this._coin_out_05 = (int) dr["Coin_Out_05"];
            this._remark = (string) dr["Remark"];
            this._coperid = (int) dr["COperID"];
            // Both DateTime columns must hold a DateTime value; a DBNull or a string date throws
            // rather than being parsed.
            this._cdatetime = (DateTime) dr["CDateTime"];
            this._lmoperid = (int) dr["LMOperID"];
            this._lmdatetime = (DateTime) dr["LMDateTime"];
            this._tolloperid = (int) dr["TollOperID"];
            this._chargeworkstationno = (string) dr["ChargeWorkStationNo"];
            // As in the IDataReader constructor, the nullable columns must still exist in the
            // table, since the indexer is called before the DBNull comparison.
            if (dr["Cash_In_U"] != DBNull.Value)
            {
                // The DataRow value is unboxed directly, so a non-null Cash_In_U of any type other
                // than int throws InvalidCastException even though the column is nullable.
                this.Cash_In_U = (int) dr["Cash_In_U"];
            }
            if (dr["Coin_Out_U_1"] != DBNull.Value)
            {
                this.Coin_Out_U_1 = (int) dr["Coin_Out_U_1"];
            }
            if (dr["Coin_Out_U_05"] != DBNull.Value)
            {
                this.Coin_Out_U_05 = (int) dr["Coin_Out_U_05"];
            }
            if (dr["Cash_Out_L_20"] != DBNull.Value)
            {
                this.Cash_Out_L_20 = (int) dr["Cash_Out_L_20"];
            }
            if (dr["Cash_Out_L_10"] != DBNull.Value)
            {
                this.Cash_Out_L_10 = (int) dr["Cash_Out_L_10"];
            }
            if (dr["Cash_Out_L_5"] != DBNull.Value)
            {
                this.Cash_Out_L_5 = (int) dr["Cash_Out_L_5"];
            }
            if (dr["Coin_Out_L_1"] != DBNull.Value)
            {
                this.Coin_Out_L_1 = (int) dr["Coin_Out_L_1"];
            }
            if (dr["Coin_Out_L_05"] != DBNull.Value)
            {
                this.Coin_Out_L_05 = (int) dr["Coin_Out_L_05"];
            }
            if (dr["WorkName"] != DBNull.Value)
            {
                this.WorkName = (string) dr["WorkName"];
            }
            if (dr["VerNumber"] != DBNull.Value)
            {
                this.VerNumber = (string) dr["VerNumber"];
            }
            // This test has no else branch, so a DBNull CurrentState leaves the field at 0, while
            // the IDataReader constructor stores 0x3e7 for the same row.
            if (dr["CurrentState"] != DBNull.Value)
            {
                this.CurrentState = (int) dr["CurrentState"];
            }
        }

        /// <summary>
        /// Plain get/set with no validation. ATMID and the other unconditionally read columns are
        /// written to fields directly, so an override of their virtual properties is not called
        /// during construction.
        /// </summary>
        public virtual int ATMID
        {
            get
            {
                return this._atmid;
            }
            set
            {
                this._atmid = value;
            }
        }

        public virtual int Cash_In_05
        {
            get
            {
                return this._cash_in_05;
            }
            set
            {
                this._cash_in_05 = value;
            }
        }

        public virtual int Cash_In_1
        {
            get
            {
                return this._cash_in_1;
            }
            set
            {
                this._cash_in_1 = value;
            }
        }

        public virtual int Cash_In_10
        {
            get
            {
                return this._cash_in_10;
            }
            set
            {
                this._cash_in_10 = value;
            }
        }

        public virtual int Cash_In_100
        {
            get
            {
                return this._cash_in_100;
            }
            set
            {
                this._cash_in_100 = value;
            }
        }

        public virtual int Cash_In_2
        {
            get
            {
                return this._cash_in_2;
            }
            set
            {
                this._cash_in_2 = value;
            }
        }

        public virtual int Cash_In_20
        {
            get
            {
                return this._cash_in_20;
            }
            set
            {
                this._cash_in_20 = value;
            }
        }

        public virtual int Cash_In_5
        {
            get
            {
                return this._cash_in_5;
            }
            set
            {
                this._cash_in_5 = value;
            }
        }

        public virtual int Cash_In_50
        {
            get
            {
                return this._cash_in_50;
            }
            set
            {
                this._cash_in_50 = value;
            }
        }

        /// <summary>
        /// Set by the constructors only when its column is non-null; otherwise it stays 0, which
        /// cannot be told apart from a stored 0.
        /// </summary>
        public virtual int Cash_In_U
        {
            get
            {
                return this._cash_in_u;
            }
            set
            {
                this._cash_in_u = value;
            }
        }

        public virtual int Cash_Out_05
        {
            get
            {
                return this._cash_out_05;
            }
            set
            {
                this._cash_out_05 = value;
            }
        }

        public virtual int Cash_Out_1
        {
            get
            {
                return this._cash_out_1;
            }
            set
            {
                this._cash_out_1 = value;
            }
        }

        public virtual int Cash_Out_10
        {
            get
            {
                return this._cash_out_10;
            }
            set
            {
                this._cash_out_10 = value;
            }
        }

        public virtual int Cash_Out_100
        {
            get
            {
                return this._cash_out_100;
            }
            set
            {
                this._cash_out_100 = value;
            }
        }

        public virtual int Cash_Out_2
        {
            get
            {
                return this._cash_out_2;
            }
            set
            {
                this._cash_out_2 = value;
            }
        }

        public virtual int Cash_Out_20
        {
            get
            {
                return this._cash_out_20;
            }
            set
            {
                this._cash_out_20 = value;
            }
        }

        public virtual int Cash_Out_5
        {
            get
            {
                return this._cash_out_5;
            }
            set
            {
                this._cash_out_5 = value;
            }
        }

        public virtual int Cash_Out_50
        {
            get
            {
                return this._cash_out_50;
            }
            set
            {
                this._cash_out_50 = value;
            }
        }

        /// <summary>
        /// Like the other _L_ and _U_ counters, this value comes from a nullable column and
        /// defaults to 0 when that column is DBNull.
        /// </summary>
        public virtual int Cash_Out_L_10
        {
            get
            {
                return this._cash_out_l_10;
            }
            set
            {
                this._cash_out_l_10 = value;
            }
        }

        public virtual int Cash_Out_L_20
        {
            get
            {
                return this._cash_out_l_20;
            }
            set
            {
                this._cash_out_l_20 = value;
            }
        }

        public virtual int Cash_Out_L_5
        {
            get
            {
                return this._cash_out_l_5;
            }
            set
            {
                this._cash_out_l_5 = value;
            }
        }

        public virtual int Coin_In_05
        {
            get
            {
                return this._coin_in_05;
            }
            set
            {
                this._coin_in_05 = value;
            }
        }

        public virtual int Coin_In_1
        {
            get
            {
                return this._coin_in_1;
            }
            set
            {
                this._coin_in_1 = value;
            }
        }

        public virtual int Coin_Out_05
        {
            get
            {
                return this._coin_out_05;
            }
            set
            {
                this._coin_out_05 = value;
            }
        }

        public virtual int Coin_Out_1
        {
            get
            {
                return this._coin_out_1;
            }
            set
            {
                this._coin_out_1 = value;
            }
        }

        public virtual int Coin_Out_L_05
        {
            get
            {
                return this._coin_out_l_05;
            }
            set
            {
                this._coin_out_l_05 = value;
            }
        }

        public virtual int Coin_Out_L_1
        {
            get
            {
                return this._coin_out_l_1;
            }
            set
            {
                this._coin_out_l_1 = value;
            }
        }

        public virtual int Coin_Out_U_05
        {
            get
            {
                return this._coin_out_u_05;
            }
            set
            {
                this._coin_out_u_05 = value;
            }
        }

        public virtual int Coin_Out_U_1
        {
            get
            {
                return this._coin_out_u_1;
            }
            set
            {
                this._coin_out_u_1 = value;
            }
        }

        public virtual int COperID
        {
            get
            {
                return this._coperid;
            }
            set
            {
                this._coperid = value;
            }
        }

        public virtual DateTime CDateTime
        {
            get
            {
                return this._cdatetime;
            }
            set
            {
                this._cdatetime = value;
            }
        }

        /// <summary>
        /// For a null column its value depends on which constructor built the object: 0x3e7 from
        /// the IDataReader constructor, and 0 from the DataRow or parameterless constructor.
        /// </summary>
        public virtual int CurrentState
        {
            get
            {
                return this._currentstate;
            }
            set
            {
                this._currentstate = value;
            }
        }

        public virtual int DeviceID
        {
            get
            {
                return this._deviceid;
            }
            set
            {
                this._deviceid = value;
            }
        }

        public virtual string Footer
        {
            get
            {
                return this._footer;
            }
            set
            {
                this._footer = value;
            }
        }

        public virtual string Header
        {
            get
            {
                return this._header;
            }
            set
            {
                this._header = value;
            }
        }

        /// <summary>
        /// Stored exactly as read or assigned; nothing checks its format.
        /// </summary>
        public virtual string IP
        {
            get
            {
                return this._ip;
            }
            set
            {
                this._ip = value;
            }
        }

        public virtual int LMOperID
        {
            get
            {
                return this._lmoperid;
            }
            set
            {
                this._lmoperid = value;
            }
        }

        public virtual DateTime LMDateTime
        {
            get
            {
                return this._lmdatetime;
            }
            set
            {
                this._lmdatetime = value;
            }
        }

        public virtual string Remark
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

        public virtual int SiteID
        {
            get
            {
                return this._siteid;
            }
            set
            {
                this._siteid = value;
            }
        }

        public virtual int TollOperID
        {
            get
            {
                return this._tolloperid;
            }
            set
            {
                this._tolloperid = value;
            }
        }

        /// <summary>
        /// VerNumber and WorkName are the only string properties that can be null after a data
        /// constructor without throwing, because their columns are DBNull-checked.
        /// </summary>
        public virtual string VerNumber
        {
            get
            {
                return this._vernumber;
            }
            set
            {
                this._vernumber = value;
            }
        }

        /// <summary>
        /// Addr is read unconditionally as an int, so a DataRow whose Addr column holds another
        /// numeric type throws.
        /// </summary>
        public virtual int Addr
        {
            get
            {
                return this._addr;
            }
            set
            {
                this._addr = value;
            }
        }

        public virtual string ChargeWorkStationNo
        {
            get
            {
                return this._chargeworkstationno;
            }
            set
            {
                this._chargeworkstationno = value;
            }
        }

        public virtual string WorkName
        {
            get
            {
                return this._workname;
            }
            set
            {
                this._workname = value;
            }
        }

        /// <summary>
        /// WorkStationNo is required in both constructors; on the DataRow path a DBNull value
        /// throws rather than becoming null.
        /// </summary>
        public virtual string WorkStationNo
        {
            get
            {
                return this._workstationno;
            }
            set
            {
                this._workstationno = value;
            }
        }
    }
}
