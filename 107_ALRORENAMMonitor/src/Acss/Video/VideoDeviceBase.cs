/*
 * Base for video devices. Subclasses supply Id, Init and Snap, and report a stored snapshot
 * through Update, which writes the serial and path through one data service shared by every
 * subclass.
 */
namespace ALROREN.AM.Monitor.Acss.Video
{
    public abstract class VideoDeviceBase:IVideoDevice
    {
        #region property
        private static IDataService _service;
        #endregion

        public abstract void Init();

        public abstract void Snap(uint serial);

        protected virtual void Log(string message)
        { }

        protected static IDataService Service
        {
            get
            {
                // The fetch is not locked, but a race only repeats the call, because
                // CreateDataService hands back its single cached instance.
                if (_service == null)
                {
                    _service = ServiceFactory.Instance.CreateDataService();
                }

                return _service;
            }
        }

        protected static void Update(uint serial, string path)
        {
            Service.UpdateLog(serial, path);
        }

        #region IVideoDevice 成员

        public abstract string Id
        {
            get;
        }
        #endregion
    }
}
