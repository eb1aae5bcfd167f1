/*
 * Declares a video device with an Id that is initialized and then told to snap with a serial
 * number.
 */
using ALROREN.AM.Monitor.Acss.Models;

namespace ALROREN.AM.Monitor.Acss.Video
{
    public interface IVideoDevice
    {
        string Id { get; }

        void Init();

        void Snap(uint serial);
    }
}
