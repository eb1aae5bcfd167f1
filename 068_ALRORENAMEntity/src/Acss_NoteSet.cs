/*
 * Builds an entity from a database row. It holds a controller's message type and text, a date
 * range, a daily time window, day-of-week flags, download state and audit fields. Rows from an
 * IDataReader or a DataTable are copied into a Hashtable keyed by column name and passed to
 * ConvertEntity, which parses every column from its text form inside its own try block. A column
 * that is missing, null or unparsable leaves its field unchanged, so a new object shows 0, false,
 * null or DateTime.MinValue for it.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;

namespace ALROREN.AM.Entity
{
#region Acss_NoteSet
[Serializable]
public class Acss_NoteSet
{
    #region Constructors

    public Acss_NoteSet() {}

    public Acss_NoteSet(Hashtable dr)
    {
        ConvertEntity(dr);
    }


    /// <summary>
    /// Reads the reader's current row only; duplicate column names in the result make Hashtable.Add
    /// throw, and then no field is set.
    /// </summary>
    public Acss_NoteSet(IDataReader dr)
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
    /// 根据DataTable得到相应的Acss_NoteSet对象列表
    /// </summary>
    /// <param name="dt">DataTable</param>
    /// <returns>List</returns>
    public static IList<Acss_NoteSet> GetList(DataTable dt)
    {
        // Returns an empty list for a table with no rows; each row is copied into a fresh
        // Hashtable before conversion.
        IList<Acss_NoteSet> list = new List<Acss_NoteSet>();

        for (int i = 0; i < dt.Rows.Count; i++)
        {
            Hashtable drTable = new Hashtable();
            foreach (DataColumn dr in dt.Columns)
            {
                // Column names within one DataTable are distinct strings, so Add cannot meet a
                // duplicate key here, unlike the IDataReader path.
                drTable.Add(dr.ColumnName, dt.Rows[i][dr.ColumnName]);
            }
            list.Add(new Acss_NoteSet(drTable));
        }
        return list;
    }


    public void ConvertEntity(Hashtable dr)
    {
        try { _autoid = Convert.ToInt64(dr["AutoID"].ToString()); }
        catch {}
        try { _controllerno = dr["ControllerNo"].ToString(); }
        catch {}
        // NoteType is parsed as Int32 from text, so a value such as 10 parses, whereas the empty
        // text of DBNull throws and leaves 0.
        try { _notetype = Convert.ToInt32(dr["NoteType"].ToString()); }
        catch {}
        try { _message = dr["Message"].ToString(); }
        catch {}
        // StDate and EndDate are read independently, and nothing here checks that the start comes
        // before the end.
        try { _stdate = Convert.ToDateTime(dr["StDate"].ToString()); }
        catch {}
        try { _enddate = Convert.ToDateTime(dr["EndDate"].ToString()); }
        catch {}
        // Convert.ToBoolean on a string accepts only True or False, ignoring case. A bool column
        // gives True and parses, but an integer column holding 1 gives the text 1, which throws,
        // so IsAll stays false.
        try { _isall = Convert.ToBoolean(dr["IsAll"].ToString()); }
        catch {}
        try { _onceaday = Convert.ToBoolean(dr["OnceADay"].ToString()); }
        catch {}
        // StTime and EndTime are stored as full DateTime values; if the column holds a TimeSpan
        // such as 08:30:00, its text parses to the current date at 08:30.
        try { _sttime = Convert.ToDateTime(dr["StTime"].ToString()); }
        catch {}
        try { _endtime = Convert.ToDateTime(dr["EndTime"].ToString()); }
        catch {}
        // The seven weekday flags parse independently, so if one column fails, that day keeps its
        // previous value while the others are still updated.
        try { _monday = Convert.ToBoolean(dr["Monday"].ToString()); }
        catch {}
        try { _tuesday = Convert.ToBoolean(dr["Tuesday"].ToString()); }
        catch {}
        try { _wednesday = Convert.ToBoolean(dr["Wednesday"].ToString()); }
        catch {}
        try { _thursday = Convert.ToBoolean(dr["Thursday"].ToString()); }
        catch {}
        try { _friday = Convert.ToBoolean(dr["Friday"].ToString()); }
        catch {}
        try { _saturday = Convert.ToBoolean(dr["Saturday"].ToString()); }
        catch {}
        try { _sunday = Convert.ToBoolean(dr["Sunday"].ToString()); }
        catch {}
        try { _remark = dr["Remark"].ToString(); }
        catch {}
        try { _coperid = Convert.ToInt32(dr["COperID"].ToString()); }
        catch {}
        try { _cdatetime = Convert.ToDateTime(dr["CDateTime"].ToString()); }
        catch {}
        try { _lmoperid = Convert.ToInt32(dr["LMOperID"].ToString()); }
        catch {}
        try { _lmdatetime = Convert.ToDateTime(dr["LMDateTime"].ToString()); }
        catch {}
        // Dates are re-parsed from their text in the current culture, so milliseconds are dropped,
        // and a null DownloadTime leaves DateTime.MinValue on a new object.
        try { _downloadtime = Convert.ToDateTime(dr["DownloadTime"].ToString()); }
        catch {}
        // DownloadFlag is read last, and like the other flags it stays false on a new object
        // unless the column text is True.
        try { _downloadflag = Convert.ToBoolean(dr["DownloadFlag"].ToString()); }
        catch {}
    }
    #region Private Members

    /// <summary>
    /// Fields start at their type defaults, which ConvertEntity overwrites only for columns that
    /// parse.
    /// </summary>
    private long _autoid;
    private string _controllerno;
    private int _notetype;
    private string _message;
    private DateTime _stdate;
    private DateTime _enddate;
    private bool _isall;
    private bool _onceaday;
    private DateTime _sttime;
    private DateTime _endtime;
    private bool _monday;
    private bool _tuesday;
    private bool _wednesday;
    private bool _thursday;
    private bool _friday;
    private bool _saturday;
    private bool _sunday;
    private string _remark;
    private int _coperid;
    private DateTime _cdatetime;
    private int _lmoperid;
    private DateTime _lmdatetime;
    private DateTime _downloadtime;
    private bool _downloadflag;
    
    #endregion

    #region Public Members

    public virtual long AutoID
    {
        get { return _autoid; }
        set { _autoid = value;}
    }
    public virtual string ControllerNo
    {
        get { return _controllerno; }
        set { _controllerno = value;}
    }
    /// <summary>
    /// 语音类型(10重复报警语音数据 11布撤防成功 12布防失败 13撤防失败 14火警解除失败 15火警 16火警解除 20远程开门成功 21远程开门失败 22远程关门成功 23远程关门失败 30远程常开开门成功 31远程常开开门失败 32远程常开常闭成功 33远程常开常闭失败 24远程关闭开门成功 25远程关闭关门失败 26远程取消常开成功 27远程取消常开失败 36远程取消常闭成功 37远程取消常闭失败 40按钮进入)
    /// </summary>
    public virtual int NoteType
    {
        get { return _notetype; }
        set { _notetype = value;}
    }
    /// <summary>
    /// 语音内容
    /// </summary>
    public virtual string Message
    {
        get { return _message; }
        set { _message = value;}
    }
    /// <summary>
    /// 开始日期
    /// </summary>
    public virtual DateTime StDate
    {
        get { return _stdate; }
        set { _stdate = value;}
    }
    /// <summary>
    /// 结束日期
    /// </summary>
    public virtual DateTime EndDate
    {
        get { return _enddate; }
        set { _enddate = value;}
    }
    /// <summary>
    /// 是否全天
    /// </summary>
    public virtual bool IsAll
    {
        get { return _isall; }
        set { _isall = value;}
    }
    /// <summary>
    /// 是否只有一次（控制器只有一次播报时间 设定开始和结束时间，但只播报一次）
    /// </summary>
    public virtual bool OnceADay
    {
        get { return _onceaday; }
        set { _onceaday = value;}
    }
    /// <summary>
    /// 开始时间
    /// </summary>
    public virtual DateTime StTime
    {
        get { return _sttime; }
        set { _sttime = value;}
    }
    /// <summary>
    /// 结束时间
    /// </summary>
    public virtual DateTime EndTime
    {
        get { return _endtime; }
        set { _endtime = value;}
    }
    /// <summary>
    /// 星期一
    /// </summary>
    public virtual bool Monday
    {
        get { return _monday; }
        set { _monday = value;}
    }
    /// <summary>
    /// 星期二
    /// </summary>
    public virtual bool Tuesday
    {
        get { return _tuesday; }
        set { _tuesday = value;}
    }
    /// <summary>
    /// 星期三
    /// </summary>
    public virtual bool Wednesday
    {
        get { return _wednesday; }
        set { _wednesday = value;}
    }
    /// <summary>
    /// 星期四
    /// </summary>
    public virtual bool Thursday
    {
        get { return _thursday; }
        set { _thursday = value;}
    }
    /// <summary>
    /// 星期五
    /// </summary>
    public virtual bool Friday
    {
        get { return _friday; }
        set { _friday = value;}
    }
    /// <summary>
    /// 星期六
    /// </summary>
    public virtual bool Saturday
    {
        get { return _saturday; }
        set { _saturday = value;}
    }
    /// <summary>
    /// 星期日
    /// </summary>
    public virtual bool Sunday
    {
        get { return _sunday; }
        set { _sunday = value;}
    }
    /// <summary>
    /// 备注
    /// </summary>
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
    /// <summary>
    /// 下载时间：实际下载到控制器的时间
    /// </summary>
    public virtual DateTime DownloadTime
    {
        get { return _downloadtime; }
        set { _downloadtime = value;}
    }
    public virtual bool DownloadFlag
    {
        get { return _downloadflag; }
        set { _downloadflag = value;}
    }
    #endregion
}

#endregion
} //ALROREN.AM.Entity
