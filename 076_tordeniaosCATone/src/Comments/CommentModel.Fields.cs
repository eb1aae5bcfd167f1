/*
 * Holds the private backing fields for part of the partial CommentModel, which derives from
 * ResultData. They cover the comment's own columns and its creator and last-modifier pair, plus
 * area, author and reply-list data.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;


namespace tordenia.os.CATone.Comments
{
    public partial class CommentModel : tordenia.os.Util.ResultData
    {
        private long _autoid;
        private int _areaid;
        private int _commenttype;
        private string _imgpath;
        private int _cuserid;
        private DateTime? _cdatetime;
        private int _lmuserid;
        private DateTime? _lmdatetime;

        private string _areaname;

        private int _areaadminid;


        private string _username;

        private string _headpic;

        private List<CommentReplyModel> _listcommentreply;
    }
}
