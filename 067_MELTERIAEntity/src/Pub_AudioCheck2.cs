/*
 * Holds one check record keyed by an audio number, with checker, memo, pass flags and SMS text and
 * time, and fills it from data rows. The Hashtable, IDataReader and DataTable entry points all
 * reduce a row to a Hashtable keyed by column name. They pass it to ConvertEntity, which converts
 * each column in its own try block.
 */
using System;
using System.Data;
using System.Collections;
using System.Collections.Generic;

namespace MELTERIA.Entity
{
[Serializable]
public class Pub_AudioCheck2
{
#region Model
public Pub_AudioCheck2() {}

public Pub_AudioCheck2(Hashtable dr)
{
	ConvertEntity(dr);
}

/// <summary>
/// Reads only the row the reader is on, so the caller must already have called Read and got true;
/// the reader is not advanced. A repeated column name makes Hashtable.Add throw out of the
/// constructor.
/// </summary>
public Pub_AudioCheck2(IDataReader dr)
{
	Hashtable _dtmp = new Hashtable();
	for (int i = 0; i < dr.FieldCount; i++)
	{
		_dtmp.Add(dr.GetName(i), dr[i]);
	}
	ConvertEntity(_dtmp);
}

public static IList<Pub_AudioCheck2> GetList(DataTable dt)
{
	IList<Pub_AudioCheck2> ls = new List<Pub_AudioCheck2>();
	for (int i = 0; i < dt.Rows.Count; i++)
	{
		Hashtable dr = new Hashtable();
		foreach (DataColumn dc in dt.Columns)
		{
			dr.Add(dc.ColumnName, dt.Rows[i][dc.ColumnName]);
		}
		ls.Add(new Pub_AudioCheck2(dr));
	}
	return ls;
}
public void ConvertEntity(Hashtable dr)
{
 try{ _autoid= Convert.ToInt32(dr["AutoId"].ToString());}catch{};
 // Text columns here are cast, not converted. A missing key yields null and overwrites the field
 // with null, while DBNull throws InvalidCastException and the field keeps its prior value.
 try{ _audiono=(string)dr["AudioNo"];}catch{};
 try{ _checkportno=(string)dr["CheckPortNo"];}catch{};
 try{ _checkperson= Convert.ToInt32(dr["CheckPerson"].ToString());}catch{};
 try{ _checkmemo=(string)dr["CheckMemo"];}catch{};
 // Convert.ToBoolean accepts only the text True or False in any case. A bit column produces that
 // text, but a value of 1 fails and the flag stays false.
 try{ _haschecked= Convert.ToBoolean(dr["HasChecked"].ToString());}catch{};
 try{ _checkpass= Convert.ToBoolean(dr["CheckPass"].ToString());}catch{};
 try{ _hassendsms= Convert.ToBoolean(dr["HasSendSms"].ToString());}catch{};
 try{ _hasgetsms= Convert.ToBoolean(dr["HasGetSms"].ToString());}catch{};
 try{ _sms=(string)dr["Sms"];}catch{};
 try{ _smstime=(string)dr["SmsTime"];}catch{};
}
///<summary>
///自动编号
///</summary>
private int _autoid;
public virtual int AutoId
{
	get{return _autoid;}
	set{ _autoid = value;  }
}
///<summary>
///留声编号
///</summary>
private string _audiono;
public virtual string AudioNo
{
	get{return _audiono;}
	set{ _audiono = value;  }
}
///<summary>
///核对库口编号
///</summary>
private string _checkportno;
public virtual string CheckPortNo
{
	get{return _checkportno;}
	set{ _checkportno = value;  }
}
///<summary>
///核对人员
///</summary>
private int _checkperson;
public virtual int CheckPerson
{
	get{return _checkperson;}
	set{ _checkperson = value;  }
}
///<summary>
///核对备注
///</summary>
private string _checkmemo;
public virtual string CheckMemo
{
	get{return _checkmemo;}
	set{ _checkmemo = value;  }
}
///<summary>
///是否已核对
///</summary>
private bool _haschecked;
public virtual bool HasChecked
{
	get{return _haschecked;}
	set{ _haschecked = value;  }
}
///<summary>
///核对是否通过
///</summary>
private bool _checkpass;
public virtual bool CheckPass
{
	get{return _checkpass;}
	set{ _checkpass = value;  }
}
///<summary>
///是否已发送短信
///</summary>
private bool _hassendsms;
public virtual bool HasSendSms
{
	get{return _hassendsms;}
	set{ _hassendsms = value;  }
}
///<summary>
///是否已读取短信
///</summary>
private bool _hasgetsms;
public virtual bool HasGetSms
{
	get{return _hasgetsms;}
	set{ _hasgetsms = value;  }
}
///<summary>
///短信内容
///</summary>
private string _sms;
public virtual string Sms
{
	get{return _sms;}
	set{ _sms = value;  }
}
///<summary>
///短信时间
///</summary>
private string _smstime;
public virtual string SmsTime
{
	get{return _smstime;}
	set{ _smstime = value;  }
}
#endregion Model

}
}
