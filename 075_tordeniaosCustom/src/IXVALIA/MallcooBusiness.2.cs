namespace tordenia.os.Custom.IXVALIA
{
    using System;
    using tordenia.os.Util;
    using Newtonsoft.Json;

    /// <summary>
    /// 向商城平台上传数据类
    /// </summary>
    public partial class MallcooBusiness: MallcooService
    {
    }
}
