namespace NORLALIX.DeviceDeploy.Models
{
    /// <summary>
    /// Operation codes the device log writes into Sys_OperLog.LogID3 (1 add, 2 modify, 3 delete).
    /// </summary>
    public enum LogType
    {
        Add = 1,
        Modify = 2,
        Delete = 3
    }

    /// <summary>
    /// Client codes of Sys_OperLog.LogID2; device deploy logs under resource data management.
    /// </summary>
    public enum ClientType
    {
        资源数据管理 = 13
    }

    /// <summary>
    /// Results stored in Sys_OperLog.OperResult.
    /// </summary>
    public enum TransResult
    {
        S_OK = 0
    }

    /// <summary>
    /// Built-in device type ids of the device tree (Pub_DeviceInfo.DeviceTypeID).
    /// </summary>
    public enum BuiltInNodes
    {
        进出口控制器 = 2200
    }
}
