/*
 * Carries one card row together with the display text a view adds: card numbers and IDs, material,
 * type and status codes and their names, and a balance. It also holds issue, start, expiry and
 * change times, related and elevator card numbers, a person's name and phones, two licence plates,
 * a second expiry date, lot name, clear reason and, when present, company, department and staff
 * remark. The Hashtable, IDataReader and DataTable paths all build a Hashtable keyed by column
 * name for ConvertEntity. Most columns load in their own try block, and the last three load only
 * when their key exists.
 */
using System;
using System.Data;
using System.Collections;
using System.Collections.Generic;

namespace MELTERIA.Entity
{
    [Serializable]
    public class VW_PubCardInfo 
    {
        #region Model
        public VW_PubCardInfo() { }

        public VW_PubCardInfo(Hashtable dr)
        {
            ConvertEntity(dr);
        }

        /// <summary>
        /// Copies only the current row, so Read must already have returned true. A repeated column
        /// name makes Hashtable.Add throw ArgumentException out of the constructor.
        /// </summary>
        public VW_PubCardInfo(IDataReader dr)
        {
            Hashtable _dtmp = new Hashtable();
            for (int i = 0; i < dr.FieldCount; i++)
            {
                _dtmp.Add(dr.GetName(i), dr[i]);
            }
            ConvertEntity(_dtmp);
        }

