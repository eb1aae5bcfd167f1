namespace PELVOTO.Business.Models.Tariff
{
    /// <summary>
    /// Values of the Parking/TariffCur setting: 1 means tariffs are kept in yuan (otherwise jiao or fen).
    /// </summary>
    public enum TariffCurrency
    {
        人民币 = 1
    }
}
