namespace TordeNia.ParkLotSystem.Entity
{
    #region 委托定义区

    /// <summary>
    /// 车位更新事件
    /// </summary>
    /// <param name="sender">原始发送者</param>
    /// <param name="e">传递参数</param>
    public delegate void PLS_ParkLotWhiteListUpdatedEvent(object sender, PLS_ParkLotWhiteListUpdatedEventArgs e);

    #endregion 
}
