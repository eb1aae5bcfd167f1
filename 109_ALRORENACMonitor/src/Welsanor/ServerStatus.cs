// Written for the build: the packet answer status WelsanorElevShowLightProcess compares (held nowhere); 0 is success, as the card-system packets answer.
namespace ALROREN.AC.Services.Packages
{
    public static class ServerStatus
    {
        public const byte Sucess = 0;
    }
}
