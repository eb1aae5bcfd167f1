/*
 * Carries one request that relates a user to an area, and turns it into one of three notification
 * messages. RequestID links each message back to the request through SourceKey. Invitation and
 * confirmation messages go from RelateUserID to UserID, while the acceptance message reverses that
 * and goes from UserID back to RelateUserID. Each builder reads the clock once and creates its
 * message in Pending status.
 */
using System;
using tordenia.os.CATone.Msg;
using tordenia.os.Common;
using tordenia.os.Util;
using System.Runtime.Serialization;

namespace tordenia.os.CATone.User
{
    [DataContract]
    public class UserRelationModel : ResultData
    {
        /// <summary>
        /// Written into SourceKey as decimal text by all three message builders.
        /// </summary>
        long _requestID;
        [DataMember]
        public long RequestID
        {
            get { return _requestID; }
            set { _requestID = value; }
        }

        int _userID;
        [DataMember]
        public int UserID
        {
            get { return _userID; }
            set { _userID = value; }
        }

        int _areaID;
        [DataMember]
        public int AreaID
        {
            get { return _areaID; }
            set { _areaID = value; }
        }

        string _deptNo;
        /// <summary>
        /// DeptNo and DeptName may be absent from incoming data without failing data-contract
        /// deserialization.
        /// </summary>
        [DataMember(IsRequired=false)]
        public string DeptNo
        {
            get { return _deptNo; }
            set { _deptNo = value; }
        }

        string _deptName;
        [DataMember(IsRequired=false)]
        public string DeptName
        {
            get { return _deptName; }
            set { _deptName = value; }
        }

        /// <summary>
        /// Passed to UserUtil.GetUserTypeName so that each message header names the role being
        /// offered or accepted.
        /// </summary>
        UserType _userType;
        [DataMember]
        public UserType UserType
        {
            get { return _userType; }
            set { _userType = value; }
        }

        int _status;
        [DataMember]
        public int Status
        {
            get { return _status; }
            set { _status = value; }
        }

        /// <summary>
        /// Sender of the invitation and confirmation messages, and recipient of the acceptance
        /// message.
        /// </summary>
        int _relateUserID;
        [DataMember]
        public int RelateUserID
        {
            get { return _relateUserID; }
            set { _relateUserID = value; }
        }

        DateTime _relateDate;
        [DataMember]
        public DateTime RelateDate
        {
            get { return _relateDate; }
            set { _relateDate = value; }
        }

        DateTime _updateDate;
        [DataMember]
        public DateTime UpdateDate
        {
            get { return _updateDate; }
            set { _updateDate = value; }
        }

        string _userName;
        [DataMember]
        public string UserName
        {
            get { return _userName; }
            set { _userName = value; }
        }

        string _areaName;
        [DataMember]
        public string AreaName
        {
            get { return _areaName; }
            set { _areaName = value; }
        }

        string _headPic;
        [DataMember]
        public string HeadPic
        {
            get { return _headPic; }
            set { _headPic = value; }
        }

        string _relateUserName;
        [DataMember]
        public string RelateUserName
        {
            get { return _relateUserName; }
            set { _relateUserName = value; }
        }

        string _relateHeadPic;
        [DataMember]
        public string RelateHeadPic
        {
            get { return _relateHeadPic; }
            set { _relateHeadPic = value; }
        }
        #region 成员

        /// <summary>
        /// 转换为确认邀请消息。 
        /// </summary>
        public MsgModel ToConfirmRequestMsg(UserModel requestUser, UserModel requestedUser, int areaUserId, string areaName)
        {
            MsgModel msg = new MsgModel();
            // A single clock read keeps the date text, CreateDate and UpdateDate in agreement,
            // even when the call runs across midnight.
            DateTime now = DateTime.Now;
            msg.From = RelateUserID;
            msg.To = UserID;
            msg.MsgType = CatMsgType.RequestConfirm;
            // The placeholders are filled in order: inviter name, invitee name, area name, role
            // name. Both user arguments must be non-null because UserName is read from each.
            msg.Header = String.Format("{0}邀请{1}成为{2}的{3}，请确认", requestUser.UserName, requestedUser.UserName, areaName, UserUtil.GetUserTypeName(UserType));
            msg.FieldName1 = "日期：";
            // Year, month and day are written without zero padding for month and day.
            msg.FieldValue1 = now.ToString("yyyy年M月d日");
            msg.FieldName2 = "邀请人：";
            msg.FieldValue2 = requestUser.UserName;
            msg.Remark = "如想确认邀请，请点击进入消息详情";
            msg.SourceKey = RequestID.ToString();
            msg.SourceStatus = CatMsgSourceStatus.ToConfirmRequest;
            msg.AreaID = AreaID;
            // Only the confirmation message records an auditor, taken from areaUserId.
            msg.AreaAuditor = areaUserId;
            msg.Status = CatMsgStatus.Pending;
            msg.CreateDate = now;
            msg.UpdateDate = now;

            return msg;
        }

        /// <summary>
        /// 转换为邀请消息。 
        /// </summary>
        public MsgModel ToRequestMsg(UserModel requestUser,string areaName)
        {
            MsgModel msg = new MsgModel();
            DateTime now = DateTime.Now;
            msg.From = RelateUserID;
            msg.To = UserID;
            msg.MsgType = CatMsgType.Request;
            // Addresses the recipient directly instead of naming the invitee, so only the inviter
            // and the area are passed in.
            msg.Header = String.Format("{0}邀请您成为{1}的{2}", requestUser.UserName, areaName, UserUtil.GetUserTypeName(UserType));
            msg.FieldName1 = "日期：";
            msg.FieldValue1 = now.ToString("yyyy年M月d日");
            msg.FieldName2 = "邀请人：";
            msg.FieldValue2 = requestUser.UserName;
            msg.Remark = "如想接受邀请，请点击进入消息详情";
            msg.SourceStatus = CatMsgSourceStatus.RelationRequest;
            msg.SourceKey = RequestID.ToString();
            msg.AreaID = AreaID;
            msg.Status = CatMsgStatus.Pending;
            msg.CreateDate = now;
            msg.UpdateDate = now;
            
            return msg;
        }

        /// <summary>
        /// 转换为接受邀请消息。 
        /// </summary>
        public MsgModel ToAcceptRequestMsg(UserModel requestedUser, string areaName)
        {
            MsgModel msg = new MsgModel();
            DateTime now = DateTime.Now;
            // The direction is reversed: the invited user replies to the inviter.
            msg.From = UserID;
            msg.To = RelateUserID;
            msg.MsgType = CatMsgType.RequestAccepted;
            msg.Header = String.Format("{0}已接受成为{1}的{2}", requestedUser.UserName, areaName, UserUtil.GetUserTypeName(UserType));
            msg.FieldName1 = "日期：";
            msg.FieldValue1 = now.ToString("yyyy年M月d日");
            msg.FieldName2 = "被邀请人：";
            msg.FieldValue2 = requestedUser.UserName;
            // No remark is set because the acceptance needs no further action from the recipient.
            msg.Remark = null;
            msg.SourceKey = RequestID.ToString();
            // Marked Normal, unlike the two request statuses used by the other builders, while the
            // message status itself stays Pending.
            msg.SourceStatus = CatMsgSourceStatus.Normal;
            msg.AreaID = AreaID;
            msg.Status = CatMsgStatus.Pending;
            msg.CreateDate = now;
            msg.UpdateDate = now;

            return msg;
        }

        #endregion
    }
}
