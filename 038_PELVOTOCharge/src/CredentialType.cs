/*
 * Lists credential kinds with explicit codes; codes five and six are unused.
 */
namespace PELVOTO.Charge
{
    public enum CredentialType
    {
        IC = 1,
        ID = 2,
        BarCode = 3,
        LicensePlate = 4,
        BankCard = 7,
        CityCard = 8,
        VIPCard = 9
    }
}
