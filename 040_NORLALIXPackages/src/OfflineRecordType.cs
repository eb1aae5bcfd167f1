/*
 * Names two kinds of offline data: controller status and offline records.
 */
namespace NORLALIX.Packages {
    public enum OfflineRecordType { ControllerStatus, OfflineRecord }
}
