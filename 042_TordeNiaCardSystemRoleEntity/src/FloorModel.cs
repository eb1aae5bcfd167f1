/*
 * Maps floor-level rows onto the shared structure entity Pub_UptownStruct, renaming floor columns
 * onto its base members and adding the parent uptown, building and cell identifiers. The Hashtable
 * and reader constructors chain to the parameterless one, so CID starts at 3, then pass a
 * column-name Hashtable to ConvertEntity; a reader record or each DataTable row is first copied
 * into such a Hashtable. ConvertEntity here hides the base method, so it runs only when called
 * through a FloorModel reference. FloorFullName joins the loaded names into a path.
 */
using System;
using System.Data;
using System.Collections.Generic;

namespace TordeNia.CardSystem.Role.Entity
{
/// <summary>
/// 楼层信息
/// </summary>	
public class FloorModel:Pub_UptownStruct
{
    public FloorModel()
    {
        // ConvertEntity never writes CID, so objects built from rows keep this 3.
        this.CID = 3;
    }
    /// <summary>
    /// Does not chain to the parameterless constructor, so CID ends up as the source's value rather
    /// than 3; PIDS, coordinates, owner fields and the uptown, building and cell members are not
    /// copied and stay null or 0.
    /// </summary>
    public FloorModel(Pub_UptownStruct uptownStruct)
    {
        this.AutoID = uptownStruct.AutoID;
        this.FullName = uptownStruct.FullName;
        this.PID = uptownStruct.PID;
        this.CID = uptownStruct.CID;
        this.Code = uptownStruct.Code;
        this.ObjectID = uptownStruct.ObjectID;
        this.ModuleID = uptownStruct.ModuleID;
        this.Remark = uptownStruct.Remark;
    }
    #region Common method
    public FloorModel(System.Collections.Hashtable dr)
        : this()
    {
        this.ConvertEntity(dr);
    }

    public FloorModel(System.Data.IDataReader dr)
        : this()
    {
        // Reads only the reader's current record, so the caller must already have advanced it with
        // Read; Hashtable.Add throws ArgumentException if two columns share a name.
        System.Collections.Hashtable ht = new System.Collections.Hashtable();
        for (int i = 0; i < dr.FieldCount; i++)
        {
            ht.Add(dr.GetName(i), dr[i]);
        }
        this.ConvertEntity(ht);
    }

    public static System.Collections.Generic.IList<FloorModel> GetFloorList(System.Data.DataTable dt)
    {
        // Builds one FloorModel per row in table order; an empty table yields an empty list.
        System.Collections.Generic.IList<FloorModel> result = new System.Collections.Generic.List<FloorModel>();
        for (int i = 0; i < dt.Rows.Count; i++)
        {
            System.Collections.Hashtable ht = new System.Collections.Hashtable();
            foreach (System.Data.DataColumn dc in dt.Columns)
            {
                ht.Add(dc.ColumnName, dt.Rows[i][dc.ColumnName]);
            }

            result.Add(new FloorModel(ht));
        }

        return result;
    }

    /// <summary>
    /// A column absent from the Hashtable reads as null, which passes the DBNull check, so Convert
    /// stores 0 for ints and an empty string for strings; only DBNull leaves a member untouched.
    /// Conversion errors, such as a non-numeric FloorID, are not caught and reach the caller. Floor
    /// columns land on base members: FloorID to AutoID, FloorNo to FullName, FloorCode to Code,
    /// FloorSeqNo to ObjectID and FloorKey to ModuleID.
    /// </summary>
    public void ConvertEntity(System.Collections.Hashtable row)
    {
        if (DBNull.Value != row["FloorID"])
            this.AutoID = Convert.ToInt32(row["FloorID"]);

        if (DBNull.Value != row["PID"])
            this.PID = Convert.ToInt32(row["PID"]);

        if (DBNull.Value != row["FloorNo"])
            this.FullName = Convert.ToString(row["FloorNo"]);

        if (DBNull.Value != row["FloorCode"])
            this.Code = Convert.ToString(row["FloorCode"]);

        if (DBNull.Value != row["FloorSeqNo"])
            this.ObjectID = Convert.ToInt32(row["FloorSeqNo"]);

        if (DBNull.Value != row["FloorKey"])
            this.ModuleID = Convert.ToInt32(row["FloorKey"]);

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

        if (DBNull.Value != row["CellID"])
            this.CellID = Convert.ToInt32(row["CellID"]);

        if (DBNull.Value != row["Cells"])
            this.Cells = Convert.ToString(row["Cells"]);

        if (DBNull.Value != row["CellCode"])
            this.CellCode = Convert.ToString(row["CellCode"]);
    }
    #endregion Common method

    #region Model
    /// <summary>
    /// Parent location fields, filled only by ConvertEntity or the setters; the copy constructor
    /// leaves them at null or 0.
    /// </summary>
    private int _uptownId;
    private string _uptown;
    private string _uptownCode;
    private int _buildId;
    private string _building;
    private string _buildingCode;
    private int _cellsID;
    private string _cells;
    private string _cellsCode;
    public virtual int UptownID
    {
        set { _uptownId = value; }
        get { return _uptownId; }
    }
    public virtual string Uptown
    {
        set { _uptown = value; }
        get { return _uptown; }
    }
    public virtual string UptownCode
    {
        set { _uptownCode = value; }
        get { return _uptownCode; }
    }
    public virtual int BuildID
    {
        set { _buildId = value; }
        get { return _buildId; }
    }
    public virtual string Building
    {
        set { _building = value; }
        get { return _building; }
    }
    public virtual string BuildingCode
    {
        set { _buildingCode = value; }
        get { return _buildingCode; }
    }
    public virtual int CellID
    {
        set { _cellsID = value; }
        get { return _cellsID; }
    }
    public virtual string Cells
    {
        set { _cells = value; }
        get { return _cells; }
    }
    public virtual string CellCode
    {
        set { _cellsCode = value; }
        get { return _cellsCode; }
    }

    /// <summary>
    /// Starts from Uptown and appends "-&gt;" plus each non-empty Building, Cells and FullName in
    /// that order; for example Uptown "A", Building "1", empty Cells and FullName "3" give
    /// "A-&gt;1-&gt;3". A null Uptown concatenates as empty, so the result can begin with "-&gt;".
    /// </summary>
    public virtual string FloorFullName
    {
        get
        {
            string fullname = this.Uptown;
            if (!String.IsNullOrEmpty(this.Building))
            {
                fullname = fullname + "->" + this.Building;
            }
            if (!String.IsNullOrEmpty(this.Cells))
            {
                fullname = fullname + "->" + this.Cells;
            }
            if (!String.IsNullOrEmpty(this.FullName))
            {
                fullname = fullname + "->" + this.FullName;
            }
            return fullname;
        }
    }
    #endregion Model
}
}
