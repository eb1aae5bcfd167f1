/*
 * Adds IO context lookup by credential to the compute and discount services.
 */
namespace PELVOTO.Charge.Services
{
    public interface ICalculateDataService : IComputeDataService, IDiscountProviderService
    {
        IOContext CreateIOContext(string credential, CredentialType credentialType);
    }
}
