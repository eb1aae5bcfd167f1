/*
 * Holds a probe's number, the node it connects to and its port position on that node, loaded from
 * either a data reader row or a DataRow.
 */
using System;
using System.Data;

namespace TordeNia.ParkLotSystem.Entity
{
    /// <summary>
    /// 探头信息
    /// </summary>
    [Serializable]
    public class PLS_ProbeInfo 
    {
        public PLS_ProbeInfo()
        { }
        public PLS_ProbeInfo(IDataReader dr)
        {
            // All four columns are required. They are cast with no DBNull check, so a NULL throws
            // InvalidCastException, and AutoID and NodePlace must come back as exact Int32 values.
            _autoid=(int)dr["AutoID"];
			_probeno =(string)dr["ProbeNo"];
			_nodeno=(string)dr["NodeNo"];
            _nodeplace =(int)dr["NodePlace"];
        }
        public PLS_ProbeInfo(DataRow dr)
        {
            _autoid = (int)dr["AutoID"];
            _probeno = (string)dr["ProbeNo"];
            _nodeno = (string)dr["NodeNo"];
            _nodeplace = (int)dr["NodePlace"];
        }
		#region Model
	    private int _autoid;
		private string _probeno;
		private string _nodeno;
		private int _nodeplace;
		/// <summary>
		/// 自动编号
		/// </summary>
		public int AutoID
		{
			set{ _autoid=value;}
			get{return _autoid;}
		}

		/// <summary>
		/// 探头编号
		/// </summary>
		public string ProbeNo
		{
			set{ _probeno=value;}
			get{return _probeno;}
		}
		/// <summary>
		/// 探头连接节点编号
		/// </summary>
		public string NodeNo
		{
			set{ _nodeno=value;}
			get{return _nodeno;}
		}
		/// <summary>
		/// 探头连接端口
		/// </summary>
		public int NodePlace
		{
			set{ _nodeplace=value;}
			get{return _nodeplace;}
		}
		#endregion Model
    }
}
