/*
 * Pairs a data-access contract and a service contract with the same four members for
 * CloudAsyncNotice records: fetch by key and type, add, and delete by row ID or by key and type.
 */
using TordeNia;

namespace ALROREN.Pub.CloudAsyncNotice
{
    /// <summary>
    /// 表CloudAsyncNotice的数据访问对象
    /// </summary>
    public interface CloudAsyncNoticeDao
    {
        /// <summary>
        /// noticeType is a string here but an int in the keyed delete, so the same type must be
        /// supplied in both forms.
        /// </summary>
        CloudAsyncNoticeModel GetCloudAsyncNotice(string noticeKey, string noticeType);
        int AddCloudAsyncNotice(CloudAsyncNoticeModel model);
        int DeleteCloudAsyncNotice(int autoId);
        int DeleteCloudAsyncNotice(string noticeKey, int noticeType);
    }
    public interface ICloudAsyncNoticeService
    {
        CloudAsyncNoticeModel GetCloudAsyncNotice(string noticeKey, string noticeType);
        int AddCloudAsyncNotice(CloudAsyncNoticeModel model);
        int DeleteCloudAsyncNotice(int autoId);
        int DeleteCloudAsyncNotice(string noticeKey, int noticeType);
    }
}
