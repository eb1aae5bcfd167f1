/*
 * Maps SelfServiceDevice objects to and from rows of the LINQ to SQL table
 * Park_SelfServiceWorkStation, and provides list, get, save and delete over it. Reads turn each
 * row into a new device through ModelToDevice. Writes copy a device onto a new or fetched row
 * through DeviceToModel, then call Context.SubmitChanges. Rows and devices are matched only by
 * DeviceID against the device's ID. Lookups that find no row return false or null instead of
 * throwing.
 */
using System.Collections.Generic;
using System.Linq;
using PELVOTO.DeviceDeploy.Models;
using PELVOTO.DeviceDeploy.Services;

namespace PELVOTO.DeviceDeploy.Repositories.Linq
{
    class SelfServiceDeviceRepository : RepositoryBase, IRepository<SelfServiceDevice>
    {
        /// <summary>
        /// Context.GetTable is called on each access; queries, inserts and deletes all go through
        /// Context, so its SubmitChanges sends them.
        /// </summary>
        protected System.Data.Linq.Table<Park_SelfServiceWorkStation> Table
        {
            get { return Context.GetTable<Park_SelfServiceWorkStation>(); }
        }


        /// <summary>
        /// Copies the mapped columns of a row onto the device one by one. A column added to the
        /// entity must also be added here and in DeviceToModel, or it will not be read or written.
        /// </summary>
        private void ModelToDevice(Park_SelfServiceWorkStation model, SelfServiceDevice device)
        {
            device.ATMID = model.ATMID;
            device.WorkStationNo = model.WorkStationNo;
            device.WorkName = model.WorkName;
            device.VerNumber = model.VerNumber;
            device.SiteID = model.SiteID;
            device.IP = model.IP;
            device.Addr = model.Addr;

            device.Header = model.Header;
            device.Footer = model.Footer;
            device.TollOperID = model.TollOperID;
            device.ChargeWorkStationNo = model.ChargeWorkStationNo;
            device.Remark = model.Remark;

            // Cash and coin columns for each denomination are copied one to one, in the same
            // groups as in DeviceToModel.
            device.Cash_In_100 = model.Cash_In_100;
            device.Cash_In_50 = model.Cash_In_50;
            device.Cash_In_20 = model.Cash_In_20;
            device.Cash_In_10 = model.Cash_In_10;
            device.Cash_In_5 = model.Cash_In_5;
            device.Cash_In_2 = model.Cash_In_2;
            device.Cash_In_1 = model.Cash_In_1;
            device.Cash_In_05 = model.Cash_In_05;
            device.Coin_In_1 = model.Coin_In_1;
            device.Coin_In_05 = model.Coin_In_05;



            device.Cash_Out_100 = model.Cash_Out_100;
            device.Cash_Out_50 = model.Cash_Out_50;
            device.Cash_Out_20 = model.Cash_Out_20;
            device.Cash_Out_10 = model.Cash_Out_10;
            device.Cash_Out_5 = model.Cash_Out_5;
            device.Cash_Out_2 = model.Cash_Out_2;
            device.Cash_Out_1 = model.Cash_Out_1;
            device.Cash_Out_05 = model.Cash_Out_05;

            device.Coin_Out_1 = model.Coin_Out_1;
            device.Coin_Out_05 = model.Coin_Out_05;



            device.Cash_Out_U_50 = model.Cash_Out_U_50;
            device.Cash_Out_U_20 = model.Cash_Out_U_20;
            device.Cash_Out_U_10 = model.Cash_Out_U_10;
            device.Cash_Out_U_5 = model.Cash_Out_U_5;
            device.Cash_Out_U_1 = model.Cash_Out_U_1;


            device.Coin_Out_U_1 = model.Coin_Out_U_1;
            device.Coin_Out_U_05 = model.Coin_Out_U_05;


            device.Cash_Out_L_50 = model.Cash_Out_L_50;
            device.Cash_Out_L_20 = model.Cash_Out_L_20;
            device.Cash_Out_L_10 = model.Cash_Out_L_10;
            device.Cash_Out_L_5 = model.Cash_Out_L_5;
            device.Cash_Out_L_1 = model.Cash_Out_L_1;


            device.Coin_Out_L_1 = model.Coin_Out_L_1;
            device.Coin_Out_L_05 = model.Coin_Out_L_05;


            device.Cash_In_U = model.Cash_In_U;



            device.ReserveMoneyOne = model.ReserveMoneyOne;
            device.ReserveMoneyFiveAngle = model.ReserveMoneyFiveAngle;
            device.IsToll = model.IsToll;
            device.MaxAlertValue_1 = model.MaxAlertValue_1;
            device.MaxAlertValue_05 = model.MaxAlertValue_05;

            device.MinAlertValue_1 = model.MinAlertValue_1;
            device.MinAlertValue_05 = model.MinAlertValue_05;
            device.ReaderType = model.ReaderType;
            device.CardTimeOut = model.CardTimeOut;
            device.AudioIP = model.AudioIP;
            device.AudioPort = model.AudioPort;
            device.PlatePrefix = model.PlatePrefix;
            device.LogDirectory = model.LogDirectory;

            // The row key DeviceID becomes the device ID that Save, Delete and Get match on.
            device.ID = model.DeviceID;
            // Audit fields are copied exactly as stored; nothing is stamped here.
            device.COperID = model.COperID;
            device.CDateTime = model.CDateTime;
            device.LMOperID = model.LMOperID;
            device.LMDateTime = model.LMDateTime;
        }


