/*
 * Holds one cloud notice as plain get/set properties over private fields, with no validation.
 * CloudAsyncNoticeDaoSqlServer fills it from a Pub_CloudAsyncNotice row and writes it back on
 * insert.
 */
using System;

namespace ALROREN.Pub.CloudAsyncNotice
{
    /// <summary>
    /// 云通知实体类
    /// </summary>
    public class CloudAsyncNoticeModel
    {
        // AutoID
        private int autoId;
        // CloudAsyncNoticeKey
        private string noticeKey;
        // CloudAsyncNoticeType
        private int noticeType;
        // CloudAsyncNoticeContent
        private string noticeContent;
        // CDateTime
        private DateTime createDate;

        /// <summary>
        /// CloudAsyncNotice#AutoID
        /// </summary>
        public int AutoID
        {
            get { return this.autoId; }
            set { this.autoId = value; }
        }

        /// <summary>
        /// CloudAsyncNoticeKey
        /// </summary>
        public string NoticeKey
        {
            // This comes back as an empty string, not null, when the stored key is null, because
            // the reader uses Convert.ToString.
            get { return this.noticeKey; }
            set { this.noticeKey = value; }
        }

        /// <summary>
        /// CloudAsyncNoticeType
        /// </summary>
        public int NoticeType
        {
            get { return this.noticeType; }
            set { this.noticeType = value; }
        }

        /// <summary>
        /// CloudAsyncNoticeContent
        /// </summary>
        public string NoticeContent
        {
            get { return this.noticeContent; }
            set { this.noticeContent = value; }
        }

        /// <summary>
        /// CDateTime
        /// </summary>
        public DateTime CreateDate
        {
            // This stays at DateTime.MinValue after loading a row whose CDateTime is null, and the
            // insert method replaces it with the current local time.
            get { return this.createDate; }
            set { this.createDate = value; }
        }
    }
}
