using System;
using System.Collections;
using System.Data;
using System.Collections.Generic;
namespace MELTERIA.Entity
{
	/// 这个类是用来描述表在程序中的映射
	/// <summary>
    /// 备注：NCP出入记录：Acss_IORecord
	/// </summary>
	[Serializable]
	public class Acss_IORecord
	{
		#region Model
		private long _autoid;
		private string _controllerno;
		private int _doorno;
		private string _cardid;
		private int _cardmaterial;
		private DateTime _iodatetime;
		private int _openmode;
		private DateTime _collectdatetime;
		private int _operid;

		public Acss_IORecord()
		{}
        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="dr">树</param>
		public Acss_IORecord(Hashtable dr)
		{
		    ConvertEntity(dr);
		}
        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="dr"></param>
		public Acss_IORecord(IDataReader dr)
		{
		    Hashtable hr = new Hashtable();
		    for(int i =0; i < dr.FieldCount;i++)
		    {
		        // Unlike the other entities, this one has no try blocks in ConvertEntity, so a
		        // conversion failure from any column propagates out of the constructor.
		        hr.Add(dr.GetName(i), dr[i]);
		    }
            ConvertEntity(hr);
		}
        /// <summary>
        /// 通过DataTable的数据集生成类的列表
        /// </summary>
        /// <param name="dt"></param>
        public static IList<Acss_IORecord> GetList(DataTable dt)
	    {
	        // Returns an empty list, not null, for a table with no rows.
	        IList<Acss_IORecord> theDataList = new List<Acss_IORecord>();
		    for(int i = 0;i < dt.Rows.Count; i++)
		    {
                Hashtable dr = new Hashtable();
		        foreach(DataColumn dc in dt.Columns)
                {
                    dr.Add(dc.ColumnName,dt.Rows[i][dc.ColumnName]);
                }
		        theDataList.Add(new Acss_IORecord(dr));
		    }
	        return theDataList;
	    }
        /// <summary>
        /// 实体转换
        /// </summary>
        /// <param name="dr">树</param>
	    public void ConvertEntity(Hashtable dr)
	    {
            // A real null, which is what a missing key returns, or a DBNull cell in a numeric or
            // date column maps to the default, so it never reaches Convert.
            _autoid = dr["AutoID"] == null || dr["AutoID"] is DBNull ? 0 : Convert.ToInt64(dr["AutoID"]);
            _controllerno = dr["ControllerNo"] == null ? null : dr["ControllerNo"].ToString();
            // Values are converted directly, without going through a string, so no culture is
            // involved for numbers already typed as numbers.
            _doorno = dr["DoorNo"] == null || dr["DoorNo"] is DBNull ? 0 : Convert.ToInt32(dr["DoorNo"]);
            _cardid = dr["CardID"] == null ? null : dr["CardID"].ToString();
            _cardmaterial = dr["CardMaterial"] == null || dr["CardMaterial"] is DBNull ? 0 : Convert.ToInt32(dr["CardMaterial"]);
            // The value is converted directly rather than reparsed from text. A stored DateTime
            // keeps its exact value, and a missing key or NULL cell gives DateTime.MinValue.
            _iodatetime = dr["IODateTime"] == null || dr["IODateTime"] is DBNull ? DateTime.MinValue : Convert.ToDateTime(dr["IODateTime"]);
            _openmode = dr["OpenMode"] == null || dr["OpenMode"] is DBNull ? 0 : Convert.ToInt32(dr["OpenMode"]);
            _collectdatetime = dr["CollectDateTime"] == null || dr["CollectDateTime"] is DBNull ? DateTime.MinValue : Convert.ToDateTime(dr["CollectDateTime"]);
            _operid = dr["OperID"] == null || dr["OperID"] is DBNull ? 0 : Convert.ToInt32(dr["OperID"]);
	    }
		#endregion Model
		#region PublicEntity
        /// <summary>
        /// 错误项编号
        /// </summary>
		public virtual long AutoID
		{
			set{ _autoid=value;}
			get{return _autoid;}
		}
        /// <summary>
        /// NCP编号
        /// </summary>
        public virtual string ControllerNo
        {
            set { _controllerno = value; }
            get { return _controllerno; }
        }
        /// <summary>
        /// 读头序号
        /// </summary>
        public virtual int DoorNo
        {
            set { _doorno = value; }
            get { return _doorno; }
        }
        /// <summary>
        /// 用户卡编号
        /// </summary>
        public virtual string CardID
        {
            set { _cardid = value; }
            get { return _cardid; }
        }
        /// <summary>
        /// 卡介质(1-IC卡，2-M1卡，3-人脸，4-指纹,5-条码,6-二维码,8-M1卡)
        /// </summary>
        public virtual int CardMaterial
        {
            set { _cardmaterial = value; }
            get { return _cardmaterial; }
        }
        /// <summary>
        /// 出入时间
        /// </summary>
        public virtual DateTime IODateTime
        {
            set { _iodatetime = value; }
            get { return _iodatetime; }
        }
        /// <summary>
        /// 开门方式
        /// </summary>
        public virtual int OpenMode
        {
            set { _openmode = value; }
            get { return _openmode; }
        }
        /// <summary>
        /// 入库时间
        /// </summary>
        public virtual DateTime CollectDateTime
        {
            set { _collectdatetime = value; }
            get { return _collectdatetime; }
        }
        /// <summary>
        /// 操作员，0-卡有效,1-卡无效,2-超时间
        /// </summary>
        public virtual int OperID
        {
            set { _operid = value; }
            get { return _operid; }
        }
        #endregion PublicEntity
	}
}