        /// <summary>
        /// Returns one entity per row in row order, and an empty list, not null, for a table with
        /// no rows. Each row gets its own Hashtable, so no state is shared between entities.
        /// </summary>
        public static IList<VW_PubCardInfo> GetList(DataTable dt)
        {
            IList<VW_PubCardInfo> ls = new List<VW_PubCardInfo>();
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                Hashtable dr = new Hashtable();
                foreach (DataColumn dc in dt.Columns)
                {
                    dr.Add(dc.ColumnName, dt.Rows[i][dc.ColumnName]);
                }
                ls.Add(new VW_PubCardInfo(dr));
            }
            return ls;
        }
        /// <summary>
        /// Text columns here use ToString, not a cast. DBNull becomes empty text, while a missing
        /// key throws inside the try and leaves the field untouched, null on a new object. So after
        /// loading from a table, empty text means the column was present but null, and null means
        /// the column was not there at all.
        /// </summary>
        public void ConvertEntity(Hashtable dr)
        {
            // AutoID parses as Int64, so identities past the Int32 range load. Text that is not a
            // whole number leaves it at its prior value.
            try { _autoid = Convert.ToInt64(dr["AutoID"].ToString()); }
            catch { };
            try { _cardno = dr["CardNo"].ToString(); }
            catch { };
            try { _cardid = dr["CardID"].ToString(); }
            catch { };
             
            try { _numno = dr["NumNo"].ToString(); }
            catch { };
            try { _userno = dr["UserNo"].ToString(); }
            catch { };
            try { _cardmaterial = Convert.ToInt32(dr["CardMaterial"].ToString()); }
            catch { };
            try { _cardtype = Convert.ToInt32(dr["CardType"].ToString()); }
            catch { };
            try { _cardstatus = Convert.ToInt32(dr["CardStatus"].ToString()); }
            catch { };
            // Convert.ToDecimal parses with the current culture, the same one ToString just used,
            // so 12.50 reads back as 12.50. DBNull gives empty text, which fails, and the balance
            // stays 0 on a new object.
            try { _cntbalance = Convert.ToDecimal(dr["CntBalance"].ToString()); }
            catch { };
            // Each date round-trips through default current-culture text, which carries no
            // fraction of a second, so 08:00:00.500 loads as 08:00:00. A failed read leaves
            // DateTime.MinValue on a new object. The same holds for the start, expiry and change
            // times.
            try { _issuedatetime = Convert.ToDateTime(dr["IssueDateTime"].ToString()); }
            catch { };
            try { _startdatetime = Convert.ToDateTime(dr["StartDateTime"].ToString()); }
            catch { };
            try { _expirydatetime = Convert.ToDateTime(dr["ExpiryDateTime"].ToString()); }
            catch { };
            try { _changedatetime = Convert.ToDateTime(dr["ChangeDateTime"].ToString()); }
            catch { };
            // WebDel, WebUpdate and HasSend accept only the text True or False in any case. A
            // value such as 1 fails and the flag stays false.
            try { _webdel = Convert.ToBoolean(dr["WebDel"].ToString()); }
            catch { };
            try { _webupdate = Convert.ToBoolean(dr["WebUpdate"].ToString()); }
            catch { };
            try { _issueoperid = Convert.ToInt32(dr["IssueOperID"].ToString()); }
            catch { };
            try { _remark = dr["Remark"].ToString(); }
            catch { };
            try { _relatecardid = dr["RelateCardID"].ToString(); }
            catch { };
            try { _relatecardno = dr["RelateCardNo"].ToString(); }
            catch { };
            try { _elevatorcardno = dr["ElevatorCardNo"].ToString(); }
            catch { };
            try { _hassend = Convert.ToBoolean(dr["HasSend"].ToString()); }
            catch { };
            try { _fstname = dr["FstName"].ToString(); }
            catch { };
            try { _cardmaterialstr = dr["CardMaterialStr"].ToString(); }
            catch { };
            try { _cardstatusstr = dr["CardStatusStr"].ToString(); }
            catch { };
            try { _sndname = dr["SndName"].ToString(); }
            catch { };
            try { _mobile = dr["Mobile"].ToString(); }
            catch { };
            try { _homephone = dr["HomePhone"].ToString(); }
            catch { };

            // The two plate columns load independently; this class keeps no order or uniqueness
            // between them.
            try { _licenseplateNo = dr["LicensePlateNo"].ToString(); }
            catch { };
            try { _licenseplateNo2 = dr["LicensePlateNo2"].ToString(); }
            catch { };

            // ExpiryDate comes from its own ExpiryDate column, loaded separately from
            // ExpiryDateTime above; neither value is derived from the other.
            try { _expiryDate = Convert.ToDateTime(dr["ExpiryDate"].ToString()); }
            catch { };
            // ParkLotName and ClearReason are set through their virtual auto-properties rather
            // than a backing field, so a subclass override of those setters runs during loading.
            try
            {
                ParkLotName = dr["ParkLotName"].ToString();
            }
            catch
            { }

            try
            {
                ClearReason = dr["ClearReason"].ToString();
            }
            catch
            { }

             
             
           
            // These three load only when their key exists, so a row without them leaves the
            // properties null with no exception. They sit outside any try block, so a caller-built
            // Hashtable that maps one of these keys to null throws NullReferenceException out of
            // ConvertEntity and the constructor. Rows from a table or reader carry DBNull instead,
            // which gives empty text. ContainsKey matches case-sensitively, so a differently cased
            // name is treated as absent.
            if (dr.ContainsKey("CompanyNameStr"))
            {
                this.CompanyNameStr = dr["CompanyNameStr"].ToString();
            }
            if (dr.ContainsKey("DeptName"))
            {
                this.DeptName =dr["DeptName"].ToString();
            }
            if (dr.ContainsKey("UserRemark"))
            {
                this.UserRemark = dr["UserRemark"].ToString();
            }
       

        }
        /// <summary>
        /// 主键
        /// </summary>
        private long _autoid;
        public virtual long AutoID
        {
            get { return _autoid; }
            set { _autoid = value; }
        }
        /// <summary>
        /// 卡号
        /// </summary>
        private string _cardno;
        public virtual string CardNo
        {
            get { return _cardno; }
            set { _cardno = value; }
        }
        /// <summary>
        /// 卡ID
        /// </summary>
        private string _cardid;
        public virtual string CardID
        {
            get { return _cardid; }
            set { _cardid = value; }
        }
        /// <summary>
        /// 号牌
        /// </summary>
        private string _numno;
        public virtual string NumNo
        {
            get { return _numno; }
            set { _numno = value; }
        }
        /// <summary>
        /// 证件号码  无ID卡的配客
        /// </summary>
        private string _userno;
        public virtual string UserNo
        {
            get { return _userno; }
            set { _userno = value; }
        }
        /// <summary>
        /// 卡材料
        /// </summary>
        private int _cardmaterial;
        public virtual int CardMaterial
        {
            get { return _cardmaterial; }
            set { _cardmaterial = value; }
        }
        /// <summary>
        /// 卡类型
        /// </summary>
        private int _cardtype;
        public virtual int CardType
        {
            get { return _cardtype; }
            set { _cardtype = value; }
        }
        /// <summary>
        /// 卡状态
        /// </summary>
        private int _cardstatus;
        public virtual int CardStatus
        {
            get { return _cardstatus; }
            set { _cardstatus = value; }
        }
        /// <summary>
        /// 卡余额
        /// </summary>
        private decimal _cntbalance;
        public virtual decimal CntBalance
        {
            get { return _cntbalance; }
            set { _cntbalance = value; }
        }
        /// <summary>
        /// 发卡时间
        /// </summary>
        private DateTime _issuedatetime;
        /// <summary>
        /// DateTime.MinValue when the column was absent, DBNull or unparsable, so these cases look
        /// the same to callers.
        /// </summary>
        public virtual DateTime IssueDateTime
        {
            get { return _issuedatetime; }
            set { _issuedatetime = value; }
        }
        /// <summary>
        /// 卡开始时间
        /// </summary>
        private DateTime _startdatetime;
        public virtual DateTime StartDateTime
        {
            get { return _startdatetime; }
            set { _startdatetime = value; }
        }
        /// <summary>
        /// 卡到期时间
        /// </summary>
        private DateTime _expirydatetime;
        public virtual DateTime ExpiryDateTime
        {
            get { return _expirydatetime; }
            set { _expirydatetime = value; }
        }
        /// <summary>
        /// 卡更改时间
        /// </summary>
        private DateTime _changedatetime;
        public virtual DateTime ChangeDateTime
        {
            get { return _changedatetime; }
            set { _changedatetime = value; }
        }
        /// <summary>
        /// 管理中心删除标识
        /// </summary>
        private bool _webdel;
        public virtual bool WebDel
        {
            get { return _webdel; }
            set { _webdel = value; }
        }
        /// <summary>
        /// 管理中心更新标识
        /// </summary>
        private bool _webupdate;
        public virtual bool WebUpdate
        {
            get { return _webupdate; }
            set { _webupdate = value; }
        }
        /// <summary>
        /// 发卡操作人
        /// </summary>
        private int _issueoperid;
        /// <summary>
        /// 0 after loading when the column was absent, DBNull or not a whole number, as well as
        /// when it held 0.
        /// </summary>
        public virtual int IssueOperID
        {
            get { return _issueoperid; }
            set { _issueoperid = value; }
        }
        /// <summary>
        /// 备注
        /// </summary>
        private string _remark;
        public virtual string Remark
        {
            get { return _remark; }
            set { _remark = value; }
        }
        /// <summary>
        /// 关联卡的卡ID
        /// </summary>
        private string _relatecardid;
        public virtual string RelateCardID
        {
            get { return _relatecardid; }
            set { _relatecardid = value; }
        }
        /// <summary>
        /// 关联卡的卡号
        /// </summary>
        private string _relatecardno;
        public virtual string RelateCardNo
        {
            get { return _relatecardno; }
            set { _relatecardno = value; }
        }
        /// <summary>
        /// 电梯卡号
        /// </summary>
        private string _elevatorcardno;
        public virtual string ElevatorCardNo
        {
            get { return _elevatorcardno; }
            set { _elevatorcardno = value; }
        }

