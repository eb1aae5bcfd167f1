/*
 * Carries one notice about a channel controller: the controller, the kind of record, when it
 * occurred, and content of any type T. SendCount is not set by the constructor, so it starts at 0.
 */
using System;
using NORLALIX.Entity;
using NORLALIX.Packages;


namespace NORLALIX.Business.Notify
{
    public class NoticePackage<T>
    {
        public Gat2_Controller Controller { get; set; }

        public DateTime OccurTime { get; set; }

        public int SendCount { get; set; }

        public OfflineRecordType NoticeType { get; set; }

        public T Content { get; set; }

        public NoticePackage(Gat2_Controller controller, OfflineRecordType noticeType, DateTime occurTime, T content)
        {
            Controller = controller;
            NoticeType = noticeType;
            OccurTime = occurTime;
            Content = content;
        }

    }
}
