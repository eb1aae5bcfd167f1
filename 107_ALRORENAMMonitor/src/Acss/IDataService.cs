/*
 * Declares the door-side data operations: building door and video device lists, logging card
 * responses and door status codes, looking up door type names, updating a stored log entry by id,
 * and initializing status.
 */
using ALROREN.AM.Monitor.Acss.Video;
using TordeNia.CardSystem.Server.Packages.Acss;
using System.Collections.Generic;

namespace ALROREN.AM.Monitor.Acss
{
    public interface IDataService
    {
        IEnumerable<DoorDevice> CreateDevices();

        IEnumerable<IVideoDevice> CreateVideoDevices();

        long Log(DoorDevice device, X2282ResPackage package);

        long Log(DoorDevice device, int doorType);

        void Log2081(DoorDevice device, int doorType);

        IDictionary<int, string> GetDoorTypes();

        void UpdateLog(long id, string path);

        void InitStatus();
    }
}
