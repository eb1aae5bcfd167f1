/*
 * Builds an entity for a named group with a remark and creation and last-change audit fields from
 * a database row. Rows arrive from an IDataReader or a DataTable and are copied into a Hashtable
 * keyed by column name. ConvertEntity then parses them field by field, and any failure is caught
 * and leaves that field as it was.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;

namespace ALROREN.AM.Entity
{
#region Acss_CtrlGroup
[Serializable]
public class Acss_CtrlGroup
{
    #region Constructors

    public Acss_CtrlGroup() {}

    /// <summary>
    /// Fields whose keys are absent from the Hashtable keep their defaults; key lookup is
    /// case-sensitive, so a column named groupid is not matched.
    /// </summary>
    public Acss_CtrlGroup(Hashtable dr)
    {
        ConvertEntity(dr);
    }


    public Acss_CtrlGroup(IDataReader dr)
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
    /// 根据DataTable得到相应的Acss_CtrlGroup对象列表
    /// </summary>
    /// <param name="dt">DataTable</param>
    /// <returns>List</returns>
    public static IList<Acss_CtrlGroup> GetList(DataTable dt)
    {
        IList<Acss_CtrlGroup> list = new List<Acss_CtrlGroup>();

        for (int i = 0; i < dt.Rows.Count; i++)
        {
            Hashtable drTable = new Hashtable();
            foreach (DataColumn dr in dt.Columns)
            {
                drTable.Add(dr.ColumnName, dt.Rows[i][dr.ColumnName]);
            }
            list.Add(new Acss_CtrlGroup(drTable));
        }
        return list;
    }


    /// <summary>
    /// Calling this on an existing object merges rather than replaces: only columns that parse
    /// overwrite fields, and the rest keep their earlier values.
    /// </summary>
    public void ConvertEntity(Hashtable dr)
    {
        try { _groupid = Convert.ToInt32(dr["GroupID"].ToString()); }
        catch {}
        // Text columns use ToString, so a DBNull value becomes an empty string rather than null,
        // while a missing key throws and leaves the field null on a new object.
        try { _groupname = dr["GroupName"].ToString(); }
        catch {}
        try { _remark = dr["Remark"].ToString(); }
        catch {}
        try { _coperid = Convert.ToInt32(dr["COperID"].ToString()); }
        catch {}
        try { _cdatetime = Convert.ToDateTime(dr["CDateTime"].ToString()); }
        catch {}
        // An empty LMOperID string, as produced from DBNull, fails to parse and leaves the field
        // at 0 on a new object.
        try { _lmoperid = Convert.ToInt32(dr["LMOperID"].ToString()); }
        catch {}
        try { _lmdatetime = Convert.ToDateTime(dr["LMDateTime"].ToString()); }
        catch {}
    }
    #region Private Members

    private int _groupid;
    private string _groupname;
    private string _remark;
    private int _coperid;
    private DateTime _cdatetime;
    private int _lmoperid;
    private DateTime _lmdatetime;
    
    #endregion

    #region Public Members

    public virtual int GroupID
    {
        get { return _groupid; }
        set { _groupid = value;}
    }
    public virtual string GroupName
    {
        get { return _groupname; }
        set { _groupname = value;}
    }
    public virtual string Remark
    {
        get { return _remark; }
        set { _remark = value;}
    }
    /// <summary>
    /// 创建人
    /// </summary>
    public virtual int COperID
    {
        get { return _coperid; }
        set { _coperid = value;}
    }
    /// <summary>
    /// 创建日期
    /// </summary>
    public virtual DateTime CDateTime
    {
        get { return _cdatetime; }
        set { _cdatetime = value;}
    }
    /// <summary>
    /// 最后修改人
    /// </summary>
    public virtual int LMOperID
    {
        get { return _lmoperid; }
        set { _lmoperid = value;}
    }
    /// <summary>
    /// 最后修改日期
    /// </summary>
    public virtual DateTime LMDateTime
    {
        get { return _lmdatetime; }
        set { _lmdatetime = value;}
    }
    #endregion
}

#endregion
} //ALROREN.AM.Entity
