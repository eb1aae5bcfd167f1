/*
 * Keeps a LINQ to SQL table of cards currently inside an area. It acts only on card reads with
 * DoorType 1. A read at an IOFlag 1 device inserts a row for the card and area, or updates the
 * existing row and adds one to its Times counter. A read at an IOFlag 2 device deletes the
 * matching row.
 */
using TordeNia.CardSystem.Server.Packages.Acss;
using ALROREN.AM.Monitor.Acss.Models;
using ALROREN.AM.Monitor.Acss;
using System.Linq;
using System.Data.Linq;

namespace ALROREN.AM.Monitor.Handlers.AcssProcesses
{
    public class X2282AcssInProcess : I2282AcssProcess
    {
        private string _conn;

        public X2282AcssInProcess(string conn)
        {
            _conn = conn;
        }

        public void Process(DoorDevice device, X2282ResPackage package)
        {
            if (!string.IsNullOrWhiteSpace(package.CardID) && package.DoorType == 1
                 && (device.IOFlag == 1 || device.IOFlag == 2))
            {
                using (var ctx = new DataContext(_conn))
                {
                    var its = ctx.GetTable<Acss_InData>();
                    var it = its
                                .Where(i => i.CardID == package.CardID
                                        && (device.AreaNo == null ? i.AreaNo == null : i.AreaNo == device.AreaNo))
                                .FirstOrDefault();
                    // An IOFlag 2 read with no matching row changes nothing, and SubmitChanges
                    // then has nothing to write.
                    if (it == null && device.IOFlag == 1)
                    {
                        // A first entry starts Times at 0; each later entry into the same area
                        // adds 1.
                        var mm = new Acss_InData
                        {
                            CardID = package.CardID,
                            AreaNo = device.AreaNo,
                            DoorID = device.DoorID,
                            InDateTime = package.UpdateTime,
                            OpenMode = (short)package.DoorType,
                            Times = 0
                        };

                        its.InsertOnSubmit(mm);
                    }
                    if (it != null && device.IOFlag == 1)
                    {
                        it.AreaNo = device.AreaNo;
                        it.DoorID = device.DoorID;
                        it.InDateTime = package.UpdateTime;
                        it.OpenMode = (short)package.DoorType;
                        it.Times += 1;
                    }
                    if (it != null && device.IOFlag == 2)
                    {
                        its.DeleteOnSubmit(it);
                    }
                    ctx.SubmitChanges();
                }
            }
        }
    }
}
