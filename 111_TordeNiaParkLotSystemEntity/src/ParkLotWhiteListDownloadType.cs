using TordeNia.ParkLotSystem.Entity;






namespace TordeNia.ParkLotSystem.Entity
{
    /// <summary>
    /// 下载白名单类型
    /// </summary>
    public enum ParkLotWhiteListDownloadType
    {
        /// <summary>
        /// These numeric values are stable identifiers, so renumbering changes the meaning of
        /// anything stored or sent as an int.
        /// </summary>
        Normal  = 0, //常规下载 
        New     = 1, //新车下载
        Select  = 2, //刷卡选中的
        Delete  = 3  //删除白名单
    }
}