        /// <summary>
        /// Read with Convert.ToBoolean from the HasSend column. It is false both when the column
        /// said False and when its text was not True or False.
        /// </summary>
        private bool _hassend;
        public virtual bool HasSend
        {
            get { return _hassend; }
            set { _hassend = value; }
        }

        /// <summary>
        /// 人员姓名
        /// </summary>
        private string _fstname;
        public virtual string FstName
        {
            get { return _fstname; }
            set { _fstname = value; }
        }

        /// <summary>
        /// 卡材料名称
        /// </summary>
        private string _cardmaterialstr;
        /// <summary>
        /// Display text copied straight from the CardMaterialStr column; nothing here keeps it in
        /// step with the CardMaterial code. CardStatusStr pairs with CardStatus the same way.
        /// </summary>
        public virtual string CardMaterialStr
        {
            get { return _cardmaterialstr; }
            set { _cardmaterialstr = value; }
        }

        /// <summary>
        /// 卡状态名称
        /// </summary>
        private string _cardstatusstr;
        public virtual string CardStatusStr
        {
            get { return _cardstatusstr; }
            set { _cardstatusstr = value; }
        }

        /// <summary>
        /// 发卡人名称
        /// </summary>
        private string _sndname;
        public virtual string SndName
        {
            get { return _sndname; }
            set { _sndname = value; }
        }


        /// <summary>
        /// Mobile and HomePhone are copied as text with no format check; DBNull gives empty text.
        /// </summary>
        private string _mobile;
        public virtual string Mobile
        {
            get { return _mobile; }
            set { _mobile = value; }
        }

        private string _homephone;
        public virtual string HomePhone
        {
            get { return _homephone; }
            set { _homephone = value; }
        }

        private string _licenseplateNo;
        public virtual string LicensePlateNo
        {
            get { return _licenseplateNo; }
            set { _licenseplateNo = value; }
        }
        private string _licenseplateNo2;
        public virtual string LicensePlateNo2
        {
            get { return _licenseplateNo2; }
            set { _licenseplateNo2 = value; }
        }
        /// <summary>
        /// 附属表卡到期时间
        /// </summary>
        private DateTime _expiryDate;
        public virtual DateTime ExpiryDate
        {
            get { return _expiryDate; }
            set { _expiryDate = value; }
        }
        /// <summary>
        /// 库名
        /// </summary>
        public virtual string ParkLotName { get; set; }

        /// <summary>
        /// 清除原因
        /// </summary>
        public virtual string ClearReason { get; set; }

        /// <summary>
        /// 公司名称
        /// </summary>
        public virtual string CompanyNameStr { get; set; }

        /// <summary>
        /// 部门名称
        /// </summary>
        public virtual string DeptName { get; set; }

        /// <summary>
        /// 员工备注
        /// </summary>
        public virtual string UserRemark { get; set; }


        #endregion Model

    }
}
