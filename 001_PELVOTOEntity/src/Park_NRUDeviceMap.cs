/*
 * Maps one IO device record (IP, two channel indices, type, server IP, port and audit fields) from
 * either a data reader or a DataRow. Unlike the Hashtable-based entities, both constructors cast
 * each column directly with no try blocks. The columns must therefore exist, be non-null and have
 * exactly the expected types, or construction throws. The two constructors repeat the same
 * mapping, so a column change has to be made in both.
 */
using System;
using System.Data;


namespace PELVOTO.Entity
{
	/// <summary>
	/// NRU设备IO口与整机映射
	/// </summary>
	[Serializable]
	public class Park_NRUDeviceMap
	{
		private int _autoid;
		private string _ip;
		private int _channel0;
		private int _channel1;
		private int _type;
		private int _coperid;
		private DateTime _cdatetime;
		private int _lmoperid;
		private DateTime _lmdatetime;
		private string _serverip;
		private int _port;

		public Park_NRUDeviceMap()
		{}

		public Park_NRUDeviceMap(System.Data.IDataReader dr)
		{
			 // (int) unboxes, so the column must hold Int32. A bigint column (boxed long) or a
			 // smallint column (boxed short) throws InvalidCastException.
			 _autoid = (int)dr["AutoID"];
			// A DBNull in IP or ServerIp cannot be cast to string and throws, so these columns
			// cannot be null.
			_ip= (string)dr["IP"]; 
			_channel0= (int)dr["Channel0"]; 
			_channel1= (int)dr["Channel1"]; 
			_type= (int)dr["Type"]; 
			_coperid= (int)dr["COperID"]; 
			// Date columns must come back as DateTime. A text column holding a date throws rather
			// than being parsed.
			_cdatetime = (DateTime)dr["CDateTime"]; 
			_lmoperid= (int)dr["LMOperID"]; 
			_lmdatetime = (DateTime)dr["LMDateTime"]; 
			_serverip= (string)dr["ServerIp"]; 
			_port= (int)dr["Port"]; 

		}

        public Park_NRUDeviceMap(DataRow dr)
		{
			 // Same casts and failure cases as the reader constructor, reading by column name from
			 // the DataRow.
			 _autoid = (int)dr["AutoID"];
			_ip= (string)dr["IP"]; 
			_channel0= (int)dr["Channel0"]; 
			_channel1= (int)dr["Channel1"]; 
			_type= (int)dr["Type"]; 
			_coperid= (int)dr["COperID"]; 
			_cdatetime = (DateTime)dr["CDateTime"]; 
			_lmoperid= (int)dr["LMOperID"]; 
			_lmdatetime = (DateTime)dr["LMDateTime"]; 
			_serverip= (string)dr["ServerIp"]; 
			_port= (int)dr["Port"]; 

		}
		
		
		
		/// <summary>
		/// 设备ID
		/// </summary>
		public virtual int AutoID
		{
			get{ return _autoid;}
			set{ _autoid=value;}
		}
		/// <summary>
		/// IO设备IP
		/// </summary>
		public virtual string IP
		{
			get{ return _ip;}
			set{ _ip=value;}
		}
		/// <summary>
		/// IO通道IN1的索引
		/// </summary>
		public virtual int Channel0
		{
			get{ return _channel0;}
			set{ _channel0=value;}
		}
		/// <summary>
		/// IO通道IN2的索引
		/// </summary>
		public virtual int Channel1
		{
			get{ return _channel1;}
			set{ _channel1=value;}
		}
		/// <summary>
		/// 设备类型
		/// </summary>
		public virtual int Type
		{
			get{ return _type;}
			set{ _type=value;}
		}
		public virtual int COperID
		{
			get{ return _coperid;}
			set{ _coperid=value;}
		}
		/// <summary>
		/// 记录创建时间
		/// </summary>
		public virtual DateTime CDateTime
		{
			get{ return _cdatetime;}
			set{ _cdatetime=value;}
		}
		public virtual int LMOperID
		{
			get{ return _lmoperid;}
			set{ _lmoperid=value;}
		}
		/// <summary>
		/// 记录最近修改时间
		/// </summary>
		public virtual DateTime LMDateTime
		{
			get{ return _lmdatetime;}
			set{ _lmdatetime=value;}
		}
		/// <summary>
		/// 人脸识别机所连接的主服务器IP
		/// </summary>
		public virtual string ServerIp
		{
			get{ return _serverip;}
			set{ _serverip=value;}
		}
		/// <summary>
		/// 程序监听端口
		/// </summary>
		public virtual int Port
		{
			get{ return _port;}
			set{ _port=value;}
		}		
	
	}
}
