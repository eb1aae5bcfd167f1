using tordenia.os.Util;

namespace tordenia.os.CATone.LicensePlate
{
    /// <summary>
    /// 小额免密支付开启接口
    /// </summary>
    public class NoPswPayOpenDaoMySql : NoPswPayOpenDaoSqlServer
    {
    }
}
