/*
 * Loads and stores LED display settings by translating between the LEDDevice model and Park_LEDSet
 * rows of the LINQ to SQL context. Reads pass through ModelToDevice and writes through
 * DeviceToModel, two field-by-field copies that have to list the same members; a property added to
 * one side and not the other is silently dropped on load or save. Every lookup matches the row's
 * DeviceID against the model's ID. Each write submits at once on the Context supplied by
 * RepositoryBase, so any other changes pending on that context are sent in the same call.
 */
using System.Collections.Generic;
using System.Linq;
using PELVOTO.DeviceDeploy.Models;
using PELVOTO.DeviceDeploy.Services;


namespace PELVOTO.DeviceDeploy.Repositories.Linq
{
    public class LEDDeviceRepository : RepositoryBase, IRepository<LEDDevice>
    {
        /// <summary>
        /// Fetched from the context on every access; as a query root, each use builds a fresh query
        /// against Park_LEDSet.
        /// </summary>
        protected System.Data.Linq.Table<Park_LEDSet> Table
        {
            get
            {
                return Context.GetTable<Park_LEDSet>();
            }
        }

        /// <summary>
        /// Copies every mapped column onto the model; the row's DeviceID becomes the model's ID,
        /// the only member whose name differs.
        /// </summary>
        private void ModelToDevice(Park_LEDSet model, LEDDevice device)
        {
            device.LEDNo = model.LEDNo;
            device.ID = model.DeviceID;
            device.LEDName = model.LEDName;
            device.LEDMode = model.LEDMode;
            device.LEDType = model.LEDType;
            device.CommType = model.CommType;
            device.Channel = model.Channel;
            device.Address = model.Address;
            device.ConnectType = model.ConnectType;
            device.WorkStationNo = model.WorkStationNo;
            device.ControlAddr = model.ControlAddr;
            device.LEDUsage = model.LEDUsage;
            device.Baudrate = model.Baudrate;
            device.FixedInfo = model.FixedInfo;
            device.LEDLen = model.LEDLen;
            device.FstFrontStatic = model.FstFrontStatic;
            device.FstFrontDynamic = model.FstFrontDynamic;
            device.FstBackStatic = model.FstBackStatic;
            device.FstBackDynamic = model.FstBackDynamic;
            device.LstFrontStatic = model.LstFrontStatic;
            device.LstFrontDynamic = model.LstFrontDynamic;
            device.LstBackStatic = model.LstBackStatic;
            device.LstBackDynamic = model.LstBackDynamic;
            device.DisplayType = model.DisplayType;
            device.DelaySecond = model.DelaySecond;
            device.ShiftRate = model.ShiftRate;
            device.Remark = model.Remark;
            device.COperID = model.COperID;
            device.CDateTime = model.CDateTime;
            device.LMOperID = model.LMOperID;
            device.LMDateTime = model.LMDateTime;
            device.AreaNoList = model.AreaNoList;
            device.Address2 = model.Address2;
            device.FstFrontAreaNo = model.FstFrontAreaNo;
            device.FstFrontContent = model.FstFrontContent;
            device.FstBackAreaNo = model.FstBackAreaNo;
            device.FstBackContent = model.FstBackContent;
            device.LstFrontAreaNo = model.LstFrontAreaNo;
            device.LstFrontContent = model.LstFrontContent;
            device.LstBackAreaNo = model.LstBackAreaNo;
            device.LstBackContent = model.LstBackContent;
            device.Address22 = model.Address22;
            device.FixedInfo2 = model.FixedInfo2;
            device.ShowTime = model.ShowTime;
            device.ArrowPos = model.ArrowPos;
            device.ArrowOrient = model.ArrowOrient;
            device.NumColor = model.NumColor;
            device.ControllerNo = model.ControllerNo;
        }

