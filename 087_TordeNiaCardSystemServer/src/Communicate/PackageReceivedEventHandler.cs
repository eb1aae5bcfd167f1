namespace TordeNia.CardSystem.Server.Communicate
{
    /// <summary>
    /// 收到数据包的处理委托
    /// </summary>
    /// <param name="sender">发送者</param>
    /// <param name="e">参数</param>
    public delegate void PackageReceivedEventHandler(object sender, PackageReceivedEventArgs e);
}
