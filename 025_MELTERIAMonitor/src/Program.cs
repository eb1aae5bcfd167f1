// Console start of the MELTERIA monitor servers (their host is missing): creates and runs them until Enter is pressed.
using System;
using MELTERIA.Monitor.Camera;
using MELTERIA.Monitor.Monitor;
using MELTERIA.Monitor.Notice;

namespace MELTERIA.Monitor
{
    public static class Program
    {
        public static void Main(string[] args)
        {
            NoticeManager.Instance.Init();
            HkVideoCtrlMonitorServer.Instance().Start();
            TemperatureCtrlMonitorServer.Instance().Start();
            if (CameraHanddler.EnableFaceCamera) CameraHanddler.Instance.InitSdk();
            Console.WriteLine("MELTERIA.Monitor running; press Enter to stop.");
            Console.ReadLine();
            if (CameraHanddler.EnableFaceCamera) CameraHanddler.Instance.CloseSdk();
            TemperatureCtrlMonitorServer.Instance().Close();
            HkVideoCtrlMonitorServer.Instance().Close();
            Environment.Exit(0);
        }
    }
}