        /// <summary>
        /// Reverse of ModelToDevice over the same columns. It overwrites every listed column of the
        /// row with whatever the device holds, including properties the caller never set.
        /// </summary>
        private void DeviceToModel(SelfServiceDevice device, Park_SelfServiceWorkStation model)
        {

            model.ATMID = device.ATMID;
            model.WorkStationNo = device.WorkStationNo;
            model.WorkName = device.WorkName;
            model.VerNumber = device.VerNumber;
            model.SiteID = device.SiteID;
            model.IP = device.IP;
            model.Addr = device.Addr;

            model.Header = device.Header;
            model.Footer = device.Footer;
            model.TollOperID = device.TollOperID;
            model.ChargeWorkStationNo = device.ChargeWorkStationNo;
            model.Remark = device.Remark;

            model.Cash_In_100 = device.Cash_In_100;
            model.Cash_In_50 = device.Cash_In_50;
            model.Cash_In_20 = device.Cash_In_20;
            model.Cash_In_10 = device.Cash_In_10;
            model.Cash_In_5 = device.Cash_In_5;
            model.Cash_In_2 = device.Cash_In_2;
            model.Cash_In_1 = device.Cash_In_1;
            model.Cash_In_05 = device.Cash_In_05;
            model.Coin_In_1 = device.Coin_In_1;
            model.Coin_In_05 = device.Coin_In_05;



            model.Cash_Out_100 = device.Cash_Out_100;
            model.Cash_Out_50 = device.Cash_Out_50;
            model.Cash_Out_20 = device.Cash_Out_20;
            model.Cash_Out_10 = device.Cash_Out_10;
            model.Cash_Out_5 = device.Cash_Out_5;
            model.Cash_Out_2 = device.Cash_Out_2;
            model.Cash_Out_1 = device.Cash_Out_1;
            model.Cash_Out_05 = device.Cash_Out_05;

            model.Coin_Out_1 = device.Coin_Out_1;
            model.Coin_Out_05 = device.Coin_Out_05;



            model.Cash_Out_U_50 = device.Cash_Out_U_50;
            model.Cash_Out_U_20 = device.Cash_Out_U_20;
            model.Cash_Out_U_10 = device.Cash_Out_U_10;
            model.Cash_Out_U_5 = device.Cash_Out_U_5;
            model.Cash_Out_U_1 = device.Cash_Out_U_1;


            model.Coin_Out_U_1 = device.Coin_Out_U_1;
            model.Coin_Out_U_05 = device.Coin_Out_U_05;


            model.Cash_Out_L_50 = device.Cash_Out_L_50;
            model.Cash_Out_L_20 = device.Cash_Out_L_20;
            model.Cash_Out_L_10 = device.Cash_Out_L_10;
            model.Cash_Out_L_5 = device.Cash_Out_L_5;
            model.Cash_Out_L_1 = device.Cash_Out_L_1;


            model.Coin_Out_L_1 = device.Coin_Out_L_1;
            model.Coin_Out_L_05 = device.Coin_Out_L_05;


            model.Cash_In_U = device.Cash_In_U;



            model.ReserveMoneyOne = device.ReserveMoneyOne;
            model.ReserveMoneyFiveAngle = device.ReserveMoneyFiveAngle;
            model.IsToll = device.IsToll;
            model.MaxAlertValue_1 = device.MaxAlertValue_1;
            model.MaxAlertValue_05 = device.MaxAlertValue_05;

            model.MinAlertValue_1 = device.MinAlertValue_1;
            model.MinAlertValue_05 = device.MinAlertValue_05;
            model.ReaderType = device.ReaderType;
            model.CardTimeOut = device.CardTimeOut;
            model.AudioIP = device.AudioIP;
            model.AudioPort = device.AudioPort;
            model.PlatePrefix = device.PlatePrefix;
            model.LogDirectory = device.LogDirectory;

            // On insert, this assigns whatever ID the new device holds to the row's DeviceID.
            model.DeviceID = device.ID;
            // COperID, CDateTime, LMOperID and LMDateTime are written from the device as given, so
            // any creation or modification stamp has to be on the device before Save.
            model.COperID = device.COperID;
            model.CDateTime = device.CDateTime;
            model.LMOperID = device.LMOperID;
            model.LMDateTime = device.LMDateTime;
        }

