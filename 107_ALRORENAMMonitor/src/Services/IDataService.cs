/*
 * Declares the monitor-side service: listing devices, initializing and updating per-device state,
 * writing typed notices, and checking a controller and door number pair.
 */
using ALROREN.AM.Monitor.Models;
using System.Collections.Generic;

namespace ALROREN.AM.Monitor.Services
{
    public interface IDataService
    {
        IEnumerable<Device> CreateDevices();

        void InitState();

        void UpdateState(string deviceNo, int state);

        void WriteNotice(string deviceNo, string message, NoticeType type);

        bool CheckSameDoor(string ControllerNo, int DoorNo);
    }
}
