/*
 * Extends FloorModel for room rows: room columns fill the base identity members, while floor
 * columns go into separate FloorID, FloorNo, FloorCode, FloorSeqNo and FloorKey properties
 * alongside the uptown, building and cell members inherited from FloorModel. Row-based
 * constructors chain to the parameterless one, which runs FloorModel's and so sets CID to 3 before
 * overriding it with 5, and then call this class's ConvertEntity, which hides FloorModel's.
 * RoomFullName builds a path that includes the floor level.
 */
using System;
using System.Data;
using System.Collections.Generic;

namespace TordeNia.CardSystem.Role.Entity
{
/// <summary>
/// 房间信息
/// </summary>	
public class RoomModel:FloorModel
{

    /// <summary>
    /// Alias over the inherited StructType, so setting one changes the other;
    /// Pub_UptownStruct.ConvertEntity also fills StructType from LivingSituationType when CID is 5.
    /// </summary>
    public virtual int LivingSituationType
    {
        get
        {
            return StructType;
        }
        set
        {
            StructType = value;
        }
    }

    public virtual string RoomFullName
    {
        get
        {
            // Same joining as FloorFullName with FloorNo inserted before the room name; for
            // example Uptown "A", Building "1", empty Cells, FloorNo "3" and FullName "301" give
            // "A->1->3->301".
            string fullname = this.Uptown;
            if (!String.IsNullOrEmpty(this.Building))
            {
                fullname = fullname + "->" + this.Building;
            }
            if (!String.IsNullOrEmpty(this.Cells))
            {
                fullname = fullname + "->" + this.Cells;
            }
            if (!String.IsNullOrEmpty(this.FloorNo))
            {
                fullname = fullname + "->" + this.FloorNo;
            }
            if (!String.IsNullOrEmpty(this.FullName))
            {
                fullname = fullname + "->" + this.FullName;
            }
            return fullname;
        }
    }

    public virtual int FloorID
    {
        get;
        set;
    }

    public virtual string FloorNo
    {
        get;
        set;
    }

    public virtual string FloorCode
    {
        get;
        set;
    }

    public virtual int FloorSeqNo
    {
        get;
        set;
    }

    public virtual int FloorKey
    {
        get;
        set;
    }

    public RoomModel()
    {
        this.CID = 5;
    }
    /// <summary>
    /// Runs FloorModel's parameterless constructor first, so CID is 3 until the source's CID is
    /// copied. Unlike FloorModel's copy constructor it copies Longitude, Latitude and StructType
    /// but not ModuleID.
    /// </summary>
    public RoomModel(Pub_UptownStruct uptownStruct)
    {
        this.AutoID = uptownStruct.AutoID;
        this.FullName = uptownStruct.FullName;
        this.PID = uptownStruct.PID;
        this.CID = uptownStruct.CID;
        this.Code = uptownStruct.Code;
        this.ObjectID = uptownStruct.ObjectID;
        this.Longitude = uptownStruct.Longitude;
        this.Latitude = uptownStruct.Latitude;
        this.StructType = uptownStruct.StructType;
        this.Remark = uptownStruct.Remark;
    }
    #region Common method
    public RoomModel(System.Collections.Hashtable dr)
        : this()
    {
        this.ConvertEntity(dr);
    }

    public RoomModel(System.Data.IDataReader dr)
        : this()
    {
        // Copies only the reader's current record; duplicate column names make Hashtable.Add
        // throw.
        System.Collections.Hashtable ht = new System.Collections.Hashtable();
        for (int i = 0; i < dr.FieldCount; i++)
        {
            ht.Add(dr.GetName(i), dr[i]);
        }
        this.ConvertEntity(ht);
    }

    public static System.Collections.Generic.IList<RoomModel> GetRoomList(System.Data.DataTable dt)
    {
        // One RoomModel per row, each starting with CID 5; an empty table returns an empty list.
        System.Collections.Generic.IList<RoomModel> result = new System.Collections.Generic.List<RoomModel>();
        for (int i = 0; i < dt.Rows.Count; i++)
        {
            System.Collections.Hashtable ht = new System.Collections.Hashtable();
            foreach (System.Data.DataColumn dc in dt.Columns)
            {
                ht.Add(dc.ColumnName, dt.Rows[i][dc.ColumnName]);
            }

            result.Add(new RoomModel(ht));
        }

        return result;
    }

