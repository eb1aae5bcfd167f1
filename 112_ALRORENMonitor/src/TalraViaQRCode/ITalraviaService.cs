using Newtonsoft.Json;

namespace ALROREN.Monitor.TalraViaQRCode
{
    /// <summary>
    /// TalraVia服务接口
    /// </summary>
    public partial interface ITalraviaService
    {
    }
}
