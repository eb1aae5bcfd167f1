using System;
using TordeNia.Common;

namespace PELVOTO.WebUI.Business.ParkCtrlGroup
{
    /// <summary>
    /// Access-control group entity. Only operator IDs are stored here; names shown in the list row
    /// come from elsewhere.
    /// </summary>
    public class Park_CtrlGroup
    {
        #region 属性
        /// <summary>
        /// 主键
        /// </summary>
        private int _groupid;                  //主键
        /// <summary>
        /// 组名
        /// </summary>
        private string _groupname;             //组名
        /// <summary>
        /// 创建人ID
        /// </summary>
        private int _coperid;                  //创建人ID
        /// <summary>
        /// 创建时间
        /// </summary>
        private DateTime _cdatetime;           //创建时间
        /// <summary>
        /// 修改人ID
        /// </summary>
        private int _lmoperid;                 //修改人ID
        /// <summary>
        /// 修改时间
        /// </summary>
        private DateTime _lmdatetime;          //修改时间
        /// <summary>
        /// 备注
        /// </summary>
        private string _remark;                //备注


        #endregion

        #region 属性公开

        /// <summary>
        /// 主键
        /// </summary>
        public int GroupID
        {
            get { return _groupid; }
            set { _groupid = value; }
        }

        /// <summary>
        /// 组名
        /// </summary>
        public string GroupName
        {
            get { return _groupname; }
            set { _groupname = value; }
        }

        /// <summary>
        /// 创建人ID
        /// </summary>
        public int COperID
        {
            get { return _coperid; }
            set { _coperid = value; }
        }

        /// <summary>
        /// 创建时间
        /// </summary>
        public DateTime CDateTime
        {
            // DateTime is a value type, so an unset creation time reads as DateTime.MinValue, not
            // null.
            get { return _cdatetime; }
            set { _cdatetime = value; }
        }

        /// <summary>
        /// 修改人ID
        /// </summary>
        public int LMOperID
        {
            get { return _lmoperid; }
            set { _lmoperid = value; }
        }

        /// <summary>
        /// 修改时间
        /// </summary>
        public DateTime LMDateTime
        {
            // Unset modification time also reads as DateTime.MinValue; callers cannot tell "never
            // modified" from a real value by null.
            get { return _lmdatetime; }
            set { _lmdatetime = value; }
        }

        /// <summary>
        /// 备注
        /// </summary>
        public string Remark
        {
            get { return _remark; }
            set { _remark = value; }
        }
        #endregion
    }
}
