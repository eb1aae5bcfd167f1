namespace tordenia.os.Custom.Bravotra
{
    /// <summary>
    /// 停车场中心向外双方推送车辆进离场数据-请求参数模型
    /// </summary>
    public  partial class BravotraCarLotReq
    {
    }
}