    /// <summary>
    /// Every listed column is read with no ContainsKey check: an absent column reads as null,
    /// passes the DBNull test and is stored as 0 or an empty string, and only DBNull leaves a
    /// member unchanged. Conversion errors are not caught. ObjectID and ModuleID are not set here,
    /// so they stay 0 on a new object.
    /// </summary>
    public void ConvertEntity(System.Collections.Hashtable row)
    {
        if (DBNull.Value != row["RoomID"])
            this.AutoID = Convert.ToInt32(row["RoomID"]);

        if (DBNull.Value != row["PID"])
            this.PID = Convert.ToInt32(row["PID"]);

        if (DBNull.Value != row["Room"])
            this.FullName = Convert.ToString(row["Room"]);

        if (DBNull.Value != row["RoomCode"])
            this.Code = Convert.ToString(row["RoomCode"]);

        // Sets StructType through the alias, so a non-null LivingSituationType replaces any
        // earlier StructType.
        if (DBNull.Value != row["LivingSituationType"])
            this.LivingSituationType = Convert.ToInt32(row["LivingSituationType"]);



        if (DBNull.Value != row["UptownID"])
            this.UptownID = Convert.ToInt32(row["UptownID"]);

        if (DBNull.Value != row["Uptown"])
            this.Uptown = Convert.ToString(row["Uptown"]);

        if (DBNull.Value != row["UptownCode"])
            this.UptownCode = Convert.ToString(row["UptownCode"]);

        if (DBNull.Value != row["BuildID"])
            this.BuildID = Convert.ToInt32(row["BuildID"]);

        if (DBNull.Value != row["Building"])
            this.Building = Convert.ToString(row["Building"]);

        if (DBNull.Value != row["BuildingCode"])
            this.BuildingCode = Convert.ToString(row["BuildingCode"]);

        // Floor columns go to the floor properties, not to AutoID, FullName or Code as in
        // FloorModel.ConvertEntity; RoomFullName reads FloorNo from here.
        if (DBNull.Value != row["FloorID"])
            this.FloorID = Convert.ToInt32(row["FloorID"]);

        if (DBNull.Value != row["FloorNo"])
            this.FloorNo = Convert.ToString(row["FloorNo"]);

        if (DBNull.Value != row["FloorCode"])
            this.FloorCode = Convert.ToString(row["FloorCode"]);

        if (DBNull.Value != row["FloorSeqNo"])
            this.FloorSeqNo = Convert.ToInt32(row["FloorSeqNo"]);


        if (DBNull.Value != row["FloorKey"])
            this.FloorKey = Convert.ToInt32(row["FloorKey"]);

        if (DBNull.Value != row["CellID"])
            this.CellID = Convert.ToInt32(row["CellID"]);

        if (DBNull.Value != row["Cells"])
            this.Cells = Convert.ToString(row["Cells"]);

        if (DBNull.Value != row["CellCode"])
            this.CellCode = Convert.ToString(row["CellCode"]);

        if (DBNull.Value != row["HouseType"])
            this.HouseType = Convert.ToInt32(row["HouseType"]);

        if (DBNull.Value != row["HouseUse"])
            this.HouseUse = Convert.ToInt32(row["HouseUse"]);

        if (DBNull.Value != row["HouseRightType"])
            this.HouseRightType = Convert.ToInt32(row["HouseRightType"]);

        if (DBNull.Value != row["OwnerName"])
            this.OwnerName = Convert.ToString(row["OwnerName"]);

        if (DBNull.Value != row["OwnerCountry"])
            this.OwnerCountry = Convert.ToInt32(row["OwnerCountry"]);

        if (DBNull.Value != row["OwnerIdentityType"])
            this.OwnerIdentityType = Convert.ToInt32(row["OwnerIdentityType"]);

        if (DBNull.Value != row["OwnerIdentityNo"])
            this.OwnerIdentityNo = Convert.ToString(row["OwnerIdentityNo"]);

        if (DBNull.Value != row["OwnerPhone"])
            this.OwnerPhone = Convert.ToString(row["OwnerPhone"]);
    }
    #endregion Common method


}
}
