/*
 * Stores video devices in the Park_VideoSet table through the LINQ to SQL context supplied by
 * RepositoryBase. Two private mappers copy each column between a table row and a VideoDevice, and
 * the public operations are built on them. Gets and Get build new devices from rows, Save fills a
 * new or existing row, and Delete removes the row found by AutoID. AutoID is the key throughout,
 * and a value of 0 marks a record that has not been inserted yet.
 */
using System.Collections.Generic;
using System.Linq;
using System.Data.Linq;

using PELVOTO.DeviceDeploy.Models;
using PELVOTO.DeviceDeploy.Services;

namespace PELVOTO.DeviceDeploy.Repositories.Linq
{
    public class VideoDeviceRepository : RepositoryBase, IRepository<VideoDevice>
    {
        /// <summary>
        /// Fetched from the context on each access, so every query and change below works on that
        /// context's table.
        /// </summary>
        protected Table<Park_VideoSet> Table
        {
            get { return Context.GetTable<Park_VideoSet>(); }
        }

        // Park_VideoSet => VideoDevice
        private void ModelToDevice(Park_VideoSet model, VideoDevice device)
        {
            // Every field is copied by hand, so a column added to one mapper must also be added to
            // the other. Otherwise it will be read but never saved, or saved but never read.
            device.AutoID = model.AutoID;
            device.FullName = model.FullName;
            device.WorkStationNo = model.WorkStationNo;
            device.VideoNo = model.VideoNo;
            device.Usage = model.Usage;
            device.Remark = model.Remark;
            device.COperID = model.COperID;
            device.CDateTime = model.CDateTime;
            device.LMOperID = model.LMOperID;
            device.LMDateTime = model.LMDateTime;
            device.CtrlVideoGroup = model.CtrlVideoGroup;
            device.ControllerNo1 = model.ControllerNo1;
            device.ControllerNo2 = model.ControllerNo2;
            device.NetCam = model.NetCam;
            device.NetCamIp = model.NetCamIp;
            device.NetCamPort = model.NetCamPort;
            device.ShareVideo = model.ShareVideo;
            device.ControllerNo3 = model.ControllerNo3;
            device.ControllerNo4 = model.ControllerNo4;
            device.ShowDateTime = model.ShowDateTime;
            device.NetCamType = model.NetCamType;
            device.NetCamUserName = model.NetCamUserName;
            device.NetCamPassword = model.NetCamPassword;
            device.DisableVideo = model.DisableVideo;
            device.SecondaryDev = model.SecondaryDev;
            device.RearCamera = model.RearCamera;
            device.LicensePlate = model.LicensePlate;
            device.VideoOpengate = model.VideoOpengate;
            device.GateOnLine = model.GateOnLine;
            device.UseOffline = model.UseOffline;
            device.HDVideo = model.HDVideo;

            device.UseDoubleGo = model.UseDoubleGo;
            device.TailDeviceId = model.TailDeviceId;
            device.DiscardPlateColorId = model.DiscardPlateColorId;

            device.CaptureTriggerType = model.CaptureTriggerType;
            device.CaptureDirection = model.CaptureDirection;
        }

        // VideoDevice => Park_VideoSet
        private void DeviceToModel(VideoDevice device, Park_VideoSet model)
        {
            // AutoID is copied too: on insert it is 0, and on update it equals the key the row was
            // found by.
            model.AutoID = device.AutoID;
            model.FullName = device.FullName;
            model.WorkStationNo = device.WorkStationNo;
            model.VideoNo = device.VideoNo;
            model.Usage = device.Usage;
            model.Remark = device.Remark;
            model.COperID = device.COperID;
            model.CDateTime = device.CDateTime;
            model.LMOperID = device.LMOperID;
            model.LMDateTime = device.LMDateTime;
            model.CtrlVideoGroup = device.CtrlVideoGroup;
            model.ControllerNo1 = device.ControllerNo1;
            model.ControllerNo2 = device.ControllerNo2;
            model.NetCam = device.NetCam;
            model.NetCamIp = device.NetCamIp;
            model.NetCamPort = device.NetCamPort;
            model.ShareVideo = device.ShareVideo;
            model.ControllerNo3 = device.ControllerNo3;
            model.ControllerNo4 = device.ControllerNo4;
            model.ShowDateTime = device.ShowDateTime;

            model.UseDoubleGo = device.UseDoubleGo;
            model.TailDeviceId = device.TailDeviceId;
            model.DiscardPlateColorId = device.DiscardPlateColorId;

            model.NetCamType = device.NetCamType;
            model.NetCamUserName = device.NetCamUserName;
            model.NetCamPassword = device.NetCamPassword;
            model.DisableVideo = device.DisableVideo;
            model.SecondaryDev = device.SecondaryDev;
            model.RearCamera = device.RearCamera;
            model.LicensePlate = device.LicensePlate;
            model.VideoOpengate = device.VideoOpengate;
            model.GateOnLine = device.GateOnLine;
            model.UseOffline = device.UseOffline;
            model.HDVideo = device.HDVideo;

            model.CaptureTriggerType = device.CaptureTriggerType;
            model.CaptureDirection = device.CaptureDirection;
        }

        public IEnumerable<VideoDevice> Gets()
        {
            // Rows are yielded lazily, so the query runs only when the caller enumerates, and
            // again on each new enumeration. Each row produces a fresh VideoDevice rather than a
            // shared instance.
            foreach (var mdl in Table.AsEnumerable())
            {
                var dev = new VideoDevice();
                ModelToDevice(mdl, dev);
                yield return dev;
            }
        }

        public bool Save(VideoDevice record)
        {
            bool succeeded = true;

            // A record with AutoID 0 is inserted, and any other value is treated as an existing
            // row.
            if (record.AutoID == 0)
            {
                Park_VideoSet mdl = new Park_VideoSet();
                DeviceToModel(record, mdl);
                Table.InsertOnSubmit(mdl);
                Context.SubmitChanges();

                // Copies the row's AutoID back after submit so the caller's record carries it.
                // Once it is nonzero, a later Save on the same record takes the update path.
                record.AutoID = mdl.AutoID;
            }
            else
            {
                // An update never inserts: if no row has this AutoID, nothing is written and false
                // is returned.
                Park_VideoSet mdl = Table.FirstOrDefault(i => i.AutoID == record.AutoID);
                if (mdl != null)
                {
                    DeviceToModel(record, mdl);
                    Context.SubmitChanges();
                }
                else
                    succeeded = false;
            }

            return succeeded;
        }

        public bool Delete(VideoDevice record)
        {
            bool succeeded = true;

            // Deleting a record with no matching row changes nothing and returns false.
            Park_VideoSet mdl = Table.FirstOrDefault(i => i.AutoID == record.AutoID);
            if (mdl != null)
            {
                Table.DeleteOnSubmit(mdl);
                Context.SubmitChanges();
            }
            else
                succeeded = false;

            return succeeded;
        }

        public VideoDevice Get(int id)
        {
            VideoDevice dev = null;

            // Returns null when no row has the given AutoID, so callers must check before use.
            var mdl = Table.FirstOrDefault(i => i.AutoID == id);
            if (mdl != null)
            {
                dev = new VideoDevice();
                ModelToDevice(mdl, dev);
            }

            return dev;
        }
    }
}
