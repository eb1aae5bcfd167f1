/*
 * Maps Park_Controller rows, read and written through a LINQ to SQL context inherited from
 * RepositoryBase, to ControllerDevice objects for callers of IRepository<ControllerDevice>.
 * ModelToDevice and DeviceToModel copy the columns field by field between the two shapes, and the
 * row's DeviceID becomes the device's ID. Reads build a fresh ControllerDevice for each row.
 * Writes change or mark a tracked row and then call SubmitChanges straight away, so each
 * successful Save or Delete reaches the database before it returns.
 */
namespace PELVOTO.DeviceDeploy.Repositories.Linq
{
    using System.Collections.Generic;
    using System.Linq;
    using System.Linq.Expressions;

    using PELVOTO.DeviceDeploy.Models;
    using PELVOTO.DeviceDeploy.Services;

    /// <summary>
    /// Callers identify a record by ControllerDevice.ID, which is always matched against the
    /// DeviceID column. Get, Save and Delete report a missing row by returning null or false
    /// instead of throwing.
    /// </summary>
    internal class ControllerDeviceRepository : RepositoryBase, IRepository<ControllerDevice>
    {
        /// <summary>
        /// Looked up from Context on every access instead of being kept in a field. Lookups,
        /// inserts and deletes all go through it, so they share the context's change tracking until
        /// SubmitChanges runs.
        /// </summary>
        protected System.Data.Linq.Table<Park_Controller> Table
        {
            get
            {
                return this.Context.GetTable<Park_Controller>();
            }
        }