        /// <summary>
        /// Mirror of ModelToDevice, and on an update it overwrites every column, the creation
        /// fields COperID and CDateTime included, with whatever the LEDDevice carries. Assigning
        /// DeviceID changes nothing on update, because the row was found by that same value.
        /// </summary>
        private void DeviceToModel(LEDDevice device, Park_LEDSet model)
        {
            model.LEDNo = device.LEDNo;
            model.DeviceID = device.ID;
            model.LEDName = device.LEDName;
            model.LEDMode = device.LEDMode;
            model.LEDType = device.LEDType;
            model.CommType = device.CommType;
            model.Channel = device.Channel;
            model.Address = device.Address;
            model.ConnectType = device.ConnectType;
            model.WorkStationNo = device.WorkStationNo;
            model.ControlAddr = device.ControlAddr;
            model.LEDUsage = device.LEDUsage;
            model.Baudrate = device.Baudrate;
            model.FixedInfo = device.FixedInfo;
            model.LEDLen = device.LEDLen;
            model.FstFrontStatic = device.FstFrontStatic;
            model.FstFrontDynamic = device.FstFrontDynamic;
            model.FstBackStatic = device.FstBackStatic;
            model.FstBackDynamic = device.FstBackDynamic;
            model.LstFrontStatic = device.LstFrontStatic;
            model.LstFrontDynamic = device.LstFrontDynamic;
            model.LstBackStatic = device.LstBackStatic;
            model.LstBackDynamic = device.LstBackDynamic;
            model.DisplayType = device.DisplayType;
            model.DelaySecond = device.DelaySecond;
            model.ShiftRate = device.ShiftRate;
            model.Remark = device.Remark;
            model.COperID = device.COperID;
            model.CDateTime = device.CDateTime;
            model.LMOperID = device.LMOperID;
            model.LMDateTime = device.LMDateTime;
            model.AreaNoList = device.AreaNoList;
            model.Address2 = device.Address2;
            model.FstFrontAreaNo = device.FstFrontAreaNo;
            model.FstFrontContent = device.FstFrontContent;
            model.FstBackAreaNo = device.FstBackAreaNo;
            model.FstBackContent = device.FstBackContent;
            model.LstFrontAreaNo = device.LstFrontAreaNo;
            model.LstFrontContent = device.LstFrontContent;
            model.LstBackAreaNo = device.LstBackAreaNo;
            model.LstBackContent = device.LstBackContent;
            model.Address22 = device.Address22;
            model.FixedInfo2 = device.FixedInfo2;
            model.ShowTime = device.ShowTime;
            model.ArrowPos = device.ArrowPos;
            model.ArrowOrient = device.ArrowOrient;
            model.NumColor = device.NumColor;
            model.ControllerNo = device.ControllerNo;
        }

        /// <summary>
        /// Yields lazily, one LEDDevice per row: the unfiltered query over the whole table runs
        /// only when enumeration starts, so the context has to stay usable until the caller has
        /// finished iterating.
        /// </summary>
        public IEnumerable<LEDDevice> Gets()
        {
            foreach(var model in Table)
            {
                var device = new LEDDevice();

                ModelToDevice(model, device);

                yield return device;
            }
        }

        /// <summary>
        /// Inserts when record.IsNew, otherwise updates the row whose DeviceID equals record.ID;
        /// returns false only when an update finds no such row. Errors from SubmitChanges are not
        /// caught and reach the caller.
        /// </summary>
        public bool Save(LEDDevice record)
        {
            var bSucceed = true;
            if(record.IsNew)
            {
                var model = new Park_LEDSet();

                DeviceToModel(record, model);

                Table.InsertOnSubmit(model);
                // Values the database generates on insert are written back to model only; record
                // is never refreshed from it.
                Context.SubmitChanges();
            }
            else
            {
                // Example: record.ID 5 loads the row with DeviceID 5; if there is none, nothing is
                // written and Save returns false.
                var model = Table.FirstOrDefault(i => i.DeviceID == record.ID);

                if(model != null)
                {
                    // The row is tracked, so the copied values show up as changes and
                    // SubmitChanges issues an UPDATE of only the columns whose values differ.
                    DeviceToModel(record, model);

                    Context.SubmitChanges();
                }
                else
                bSucceed = false;
            }

            return bSucceed;
        }

        /// <summary>
        /// Matches on ID alone and ignores the rest of record; returns false when no row matches,
        /// and true once the DELETE has been submitted.
        /// </summary>
        public bool Delete(LEDDevice record)
        {
            var bSucceed = true;
            var model = Table.FirstOrDefault(i => i.DeviceID == record.ID);

            if(model != null)
            {
                Table.DeleteOnSubmit(model);
                Context.SubmitChanges();
            }
            else
                bSucceed = false;

            return bSucceed;
        }

        /// <summary>
        /// Returns null, not an exception, when no row has a DeviceID equal to id.
        /// </summary>
        public LEDDevice Get(int id)
        {
            LEDDevice device = null;
            var model = Table.FirstOrDefault(i => i.DeviceID == id);

            if (model != null)
            {
                device = new LEDDevice();
                ModelToDevice(model, device);
            }

            return device;
        }
    }
}
