/*
 * Builds an entity holding a device's network address, port, login and audit fields from a
 * database row. The IDataReader constructor and GetList copy each row into a Hashtable keyed by
 * column name. ConvertEntity then reads each column in its own try block, so one bad column does
 * not stop the others. Numeric and date columns are parsed from their text, while text columns are
 * cast directly.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;

namespace ALROREN.AM.Entity
{
#region Acss_CameraSet
[Serializable]
public class Acss_CameraSet
{
    #region Constructors

    public Acss_CameraSet() {}

    public Acss_CameraSet(Hashtable dr)
    {
        ConvertEntity(dr);
    }


    /// <summary>
    /// Reads the current row only; a duplicate column name in the result makes Hashtable.Add throw
    /// before any field is set.
    /// </summary>
    public Acss_CameraSet(IDataReader dr)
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
    /// 根据DataTable得到相应的Acss_CameraSet对象列表
    /// </summary>
    /// <param name="dt">DataTable</param>
    /// <returns>List</returns>
    public static IList<Acss_CameraSet> GetList(DataTable dt)
    {
        IList<Acss_CameraSet> list = new List<Acss_CameraSet>();

        // An empty DataTable yields an empty list; each row gets its own Hashtable and entity.
        for (int i = 0; i < dt.Rows.Count; i++)
        {
            Hashtable drTable = new Hashtable();
            foreach (DataColumn dr in dt.Columns)
            {
                drTable.Add(dr.ColumnName, dt.Rows[i][dr.ColumnName]);
            }
            list.Add(new Acss_CameraSet(drTable));
        }
        return list;
    }


    public void ConvertEntity(Hashtable dr)
    {
        // AutoID is read as Int32 here, so a value above 2147483647 overflows; the exception is
        // swallowed and AutoID stays 0 on a new object.
        try { _autoid = Convert.ToInt32(dr["AutoID"].ToString()); }
        catch {}
        // A direct cast behaves differently from ToString: a DBNull value throws
        // InvalidCastException and leaves the field unchanged, while a missing key yields null and
        // sets the field to null.
        try { _no = (string)dr["No"]; }
        catch {}
        try { _name = (string)dr["Name"]; }
        catch {}
        try { _ip = (string)dr["IP"]; }
        catch {}
        try { _username = (string)dr["UserName"]; }
        catch {}
        try { _password = (string)dr["Password"]; }
        catch {}
        // An empty or non-numeric Port, such as the empty text of DBNull, fails to parse and
        // leaves Port at 0 on a new object.
        try { _port = Convert.ToInt32(dr["Port"].ToString()); }
        catch {}
        try { _remark = (string)dr["Remark"]; }
        catch {}
        try { _coperid = Convert.ToInt32(dr["COperID"].ToString()); }
        catch {}
        // Dates round-trip through text in the current culture, so a value such as 10:15:30.250
        // comes back as 10:15:30 with the milliseconds dropped.
        try { _cdatetime = Convert.ToDateTime(dr["CDateTime"].ToString()); }
        catch {}
        try { _lmoperid = Convert.ToInt32(dr["LMOperID"].ToString()); }
        catch {}
        try { _lmdatetime = Convert.ToDateTime(dr["LMDateTime"].ToString()); }
        catch {}
    }
    #region Private Members

    private int _autoid;
    private string _no;
    private string _name;
    private string _ip;
    private string _username;
    private string _password;
    private int _port;
    private string _remark;
    private int _coperid;
    private DateTime _cdatetime;
    private int _lmoperid;
    private DateTime _lmdatetime;
    
    #endregion

    #region Public Members

    public virtual int AutoID
    {
        get { return _autoid; }
        set { _autoid = value;}
    }
    public virtual string No
    {
        get { return _no; }
        set { _no = value;}
    }
    public virtual string Name
    {
        get { return _name; }
        set { _name = value;}
    }
    public virtual string IP
    {
        get { return _ip; }
        set { _ip = value;}
    }
    public virtual string UserName
    {
        get { return _username; }
        set { _username = value;}
    }
    public virtual string Password
    {
        get { return _password; }
        set { _password = value;}
    }
    public virtual int Port
    {
        get { return _port; }
        set { _port = value;}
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
