/*
 * Keeps an in-memory copy of the unhandled notices in Pub_MonNotice and lets callers read and
 * dismiss them. Init starts a thread that calls RefreshData every second, and RefreshData appends
 * only rows newer than the highest AutoID seen so far. The removal methods first set Flag=1 in the
 * table and then drop the matching notices from the list. The list and the popup counter change
 * under one lock.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using TordeNia.CardSystem.Function;
using System.Data;
using PELVOTO.Business;
using MELTERIA.Unity;
using MELTERIA.Unity.Common;
using MELTERIA.Entity;
using System.Threading;
using TordeNia.CardSystem.Server;
using NORLALIX.Packages;

namespace MELTERIA.Monitor.Notice
{
    /// <summary>
    /// 消息通知管理器
    /// </summary>
    public class NoticeManager
    {
        /// <summary>
        /// Single shared instance, because the constructor is private.
        /// </summary>
        public static readonly NoticeManager Instance = new NoticeManager();

        /// <summary>
        /// Newest CDateTime among the loaded notices; removing notices never lowers it.
        /// </summary>
        private DateTime _lastUpdateTime;

        private NoticeManager()
        {
            list = new List<Notice>();
        }

        /// <summary>
        /// Example: with _currentID 0, if rows 5 and 7 come back, _currentID becomes 7 and the next
        /// poll asks for AutoID&gt;7, so no row is added twice.
        /// </summary>
        public void RefreshData()
        {
            var sql =
@"
                SELECT AutoID,Description,CDateTime,SourceType,OperID,[Type] as NoticeType
                FROM Pub_MonNotice WHERE isnull(Flag,0)=0 AND AutoID>{0}";

            var query = string.Format(sql, _currentID);
            var ds = DbHelperMSSQL.Query(query);

            var table = ds.GetFirstTable();
            var items = table.ToListDynamic();

            // An empty result leaves all state unchanged.
            if (items.Count() == 0)
                return;

            Notice data;

            lock (_lock)
            {
                foreach (dynamic dynamicItem in items)
                {
                    data = new Notice();
                    data.ID = dynamicItem.AutoID;
                    data.Description = dynamicItem.Description;
                    data.UpdateTime = dynamicItem.CDateTime;
                    // Null columns keep the Notice defaults.
                    if (dynamicItem.SourceType != null)
                        data.SourceType = dynamicItem.SourceType;
                    if (dynamicItem.OperID != null)
                        data.OperID = dynamicItem.OperID;
                    if (dynamicItem.NoticeType != null)
                        data.NoticeType = dynamicItem.NoticeType;

                    // Counts notices that should pop up on their own; the same test in both
                    // removal methods keeps the count balanced.
                    if (data.SourceType == 1 && (data.NoticeType == 9 || data.NoticeType == 272))
                    {
                        _autoPopupNum++;
                    }

                    list.Add(data);

                    //更新最大ID，下次就直接读取大于此ID的记录
                    _currentID = Math.Max(_currentID, data.ID);

                    if (data.UpdateTime > _lastUpdateTime)
                        _lastUpdateTime = data.UpdateTime;
                }
            }
        }

        /// <summary>
        /// Flags the row even when the notice isn't in the list. For a gate notice (SourceType 3),
        /// OperID is sent as the device address so its alarm is cleared.
        /// </summary>
        public void RemoveNotice(long id)
        {
            var sql = @"Update Pub_MonNotice Set Flag=1 WHERE AutoID={0}";
            var query = string.Format(sql, id);
            DbHelperMSSQL.ExecuteSql(query);

            Notice notice;
            lock (_lock) notice = this.list.FirstOrDefault(i => i.ID == id);
            if (notice != null)
            {
                lock (_lock)
                {
                    list.Remove(notice);

                    if (notice.SourceType == 3)
                    {
                        ClearGateWarning(notice.OperID);
                    }

                    if (notice.SourceType == 1 && (notice.NoticeType == 9 || notice.NoticeType == 272))
                    {
                        _autoPopupNum--;
                    }
                }
            }
        }

        /// <summary>
        /// Dismisses every notice with AutoID up to and including id, in the table and in the list,
        /// with the same gate and popup handling.
        /// </summary>
        public void RemoveNoticeBefore(long id)
        {
            var sql = @"Update Pub_MonNotice Set Flag=1 WHERE AutoID<={0}";
            var query = string.Format(sql, id);
            DbHelperMSSQL.ExecuteSql(query);

            List<Notice> noticeList;
            // ToList takes a copy, so removing the matches from list doesn't disturb the loop over
            // them.
            lock (_lock) noticeList = this.list.Where(i => i.ID <= id).ToList();
            if (noticeList != null && noticeList.Count() > 0)
            {
                lock (_lock)
                {
                    foreach (var n in noticeList)
                    {
                        list.Remove(n);

                        if (n.SourceType == 3)
                        {
                            ClearGateWarning(n.OperID);
                        }

                        if (n.SourceType == 1 && (n.NoticeType == 9 || n.NoticeType == 272))
                        {
                            _autoPopupNum--;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Starts at 0, so the first poll reads all unflagged rows.
        /// </summary>
        long _currentID = 0;
        object _lock = new object();
        private int _autoPopupNum = 0;

        private IList<Notice> list;

        public IEnumerable<Notice> GetNotices()
        {
            // Returns a copy that callers can enumerate while the poller adds items.
            lock (_lock) return list.ToList();
        }

        

        /// <summary>
        /// Every call starts another endless polling thread. A failed poll is dropped and retried
        /// after the one-second sleep.
        /// </summary>
        public void Init()
        {
            var t = new Thread(() =>
            {
                while (true)
                {
                    try
                    {
                        this.RefreshData();
                    }
                    catch (Exception e)
                    {

                    }

                    Thread.Sleep(1000);
                }
            });

            t.Start();
        }

        public DateTime GetUpdateTime()
        {
            // An empty list gives 1970-01-01 instead of the stored time.
            if (list != null && list.Count > 0)
                return _lastUpdateTime;
            else
                return new DateTime(1970, 1, 1);
        }

        /// <summary>
        /// 运行时程序平台自动弹出消息
        /// </summary>
        /// <returns></returns>
        public object GetUpdateMsg()
        {
            // AutoPopup is true only when a popup notice is pending and EnablePrompt4IllegalOpen
            // is exactly "1".
            return new { UpdateTime = GetUpdateTime().ToString("yyyy-MM-dd HH:mm:ss"), AutoPopup = _autoPopupNum > 0 && SysInfoSetBySysType.SysInfoSet.EnablePrompt4IllegalOpen == "1" };
        }

        /// <summary>
        /// Returns true only if a reply comes back with Status 0. Any exception is logged and gives
        /// false.
        /// </summary>
        public bool ClearGateWarning(int destAddr)
        {
            try
            {
                X3207ReqPackage pk = new X3207ReqPackage();
                pk.DestAddr = (ushort)destAddr;
                var ret = pk.SyncSend();
                return ret != null && ret.Status == 0;
            }
            catch (Exception ex)
            {
                Logger.Warn("清除通道闸报警时出现错误：", ex);
            }
            return false;
        }
    }
}
