/*
 * Sends parking entry and exit records to the MELBERIX service through the synchronous
 * communicator's upload events. InitHandler sets the base class options and attaches UploadParkIn
 * and UploadParkingLeave to the car-in and car-out handlers. Each handler reads the request model
 * from the event args and puts a placeholder picture in place of a missing image file. It then
 * calls UploadParkInOut and writes the converted result back into the same args as the response.
 */
using tordenia.os.Common;
using tordenia.os.Communicator;
using tordenia.os.Communicator.Communicate;
using tordenia.os.Communicator.Packages;
using tordenia.os.Custom.MELBERIX;
using tordenia.os.Park.BerthStatus;
using tordenia.os.Park.DeviceStatus;
using tordenia.os.Park.Status;
using tordenia.os.Pub.Sync.HstParkEnter;
using tordenia.os.Pub.Sync.HstParkLeave;
using tordenia.os.Util;
using System;

namespace tordenia.WSConsole
{
    public class ClientCommunicatorMELBERIX : ClientSyncCommunicator
    {
        public ClientCommunicatorMELBERIX(string ip, int port)
            : base(ip, port)
        {
          
        }

        protected override void InitHandler()
        {
            //具体的配置
            this.CheckHZuIdOnUploadParkingLeave = false;
            // Entry and exit uploads share the one configured interval.
            this.UploadParkingEnterInterval = MELBERIXConfig.UploadParkInOutInterval;
            this.UploadParkingLeaveInterval = MELBERIXConfig.UploadParkInOutInterval;
            this.UploadCarInDataHandler += new EventHandler<ClientSyncCommunicatorEventArgs>(UploadParkIn);
            this.UploadCarOutDataHandler += new EventHandler<ClientSyncCommunicatorEventArgs>(UploadParkingLeave);
        }

        protected void UploadParkIn(object sender, ClientSyncCommunicatorEventArgs e)
        {
            // The base class must raise this event with a HstParkEnterModel; any other request
            // type makes the cast throw InvalidCastException.
            HstParkEnterModel model = (HstParkEnterModel)e.Request;
            #region 车辆入场图片，无图以默认图片代替
            //判断汽车入场图片存不存在
            if (System.IO.File.Exists(model.HZfile) == false)
            {
                // The placeholder is looked up beside the executable, not in the working
                // directory, so it must ship in the application base directory.
                model.HZfile = System.IO.Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "noPictrue.png");
                Logger.GetRoot().Info("" + model.CarNumber + "无入场图片，时间" + model.ActTime + ".以无图代替.");
            }
            #endregion

            MELBERIXService service = ObjectFactory.GetService<MELBERIXService>();
            // The plate number fills both of the first two arguments, and the final flag is 1 here
            // and 0 in the leave handler; that flag is the only difference between the two upload
            // calls.
            ResResult result = service.UploadParkInOut(model.CarNumber, model.CarNumber,
                 DateUtil.FromLongText(model.ActTime), model.HZfile, model.HZentryNum, 1);

            // Setting e.Response is how the outcome reaches the base communicator.
            e.Response = ClientSyncCommunicatorResponse.From(result);
        }

        protected void UploadParkingLeave(object sender, ClientSyncCommunicatorEventArgs e)
        {
            // The request must be a HstParkLeaveModel; the exit record supplies HZoutNum where the
            // entry record supplies HZentryNum.
            HstParkLeaveModel model = (HstParkLeaveModel)e.Request;

            #region 车辆出场图片，无图以默认图片代替
            //判断汽车如果出场图片存不存在
            if (System.IO.File.Exists(model.HZfile) == false)
            {
                model.HZfile = System.IO.Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "noPictrue.png");
                Logger.GetRoot().Info("" + model.CarNumber + "无出场图片，时间" + model.ActTime + ".以无图代替.");
            }
            #endregion

            MELBERIXService service = ObjectFactory.GetService<MELBERIXService>();
            ResResult result = service.UploadParkInOut(model.CarNumber, model.CarNumber,
                 DateUtil.FromLongText(model.ActTime), model.HZfile, model.HZoutNum, 0);

            e.Response = ClientSyncCommunicatorResponse.From(result);
        }
    }
}
