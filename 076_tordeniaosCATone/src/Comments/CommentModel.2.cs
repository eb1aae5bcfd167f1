using System;
using System.Collections.Generic;
using System.Runtime.Serialization;


namespace tordenia.os.CATone.Comments
{
    /// <summary>
    /// Data contract for a comment. Contract members are serialized by name, so renaming one breaks
    /// existing WCF clients.
    /// </summary>
    [DataContract]
    public class CommentModel : tordenia.os.Util.ResultData
    {
        private long _autoid;
        [DataMember]
        public long AutoID
        {
            get { return _autoid; }
            set { _autoid = value; }
        }
        private int _areaid;
        [DataMember]
        public int AreaID
        {
            get { return _areaid; }
            set { _areaid = value; }
        }
        private int _commenttype;
        [DataMember]
        public int CommentType
        {
            get { return _commenttype; }
            set { _commenttype = value; }
        }
        private string _title;
        [DataMember]
        public string Title
        {
            get { return _title; }
            set { _title = value; }
        }
        private string _content;
        [DataMember]
        public string Content
        {
            get { return _content; }
            set { _content = value; }
        }
        private string _imgpath;
        [DataMember]
        public string ImgPath
        {
            get { return _imgpath; }
            set { _imgpath = value; }
        }
        private int _status;
        [DataMember]
        public int Status
        {
            get { return _status; }
            set { _status = value; }
        }
        private int _cuserid;
        [DataMember]
        public int CUserID
        {
            get { return _cuserid; }
            set { _cuserid = value; }
        }
        /// <summary>
        /// CDateTime and LMDateTime are nullable, so a comment can be sent before it has a creation
        /// or last-modified time.
        /// </summary>
        private DateTime? _cdatetime;
        [DataMember]
        public DateTime? CDateTime
        {
            get { return _cdatetime; }
            set { _cdatetime = value; }
        }
        private int _lmuserid;
        [DataMember]
        public int LMUserID
        {
            get { return _lmuserid; }
            set { _lmuserid = value; }
        }
        private DateTime? _lmdatetime;
        [DataMember]
        public DateTime? LMDateTime
        {
            get { return _lmdatetime; }
            set { _lmdatetime = value; }

        }

        /// <summary>
        /// AreaName, AreaAdminId, UserName and HeadPic hold joined display values alongside the
        /// comment's own columns.
        /// </summary>
        private string _areaname;
        [DataMember]
        public string AreaName
        {
            get { return _areaname; }
            set { _areaname = value; }
        }

        private int _areaadminid;
        [DataMember]
        public int AreaAdminId
        {
            get { return _areaadminid; }
            set { _areaadminid = value; }
        }


        private string _username;
        [DataMember]
        public string UserName
        {
            get { return _username; }
            set { _username = value; }

        }

        private string _headpic;
        [DataMember]
        public string HeadPic
        {
            get { return _headpic; }
            set { _headpic = value; }
        }

        /// <summary>
        /// Replies are carried inside the comment. The list stays null unless it is filled
        /// explicitly, so callers must allow for null as well as empty.
        /// </summary>
        private List<CommentReplyModel> _listcommentreply;
        [DataMember]
        public List<CommentReplyModel> ListCommentReply
        {
            get { return _listcommentreply; }
            set { _listcommentreply = value; }
        }
    }
}
