/*
 * Holds one stored audio announcement row: an ID, an announcement number, a file name and the raw
 * file bytes. Construction from a Hashtable, from the current IDataReader row or from each
 * DataTable row through GetList ends in ConvertEntity, which fills each field inside its own
 * try/catch.
 */
using System;
using System.Collections.Generic;	
using System.Data;
using System.Collections;

namespace PELVOTO.Entity
{
	/// <summary>
	/// 语音播报记录
	/// </summary>
	[Serializable]
	public class Pub_AudioFile
	{   
		public Pub_AudioFile()
		{}

		public Pub_AudioFile(Hashtable dr)
		{
			ConvertEntity(dr);
		}

		
		public Pub_AudioFile(IDataReader dr)
		{
			Hashtable ht = new Hashtable();
			for (int i = 0; i < dr.FieldCount; i++)
			{
				ht.Add(dr.GetName(i), dr[i]);
			}
			ConvertEntity(ht);
		}


		public static IList<Pub_AudioFile> GetList(DataTable dt)
		{
			IList<Pub_AudioFile> list = new List<Pub_AudioFile>();
			for (int i = 0; i < dt.Rows.Count; i++)
			{
				Hashtable ht = new Hashtable();
				foreach (DataColumn dc in dt.Columns) { ht.Add(dc.ColumnName, dt.Rows[i][dc.ColumnName]); }
				list.Add(new Pub_AudioFile(ht));
			}
			return list;
		}

		/// <summary>
		/// Convert Entity
		/// </summary>
		/// <param name="dr"></param>
		/// <returns></returns>
		public void ConvertEntity(Hashtable dr)
		{
			try { _audoid = Convert.ToInt32(dr["AudoId"].ToString()); } catch { }
			// These use direct casts rather than ToString. A missing key yields null, and a DBNull
			// value fails the cast and leaves the field null. A column of any other type also
			// fails the cast and leaves the field unchanged.
			try { _audiono = (string)dr["AudioNo"]; } catch { }
			try { _filename = (string)dr["FileName"]; } catch { }
			try { _fileinfo = (byte[])dr["FileInfo"]; } catch { }
		}
		#region Public Properties
		/// <summary>
		/// AudoId
		///</summary> 
		public virtual int AudoId
		{
			get{return _audoid;}
			set{ _audoid=value;}
		}
		private int _audoid; 
		/// <summary>
		/// 播报编号
		///</summary> 
		public virtual string AudioNo
		{
			get{return _audiono;}
			set{ _audiono=value;}
		}
		private string _audiono; 
		/// <summary>
		/// 播报文件名 格式：播报编号_流水号.WAV
		///</summary> 
		public virtual string FileName
		{
			// Nothing in this class checks that the name follows the format described in the
			// summary.
			get{return _filename;}
			set{ _filename=value;}
		}
		private string _filename; 
		/// <summary>
		/// FileInfo
		///</summary> 
		public virtual byte[] FileInfo
		{
			get{return _fileinfo;}
			set{ _fileinfo=value;}
		}
		private byte[] _fileinfo; 
		#endregion
		
	
	}
}
