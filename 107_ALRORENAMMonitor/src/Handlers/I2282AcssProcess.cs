/*
 * Declares the two handler shapes for card responses: one takes a lite response alone, the other
 * takes a full response together with its door device.
 */
using ALROREN.AM.Monitor.Acss;
using TordeNia.CardSystem.Server.Packages.Acss;

namespace ALROREN.AM.Monitor.Handlers
{
    public interface I2282AcssLiteProcess
    {
         void Process(X2282LiteResPackage package);
    }

    public interface I2282AcssProcess
    {
        void Process(DoorDevice device, X2282ResPackage package);
    }
}
