/*
 * Holds a group record (ID, name, remark, creator and last-modifier IDs and times) and fills it
 * from data rows. The Hashtable, current IDataReader row and per-row DataTable paths all reduce a
 * row to a Hashtable keyed by column name and pass it to ConvertEntity.
 */
using System;
using System.Data;
using System.Collections;
using System.Collections.Generic;

namespace MELTERIA.Entity
{
[Serializable]
public class Acss_TimeSectM
{
#region Model
public Acss_TimeSectM() {}

public Acss_TimeSectM(Hashtable dr)
{
	ConvertEntity(dr);
}

public Acss_TimeSectM(IDataReader dr)
{
	Hashtable _dtmp = new Hashtable();
	for (int i = 0; i < dr.FieldCount; i++)
	{
		_dtmp.Add(dr.GetName(i), dr[i]);
	}
	ConvertEntity(_dtmp);
}

public static IList<Acss_TimeSectM> GetList(DataTable dt)
{
	IList<Acss_TimeSectM> ls = new List<Acss_TimeSectM>();
	for (int i = 0; i < dt.Rows.Count; i++)
	{
		Hashtable dr = new Hashtable();
		foreach (DataColumn dc in dt.Columns)
		{
			dr.Add(dc.ColumnName, dt.Rows[i][dc.ColumnName]);
		}
		ls.Add(new Acss_TimeSectM(dr));
	}
	return ls;
}
public void ConvertEntity(Hashtable dr)
{
 // Each column sits in its own try block. A missing key gives null, whose ToString throws, and
 // DBNull gives empty text, which Convert.ToInt32 rejects. Either case leaves the field at its
 // prior value, 0 when new.
 try{ _groupid= Convert.ToInt32(dr["GroupID"].ToString());}catch{};
 try{ _groupname=dr["GroupName"].ToString();}catch{};
 try{ _remark=dr["Remark"].ToString();}catch{};
 try{ _coperid= Convert.ToInt32(dr["COperID"].ToString());}catch{};
 // The date round-trips through current-culture text, which drops fractions of a second.
 try{ _cdatetime= Convert.ToDateTime(dr["CDateTime"].ToString());}catch{};
 try{ _lmoperid= Convert.ToInt32(dr["LMOperID"].ToString());}catch{};
 try{ _lmdatetime= Convert.ToDateTime(dr["LMDateTime"].ToString());}catch{};
}
private int _groupid;
public virtual int GroupID
{
	get{return _groupid;}
	set{ _groupid = value;  }
}
private string _groupname;
public virtual string GroupName
{
	get{return _groupname;}
	set{ _groupname = value;  }
}
private string _remark;
public virtual string Remark
{
	get{return _remark;}
	set{ _remark = value;  }
}
private int _coperid;
public virtual int COperID
{
	get{return _coperid;}
	set{ _coperid = value;  }
}
private DateTime _cdatetime;
public virtual DateTime CDateTime
{
	get{return _cdatetime;}
	set{ _cdatetime = value;  }
}
private int _lmoperid;
public virtual int LMOperID
{
	get{return _lmoperid;}
	set{ _lmoperid = value;  }
}
private DateTime _lmdatetime;
public virtual DateTime LMDateTime
{
	get{return _lmdatetime;}
	set{ _lmdatetime = value;  }
}
#endregion Model

}
}
