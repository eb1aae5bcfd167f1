/*
 * Holds one room record and fills it from a Hashtable, an IDataReader or a DataTable, each row
 * passed to ConvertEntity as a Hashtable keyed by column name. ConvertEntity sets each field in
 * its own try block, so a missing or unconvertible value leaves that field unchanged while the
 * rest still load. The numeric fields and the description fields are read from separate columns;
 * nothing here derives one from the other.
 */
using System;
using System.Collections;
using System.Data;
using System.Data.SqlClient;
using System.Collections.Generic;

namespace MELTERIA.Entity
{
	/// <summary>
    /// Entity class for Elev_RoomManage
	/// </summary>
	[Serializable]
	public class Elev_RoomManage
	{
		#region Variables

        private int _AutoId;
        private string _roomNumber;
        private int _frontAndBackDoorLimit;
        private string _frontAndBackDoorLimitDescription;
        private string _positionTypeDescription;
        private int _positionType;
        private string _struct;
        private string _elev;
		#endregion

		#region Constructors

        public Elev_RoomManage()
        {
        }
        public Elev_RoomManage(Hashtable dr)
        {
            ConvertEntity(dr);
        }

        public Elev_RoomManage(IDataReader dr)
        {
            Hashtable ht = new Hashtable();
            for (int i = 0; i < dr.FieldCount; i++)
            {
                ht.Add(dr.GetName(i), dr[i]);
            }
            ConvertEntity(ht);
        }
        public static IList<Elev_RoomManage> GetList(System.Data.DataTable dt)
        {
            IList<Elev_RoomManage> result = new List<Elev_RoomManage>();
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                Hashtable ht = new Hashtable();
                foreach (System.Data.DataColumn column in dt.Columns)
                {
                    ht.Add(column.ColumnName, dt.Rows[i][column.ColumnName]);
                }
                result.Add(new Elev_RoomManage(ht));
            }

            return result;
        }

        public void ConvertEntity(Hashtable dr)
        {
            // The key is "AutoID" while the property is AutoId. Hashtable keys match case, so a
            // column named AutoId would not be read.
            try { _AutoId = (Convert.ToInt32(dr["AutoID"].ToString())); }
            catch { }
            // Convert.ToString gives "" for both a missing key and a DBNull, so this line never
            // leaves RoomNumber null.
            try { _roomNumber = (Convert.ToString(dr["RoomNumber"])); }
            catch { }
            // Convert.ToInt32 returns 0 for a missing key, but a DBNull throws, and the field
            // keeps its earlier value.
            try { _frontAndBackDoorLimit = (Convert.ToInt32(dr["FrontAndBackDoorLimit"])); }
            catch { }
            try { _positionType = (Convert.ToInt32(dr["PositionType"])); }
            catch { }
            // The direct cast leaves null for a missing key. A DBNull, or a non-string value such
            // as an int, throws InvalidCastException and the field is left as it was.
            try { _frontAndBackDoorLimitDescription = ((string)dr["FrontAndBackDoorLimitDescription"]); }
            catch { }
            try { _positionTypeDescription = ((string)dr["PositionTypeDescription"]); }
            catch { }
            try { _struct = ((string)dr["Struct"]); }
            catch { }
            try { _elev = ((string)dr["Elev"]); }
            catch { }

        }

			#endregion
		#region Public Properties

        public virtual int AutoId
        {
            get { return _AutoId; }
            set { _AutoId = value; }
        }

        public virtual string RoomNumber
        {
            get { return _roomNumber; }
            set { _roomNumber = value; }
        }

        public virtual int FrontAndBackDoorLimit
        {
            get { return _frontAndBackDoorLimit; }
            set { _frontAndBackDoorLimit = value; }
        }

        public virtual string FrontAndBackDoorLimitDescription
        {
            get { return _frontAndBackDoorLimitDescription; }
            set { _frontAndBackDoorLimitDescription = value; }
        }

        public virtual string PositionTypeDescription
        {
            get { return _positionTypeDescription; }
            set { _positionTypeDescription = value; }
        }

        public virtual int PositionType
        {
            get { return _positionType; }
            set { _positionType = value; }
        }

        public virtual string Struct
        {
            get { return _struct; }
            set { _struct = value; }
        }

        public virtual string Elev
        {
            get { return _elev; }
            set { _elev = value; }
        }
		#endregion
	}
}
