/*
 * Serializable data-contract model for one comment record and its replies, inheriting from
 * ResultData. Every property is a plain get/set over a private backing field, with no validation,
 * defaults or derived values. Unset numbers read as 0, and unset strings, dates and the reply list
 * read as null.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;
using tordenia.os.Util;

namespace tordenia.os.CATone.Comments
{
    [DataContract]
    public partial class CommentModel:ResultData
    {
        /// <summary>
        /// Backing field for AutoID; reads 0 until a value is assigned.
        /// </summary>
        private long _autoId;
        /// <summary>
        /// 获取或设置自增ID
        /// </summary>
        [DataMember]
        public long AutoID
        {
            get { return _autoId; }
            set { _autoId = value; }
        }

        private int _areaId;
        /// <summary>
        /// 获取或设置园区ID
        /// </summary>
        [DataMember]
        public int AreaID
        {
            get { return _areaId; }
            set { _areaId = value; }
        }

        /// <summary>
        /// Held as a raw int with no range check, so any value passes through, including 0 when
        /// unset.
        /// </summary>
        private int _commentType;
        /// <summary>
        /// 投诉类型
        /// </summary>
        [DataMember]
        public int CommentType
        {
            get { return _commentType; }
            set { _commentType = value; }
        }

        private string _title;
        /// <summary>
        /// 标题
        /// </summary>
        [DataMember]
        public string Title
        {
            get { return _title; }
            set { _title = value; }
        }

        private string _content;
        /// <summary>
        /// 内容
        /// </summary>
        [DataMember]
        public string Content
        {
            get { return _content; }
            set { _content = value; }
        }

        private string _imgPath;
        /// <summary>
        /// 图片地址
        /// </summary>
        [DataMember]
        public string ImgPath
        {
            get { return _imgPath; }
            set { _imgPath = value; }
        }

        /// <summary>
        /// Raw int like CommentType; this class gives its values no meaning and does not check
        /// them.
        /// </summary>
        private int _status;
        /// <summary>
        /// 状态
        /// </summary>
        [DataMember]
        public int Status
        {
            get { return _status; }
            set { _status = value; }
        }

        private int _cUserId;
        /// <summary>
        /// 添加用户
        /// </summary>
        [DataMember]
        public int CUserID
        {
            get { return _cUserId; }
            set { _cUserId = value; }
        }

        /// <summary>
        /// Nullable so a record can carry no creation time; callers must check HasValue before
        /// reading Value, which otherwise throws InvalidOperationException.
        /// </summary>
        private System.Nullable<System.DateTime> _cDateTime;
        /// <summary>
        /// 添加时间
        /// </summary>
        [DataMember]
        public System.Nullable<System.DateTime> CDateTime
        {
            get { return _cDateTime; }
            set { _cDateTime = value; }
        }

        /// <summary>
        /// Backing field for LMUserID, which has no summary of its own; it defaults to 0.
        /// </summary>
        private int _lmUserId;
        [DataMember]
        public int LMUserID
        {
            get { return _lmUserId; }
            set { _lmUserId = value; }
        }

        /// <summary>
        /// Nullable in the same way as _cDateTime, so readers must handle a missing value.
        /// </summary>
        private System.Nullable<System.DateTime> _lmDateTime;
        [DataMember]
        public System.Nullable<System.DateTime> LMDateTime
        {
            get { return _lmDateTime; }
            set { _lmDateTime = value; }
        }
        private string _areaName;
        /// <summary>
        /// 获取或设置园区名称
        /// </summary>
        [DataMember]
        public string AreaName
        {
            get { return _areaName; }
            set { _areaName = value; }
        }
        private int _areaAdminId;
        /// <summary>
        /// 获取或设置园区管理员ID
        /// </summary>
        [DataMember]
        public int AreaAdminId
        {
            get { return _areaAdminId; }
            set { _areaAdminId = value; }
        }

        private string _userName;
        /// <summary>
        /// 获取或设置用户名
        /// </summary>
        [DataMember]
        public string UserName
        {
            get { return _userName; }
            set { _userName = value; }
        }

        private string _headPic;
        /// <summary>
        /// 获取或设置用户头像
        /// </summary>
        [DataMember]
        public string HeadPic
        {
            get { return _headPic; }
            set { _headPic = value; }
        }

        /// <summary>
        /// Starts null and is never initialised here, so callers must create the list before adding
        /// replies and null-check it before iterating.
        /// </summary>
        private List<CommentReplyModel> _listCommentReply;
        /// <summary>
        /// 回复信息集合
        /// </summary>
        [DataMember]
        public List<CommentReplyModel> ListCommentReply
        {
            // Returns the stored list reference itself, so changes a caller makes to that list
            // show up in this model.
            get { return _listCommentReply; }
            set { _listCommentReply = value; }
        }
    }
}
