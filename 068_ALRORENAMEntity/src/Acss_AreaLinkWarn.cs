/*
 * Turns one database row into an entity holding an identifier, an area, a controller and a door
 * number. Rows from an IDataReader or a DataTable are first copied into a Hashtable keyed by
 * column name. ConvertEntity then parses each expected column into its field, and a column that is
 * absent or will not parse leaves that field at its previous value.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;

namespace ALROREN.AM.Entity
{
#region Acss_AreaLinkWarn
[Serializable]
public class Acss_AreaLinkWarn
{
    #region Constructors

    public Acss_AreaLinkWarn() {}

    public Acss_AreaLinkWarn(Hashtable dr)
    {
        ConvertEntity(dr);
    }


    /// <summary>
    /// Copies only the reader's current row, so Read must already have returned true; two result
    /// columns sharing a name make Hashtable.Add throw before any field is set.
    /// </summary>
    public Acss_AreaLinkWarn(IDataReader dr)
    {
        Hashtable drTable = new Hashtable();
        for (int i = 0; i < dr.FieldCount; i++)
        {
            drTable.Add(dr.GetName(i), dr[i]);
        }
        ConvertEntity(drTable);
    }
    #endregion

    /// <summary>
    /// 根据DataTable得到相应的Acss_AreaLinkWarn对象列表
    /// </summary>
    /// <param name="dt">DataTable</param>
    /// <returns>List</returns>
    public static IList<Acss_AreaLinkWarn> GetList(DataTable dt)
    {
        IList<Acss_AreaLinkWarn> list = new List<Acss_AreaLinkWarn>();

        for (int i = 0; i < dt.Rows.Count; i++)
        {
            Hashtable drTable = new Hashtable();
            foreach (DataColumn dr in dt.Columns)
            {
                drTable.Add(dr.ColumnName, dt.Rows[i][dr.ColumnName]);
            }
            list.Add(new Acss_AreaLinkWarn(drTable));
        }
        return list;
    }


    public void ConvertEntity(Hashtable dr)
    {
        // ToString turns DBNull into an empty string, which fails to parse, and a missing key
        // gives null, which throws; in both cases the empty catch keeps the field's old value.
        try { _autoid = Convert.ToInt64(dr["AutoID"].ToString()); }
        catch {}
        try { _areaid = Convert.ToInt32(dr["AreaID"].ToString()); }
        catch {}
        try { _controllerno = dr["ControllerNo"].ToString(); }
        catch {}
        try { _doorno = Convert.ToInt32(dr["DoorNo"].ToString()); }
        catch {}
    }
    #region Private Members

    private long _autoid;
    private int _areaid;
    private string _controllerno;
    private int _doorno;
    
    #endregion

    #region Public Members

    public virtual long AutoID
    {
        get { return _autoid; }
        set { _autoid = value;}
    }
    public virtual int AreaID
    {
        get { return _areaid; }
        set { _areaid = value;}
    }
    public virtual string ControllerNo
    {
        get { return _controllerno; }
        set { _controllerno = value;}
    }
    public virtual int DoorNo
    {
        get { return _doorno; }
        set { _doorno = value;}
    }
    #endregion
}

#endregion
} //ALROREN.AM.Entity