        /// <summary>
        /// Copies a row's columns onto a device object the caller already created, assigning values
        /// as they are with no conversion or defaulting. Neither argument is checked, so a null
        /// model or device fails at the first assignment with a NullReferenceException.
        /// </summary>
        private void ModelToDevice(Park_Controller model, ControllerDevice device)
        {
            device.ControllerNo = model.ControllerNo;
            device.WorkStationNo = model.WorkStationNo;
            device.FullName = model.FullName;

            device.CommType = model.CommType;
            device.Channel = model.Channel;
            device.Address = model.Address;
            device.LocalAddr = model.LocalAddr;

            device.CtrlGroupID = model.CtrlGroupID;
            device.Location = model.Location;

            // The three numbered in/out area pairs are copied slot by slot, so InAreaNo2 on the
            // row becomes InAreaNo2 on the device. The unnumbered InAreaNo and OutAreaNo further
            // down are separate columns.
            device.InAreaNo1 = model.InAreaNo1;
            device.OutAreaNo1 = model.OutAreaNo1;

            device.InAreaNo2 = model.InAreaNo2;
            device.OutAreaNo2 = model.OutAreaNo2;

            device.InAreaNo3 = model.InAreaNo3;
            device.OutAreaNo3 = model.OutAreaNo3;

            device.IsSubParking = model.IsSubParking;
            device.IsCharge = model.IsCharge;
            device.IsCounter = model.IsCounter;
            device.HasImage = model.HasImage;
            device.HasCardDevice = model.HasCardDevice;
            device.CheckCard = model.CheckCard;
            device.MCPhotoPerson = model.MCPhotoPerson;
            device.MCPhotoCar = model.MCPhotoCar;
            device.CardCount = model.CardCount;
            device.ControlType = model.ControlType;

            // The four CtrlDevice, LEDNo and BaudRate triples keep their slot number. A row with
            // BaudRate3 set gives a device with BaudRate3 set, and nothing is shifted between
            // slots.
            device.CtrlDevice1 = model.CtrlDevice1;
            device.LEDNo1 = model.LEDNo1;
            device.BaudRate1 = model.BaudRate1;

            device.CtrlDevice2 = model.CtrlDevice2;
            device.LEDNo2 = model.LEDNo2;
            device.BaudRate2 = model.BaudRate2;

            device.CtrlDevice3 = model.CtrlDevice3;
            device.LEDNo3 = model.LEDNo3;
            device.BaudRate3 = model.BaudRate3;

            device.CtrlDevice4 = model.CtrlDevice4;
            device.LEDNo4 = model.LEDNo4;
            device.BaudRate4 = model.BaudRate4;

            device.POSNum = model.POSNum;
            device.BarCodeHead = model.BarCodeHead;
            device.Remark = model.Remark;

            device.CtrlVideoGroup = model.CtrlVideoGroup;
            device.CtrlCounterType = model.CtrlCounterType;

            // Areas appear both as numbers (InAreaNo, OutAreaNo, BelongAreaNo) and as IDs
            // (InAreaID, OutAreaID, BelongAreaID). Each is copied on its own, with no lookup from
            // one to the other.
            device.IOFlag = model.IOFlag;
            device.InAreaNo = model.InAreaNo;
            device.OutAreaNo = model.OutAreaNo;
            device.BelongAreaNo = model.BelongAreaNo;
            device.IsParallel = model.IsParallel;
            device.CtrlIOType = model.CtrlIOType;
            device.InAreaID = model.InAreaID;
            device.OutAreaID = model.OutAreaID;
            device.BelongAreaID = model.BelongAreaID;
            device.MonthConfirm = model.MonthConfirm;
            device.HourConfirm = model.HourConfirm;
            device.InputPlate = model.InputPlate;
            device.MonthPsw = model.MonthPsw;
            device.InOutFlag = model.InOutFlag;
            device.FromAreaID = model.FromAreaID;
            device.ToAreaID = model.ToAreaID;
            device.MCInputPlate = model.MCInputPlate;
            device.CaptureMode = model.CaptureMode;
            device.IsQuickPass = model.IsQuickPass;
            device.DisplayAddr = model.DisplayAddr;
            device.LEDInfo = model.LEDInfo;
            device.HourOnController = model.HourOnController;
            device.MonthNeedPsw = model.MonthNeedPsw;
            device.PDetect = model.PDetect;
            device.ContinueRead = model.ContinueRead;
            device.ReaderType = model.ReaderType;
            device.BasementCharge = model.BasementCharge;
            device.DisplaySeqNo = model.DisplaySeqNo;
            device.MonthInCompareDB = model.MonthInCompareDB;
            device.MonthOutCompareDB = model.MonthOutCompareDB;
            device.MonthOutCompareIn = model.MonthOutCompareIn;
            device.HourOutCompareIn = model.HourOutCompareIn;
            device.NotAllowedInNoMessage = model.NotAllowedInNoMessage;
            device.NeedEditPlate = model.NeedEditPlate;
            device.Unmanned = model.Unmanned;
            device.UnmannedScanOut = model.UnmannedScanOut;
            device.UnmannedFastOut = model.UnmannedFastOut;
            device.QRpay = model.QRpay;
            device.QRpayCom = model.QRpayCom;
            device.QRpayBaudrate = model.QRpayBaudrate;
            device.ShareControllerNo = model.ShareControllerNo;
            device.VisitorChargeId = model.VisitorChargeId;
            device.ChargeId = model.ChargeId;
            // Reader and face-recognition connection settings, including FaceRecognitionUserName
            // and FaceRecognitionPwd, are copied as plain values. No address, port or threshold is
            // validated here.
            device.UserRFIDReader = model.UserRFIDReader;
            device.UseFaceRecognition = model.UseFaceRecognition;
            device.RFIDReaderIP = model.RFIDReaderIP;
            device.RFIDReaderPort = model.RFIDReaderPort;
            device.FaceRecognitionHint = model.FaceRecognitionHint;
            device.FaceRecognitionIP = model.FaceRecognitionIP;
            device.FaceRecognitionPort = model.FaceRecognitionPort;
            device.FaceRecognitionSN = model.FaceRecognitionSN;
            device.FaceRecognitionUserName = model.FaceRecognitionUserName;
            device.FaceRecognitionPwd = model.FaceRecognitionPwd;
            device.FaceRecognitionNotInCode = model.FaceRecognitionNotInCode;
            device.FaceRecognitionNotInPositive = model.FaceRecognitionNotInPositive;
            device.FaceRecognitionCheckTemperature = model.FaceRecognitionCheckTemperature;
            device.FaceRecognitionTemperature = model.FaceRecognitionTemperature;
            device.FaceRecognitionUseNucleic = model.FaceRecognitionUseNucleic;
            device.FaceRecognitionNucleicTime = model.FaceRecognitionNucleicTime;
            device.ThirdDg = model.ThirdDg;
            device.BookingConfirm = model.BookingConfirm;

            // The key changes name between the two shapes. A row with DeviceID 17 yields a device
            // with ID 17, and a later Save or Delete of that device finds the row by DeviceID ==
            // 17.
            device.ID = model.DeviceID;
            // Audit columns are copied as stored. The repository never stamps operators or times
            // itself.
            device.COperID = model.COperID;
            device.CDateTime = model.CDateTime;
            device.LMOperID = model.LMOperID;
            device.LMDateTime = model.LMDateTime;

            device.CardDeviceType = model.CardDeviceType;
            device.DownloadStatus = model.DownloadStatus;

            device.MonthIteration = model.MonthIteration;
            device.OnlyJS = model.OnlyJS;
            device.SoundType = model.SoundType;
            device.SecondDg = model.SecondDg;
            device.AutoClose = model.AutoClose;
            device.InGreenOnly = model.InGreenOnly;
            device.AutoCloseTime = model.AutoCloseTime;
            device.Color = model.Color;
            device.LicensePlateBegin = model.LicensePlateBegin;
            device.Suspend = model.Suspend;
            device.Booking = model.Booking;
            device.ReversibleLanes = model.ReversibleLanes;
            device.LinkGate = model.LinkGate;
            device.GateAddress = model.GateAddress;
            device.Infrared = model.Infrared;
            device.InductionStop = model.InductionStop;
            device.Remembrance = model.Remembrance;
            device.KeepShort = model.KeepShort;

            device.Upload = model.Upload;
            device.GateLinkType = model.GateLinkType;
            device.GateIP = model.GateIP;
            device.RechargeChannel = model.RechargeChannel;
            device.ETCUse = model.ETCUse;
            device.ETCIp = model.ETCIp;
            device.ETCPort = model.ETCPort;
            device.ETCPayType = model.ETCPayType;
            device.TryOut = model.TryOut;
            device.CmdOpen = model.CmdOpen;
            device.IsMonitored = model.IsMonitored;
            model.MCInputPlate = device.MCInputPlate;

            // Location and installation fields are copied without any range or format check on
            // CtrlLat or CtrlLng.
            device.CtrlLat = model.CtrlLat;
            device.CtrlLng = model.CtrlLng;
            device.CtrlRoadName = model.CtrlRoadName;
            device.Direction = model.Direction;
            device.Picture = model.Picture;
            device.VehicleLaneType = model.VehicleLaneType;
            device.InstallAddress = model.InstallAddress;
        }