        /// <summary>
        /// Lazy iterator: nothing is queried until enumeration starts, and each enumeration reads
        /// the table again. Each row yields a fresh SelfServiceDevice, so edits to yielded objects
        /// reach the database only through Save.
        /// </summary>
        public IEnumerable<SelfServiceDevice> Gets()
        {
            foreach (var i in from i in this.Table select i)
            {
                var device = new SelfServiceDevice();
                this.ModelToDevice(i, device);
                yield return device;
            }
        }



        /// <summary>
        /// Returns false only when an existing device's ID has no row. An insert or update that
        /// submits returns true, and errors from SubmitChanges propagate to the caller.
        /// </summary>
        public bool Save(SelfServiceDevice record)
        {
            var result = true;
           
            if (record.IsNew)
            {
                // A new entity is filled and queued with InsertOnSubmit; SubmitChanges then
                // performs the insert.
                var model = new Park_SelfServiceWorkStation();
                DeviceToModel(record, model);
                Table.InsertOnSubmit(model);
                Context.SubmitChanges();
            }
            else
            {
                // The row is loaded through the context, so changing its properties marks it for
                // update, and SubmitChanges writes the changed columns. If no row matches, nothing
                // is written.
                var model = Table.FirstOrDefault(i => i.DeviceID == record.ID);
                if (model != null)
                {
                    DeviceToModel(record, model);
                    Context.SubmitChanges();
                }
                else
                    result = false;
            }
            return result;
        }

        /// <summary>
        /// Looks the row up by record.ID and deletes it. It returns false and changes nothing when
        /// no row has that ID, e.g. for a device that has already been removed.
        /// </summary>
        public bool Delete(SelfServiceDevice record)
        {
            var result = true;

            var model = Table.FirstOrDefault(i => i.DeviceID == record.ID);
            if (model != null)
            {
                Table.DeleteOnSubmit(model);
                Context.SubmitChanges();
            }
            else
                result = false;

            return result;
        }

       
        /// <summary>
        /// Returns null rather than throwing when no row has DeviceID equal to id; otherwise it
        /// returns a new device mapped from the row.
        /// </summary>
        public SelfServiceDevice Get(int id)
        {
            SelfServiceDevice result = null;

            var model = Table.FirstOrDefault(i => i.DeviceID == id);
            if (model != null)
            {
                result = new SelfServiceDevice();
                ModelToDevice(model, result);                
            }            
            return result;
        }
    }
}