        /// <summary>
        /// Writes the device's values over the row's columns, including values the caller never
        /// changed. It is used on a fresh Park_Controller before InsertOnSubmit and on a row the
        /// context already tracks. In the tracked case, LINQ to SQL compares the new values with
        /// the originals, and SubmitChanges updates only the columns that differ.
        /// </summary>
        private void DeviceToModel(ControllerDevice device, Park_Controller model)
        {
            model.ControllerNo = device.ControllerNo;
            model.WorkStationNo = device.WorkStationNo;
            model.FullName = device.FullName;

            model.CommType = device.CommType;
            model.Channel = device.Channel;
            model.Address = device.Address;
            model.LocalAddr = device.LocalAddr;

            model.CtrlGroupID = device.CtrlGroupID;
            model.Location = device.Location;

            // As in ModelToDevice, the numbered area pairs and the four controller slots are
            // written back to the same slot number.
            model.InAreaNo1 = device.InAreaNo1;
            model.OutAreaNo1 = device.OutAreaNo1;

            model.InAreaNo2 = device.InAreaNo2;
            model.OutAreaNo2 = device.OutAreaNo2;

            model.InAreaNo3 = device.InAreaNo3;
            model.OutAreaNo3 = device.OutAreaNo3;

            model.IsSubParking = device.IsSubParking;
            model.IsCharge = device.IsCharge;
            model.IsCounter = device.IsCounter;
            model.HasImage = device.HasImage;
            model.HasCardDevice = device.HasCardDevice;
            model.CheckCard = device.CheckCard;
            model.MCPhotoPerson = device.MCPhotoPerson;
            model.MCPhotoCar = device.MCPhotoCar;
            model.CardCount = device.CardCount;
            model.ControlType = device.ControlType;

            model.CtrlDevice1 = device.CtrlDevice1;
            model.LEDNo1 = device.LEDNo1;
            model.BaudRate1 = device.BaudRate1;

            model.CtrlDevice2 = device.CtrlDevice2;
            model.LEDNo2 = device.LEDNo2;
            model.BaudRate2 = device.BaudRate2;

            model.CtrlDevice3 = device.CtrlDevice3;
            model.LEDNo3 = device.LEDNo3;
            model.BaudRate3 = device.BaudRate3;

            model.CtrlDevice4 = device.CtrlDevice4;
            model.LEDNo4 = device.LEDNo4;
            model.BaudRate4 = device.BaudRate4;

            model.POSNum = device.POSNum;
            model.BarCodeHead = device.BarCodeHead;
            model.Remark = device.Remark;

            model.CtrlVideoGroup = device.CtrlVideoGroup;
            model.CtrlCounterType = device.CtrlCounterType;

            model.IOFlag = device.IOFlag;
            model.InAreaNo = device.InAreaNo;
            model.OutAreaNo = device.OutAreaNo;
            model.BelongAreaNo = device.BelongAreaNo;
            model.IsParallel = device.IsParallel;
            model.CtrlIOType = device.CtrlIOType;
            model.InAreaID = device.InAreaID;
            model.OutAreaID = device.OutAreaID;
            model.BelongAreaID = device.BelongAreaID;
            model.MonthConfirm = device.MonthConfirm;
            model.HourConfirm = device.HourConfirm;
            model.InputPlate = device.InputPlate;
            model.MonthPsw = device.MonthPsw;
            model.InOutFlag = device.InOutFlag;
            model.FromAreaID = device.FromAreaID;
            model.ToAreaID = device.ToAreaID;
            model.MCInputPlate = device.MCInputPlate;
            model.CaptureMode = device.CaptureMode;
            model.IsQuickPass = device.IsQuickPass;
            model.DisplayAddr = device.DisplayAddr;
            model.LEDInfo = device.LEDInfo;
            model.HourOnController = device.HourOnController;
            model.MonthNeedPsw = device.MonthNeedPsw;
            model.PDetect = device.PDetect;
            model.ContinueRead = device.ContinueRead;
            model.ReaderType = device.ReaderType;
            model.BasementCharge = device.BasementCharge;
            model.DisplaySeqNo = device.DisplaySeqNo;
            model.MonthInCompareDB = device.MonthInCompareDB;
            model.MonthOutCompareDB = device.MonthOutCompareDB;
            model.MonthOutCompareIn = device.MonthOutCompareIn;
            model.HourOutCompareIn = device.HourOutCompareIn;
            model.NotAllowedInNoMessage = device.NotAllowedInNoMessage;
            model.NeedEditPlate = device.NeedEditPlate;
            model.Unmanned = device.Unmanned;
            model.UnmannedScanOut = device.UnmannedScanOut;
            model.UnmannedFastOut = device.UnmannedFastOut;
            model.QRpay = device.QRpay;
            model.QRpayCom = device.QRpayCom;
            model.QRpayBaudrate = device.QRpayBaudrate;
            model.ShareControllerNo = device.ShareControllerNo;
            model.VisitorChargeId = device.VisitorChargeId;
            model.ChargeId = device.ChargeId;

            // On the update path, Save found this row by the same ID, so the DeviceID written back
            // equals the stored value. On the insert path, this is the value placed on the new row
            // before submission.
            model.DeviceID = device.ID;
            // Callers that want creation or modification data recorded must set COperID,
            // CDateTime, LMOperID and LMDateTime on the device before Save. Whatever the device
            // holds, including empty values, is written.
            model.COperID = device.COperID;
            model.CDateTime = device.CDateTime;
            model.LMOperID = device.LMOperID;
            model.LMDateTime = device.LMDateTime;

            model.CardDeviceType = device.CardDeviceType;
            model.DownloadStatus = device.DownloadStatus;

            model.MonthIteration = device.MonthIteration;
            model.OnlyJS = device.OnlyJS;
            model.SoundType = device.SoundType;
            model.SecondDg = device.SecondDg;
            model.AutoClose = device.AutoClose;
            model.InGreenOnly = device.InGreenOnly;
            model.AutoCloseTime = device.AutoCloseTime;
            model.Color = device.Color;
            model.LicensePlateBegin = device.LicensePlateBegin;
            model.Suspend = device.Suspend;
            model.Booking = device.Booking;
            model.ReversibleLanes = device.ReversibleLanes;
            model.LinkGate = device.LinkGate;
            model.GateAddress = device.GateAddress;
            model.Infrared = device.Infrared;
            model.InductionStop = device.InductionStop;
            model.Remembrance = device.Remembrance;
            model.KeepShort = device.KeepShort;
            model.ThirdDg = device.ThirdDg;
            model.BookingConfirm = device.BookingConfirm;

            model.Upload = device.Upload;
            model.GateLinkType = device.GateLinkType;
            model.GateIP = device.GateIP;
            model.RechargeChannel = device.RechargeChannel;
            model.UserRFIDReader = device.UserRFIDReader;
            model.ETCUse = device.ETCUse;
            model.ETCIp = device.ETCIp;
            model.ETCPort = device.ETCPort;
            model.ETCPayType = device.ETCPayType;
            model.TryOut = device.TryOut;
            model.CmdOpen = device.CmdOpen;
            model.IsMonitored = device.IsMonitored;
            model.MCInputPlate = device.MCInputPlate;

            model.CtrlLat = device.CtrlLat;
            model.CtrlLng = device.CtrlLng;
            model.CtrlRoadName = device.CtrlRoadName;
            model.Direction = device.Direction;
            model.Picture = device.Picture;
            model.VehicleLaneType = device.VehicleLaneType;
            model.InstallAddress = device.InstallAddress;

            // The face-recognition and RFID reader settings are written last. They are copied one
            // property at a time, the same way as the rest.
            model.UseFaceRecognition = device.UseFaceRecognition;
            model.RFIDReaderIP = device.RFIDReaderIP;
            model.RFIDReaderPort = device.RFIDReaderPort;
            model.UseFaceRecognition = device.UseFaceRecognition;
            model.FaceRecognitionHint = device.FaceRecognitionHint;
            model.FaceRecognitionIP = device.FaceRecognitionIP;
            model.FaceRecognitionPort = device.FaceRecognitionPort;
            model.FaceRecognitionSN = device.FaceRecognitionSN;
            model.FaceRecognitionUserName = device.FaceRecognitionUserName;
            model.FaceRecognitionPwd = device.FaceRecognitionPwd;
            model.FaceRecognitionNotInCode = device.FaceRecognitionNotInCode;
            model.FaceRecognitionNotInPositive = device.FaceRecognitionNotInPositive;
            model.FaceRecognitionCheckTemperature = device.FaceRecognitionCheckTemperature;
            model.FaceRecognitionTemperature = device.FaceRecognitionTemperature;
            model.FaceRecognitionUseNucleic = device.FaceRecognitionUseNucleic;
            model.FaceRecognitionNucleicTime = device.FaceRecognitionNucleicTime;
        }

        /// <summary>
        /// Returns only controllers that have a Pub_DeviceInfo row with the same DeviceID, because
        /// the inner join drops controllers without one. A controller matched by two Pub_DeviceInfo
        /// rows would be yielded twice. Only the controller columns are selected.
        /// </summary>
        public IEnumerable<ControllerDevice> Gets()
        {
            var query = from o in this.Table
                        join i in this.Context.Pub_DeviceInfo on o.DeviceID equals i.DeviceID
                        select o;

            Park_Controller model;
            ControllerDevice device;
            // Because of yield return, the query runs when the caller starts enumerating, not when
            // Gets is called. The context must therefore still be usable for the whole iteration.
            foreach (var row in query)
            {
                model = row;
                // A new device for each row keeps the yielded objects independent. A caller may
                // keep or change one without affecting the next.
                device = new ControllerDevice();

                this.ModelToDevice(model, device);

                yield return device;
            }
        }

        /// <summary>
        /// Chooses its path by record.IsNew: true inserts a new row, and false updates the row
        /// whose DeviceID equals record.ID. It returns false only when an update finds no such row,
        /// and in that case nothing is submitted. Exceptions from SubmitChanges are not caught and
        /// reach the caller.
        /// </summary>
        public bool Save(ControllerDevice record)
        {
            bool result = true;
            Park_Controller model;

            if (record.IsNew)
            {
                // Nothing here copies values back from the inserted row or changes IsNew. After
                // insert, the caller's object keeps the ID and flag it had.
                model = new Park_Controller();
                this.DeviceToModel(record, model);
                this.Table.InsertOnSubmit(model);
                this.Context.SubmitChanges();
            }
            else
            {
                // FirstOrDefault is translated into a single-row query on DeviceID, so an unknown
                // ID gives null rather than an exception.
                model = this.Table.FirstOrDefault(i => i.DeviceID == record.ID);
                if (model != null)
                {
                    this.DeviceToModel(record, model);
                    // Each update is submitted on its own, which in LINQ to SQL means its own
                    // round trip and transaction. Changes are not batched across several Save
                    // calls.
                    this.Context.SubmitChanges();
                }
                else
                    result = false;
            }

            return result;
        }

        /// <summary>
        /// Only record.ID is used to find the row, and all other properties of the record are
        /// ignored. If no row has that DeviceID, for example ID 0 when no such row exists, only the
        /// lookup runs and the method returns false.
        /// </summary>
        public bool Delete(ControllerDevice record)
        {
            bool result = true;
            Park_Controller model;

            model = this.Table.FirstOrDefault(i => i.DeviceID == record.ID);
            if (model != null)
            {
                // DeleteOnSubmit only marks the tracked row for removal. The DELETE is sent by the
                // SubmitChanges that follows.
                this.Table.DeleteOnSubmit(model);
                this.Context.SubmitChanges();
            }
            else
                result = false;

            return result;
        }

        /// <summary>
        /// Returns null when no row has DeviceID equal to id, so callers must check before use.
        /// Unlike Gets, it does not join Pub_DeviceInfo, so it can return a controller that Gets
        /// leaves out.
        /// </summary>
        public ControllerDevice Get(int id)
        {
            ControllerDevice result = null;
            Park_Controller model;

            model = this.Table.FirstOrDefault(i => i.DeviceID == id);
            if (model != null)
            {
                result = new ControllerDevice();
                this.ModelToDevice(model, result);
            }

            return result;
        }
    }
}
