/*
 * Serves JSON actions for toll download: some read device, card reader and discount tables, and
 * others build request packages for the card system. Every request package goes through Pack,
 * which sets its serial and encodes it as a string with ParkStringPack, so callers receive encoded
 * strings rather than objects. GetTollPackages reads discount rows, GenPackages filters and orders
 * them, and GenPackage encodes each one. ParsePackage works the other way and decodes a returned
 * string into a typed response package.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using PELVOTO.BLL;
using PELVOTO.Parameters;
using PELVOTO.WebUI.Base;
using TordeNia.CardSystem.Server.Dog;
using TordeNia.CardSystem.Server.Packages;
using TordeNia.Web.Result;

namespace PELVOTO.WebUI.Business.ParkToll.ParkTollDownload
{
    public class Service1 : ServiceHandler
    {
        /// <summary>
        /// Returns each toll device of the business as Address ID and DeviceName Name. The inner
        /// join drops devices whose business has no Park_BusinessSet row.
        /// </summary>
        public ActionResult GetDevices(int id)
        {
            string sql =
                    @"Select A.Address ID,A.DeviceName Name 
                  from Park_TollDevice A
                  inner join Park_BusinessSet B on A.BusinessID=B.BusinessID
                  Where A.BusinessID={0}";
            var str = string.Format(sql, id);
            IEnumerable<dynamic> devices = Service.Query(str);
            return new JsonResult { Data = devices };
        }

        public ActionResult GetCom(string host)
        {
            string sql = @" select top 1 B.Channel Com
                     from Pub_PCSet A
                     inner join Pub_CardReader B on A.PCNo=B.PCNo
                     where A.HostName='{0}' and B.ReaderType=1";
            // Single quotes are doubled because the host sits inside a quoted SQL literal. A null
            // host passes through and string.Format turns it into an empty string.
            var safeHost = host == null ? null : host.Replace("'", "''");
            var str = string.Format(sql, safeHost);
            string com = Service.GetSingle<string>(str);

            return new JsonResult { Data = com };
        }

        public ActionResult GetPackages()
        {
            // An ExpandoObject turns each package string into a named JSON property. X1288 is null
            // when no dog info can be read.
            dynamic package = new System.Dynamic.ExpandoObject();
            package.X3120= Pack(new X3120ReqPackage());
            package.X3130=Pack(new X3130ReqPackage());
            package.X3131=Pack(new X3131ReqPackage());
            package.X3140=Pack(new X3140ReqPackage());
            package.X3141=Pack(new X3141ReqPackage());
            package.X3150=Get3150Package();
            package.X1288=Get1288Package();
            return new JsonResult { Data = package };
        }

        public ActionResult Get1201Package()
        {
            var package = new X1201ReqPackage();
            package.Time = DateTime.Now;
            var result = Pack(package);
            return new JsonResult { Data = result };
        }
        public ActionResult Get1203Package(int addr)
        {
            var package=new X1203ReqPackage();
            package.SetSerial();
            // The address becomes lowercase hex padded to eight characters, so 255 gives "ff" and
            // then "000000ff".
            var paddr = Convert.ToString(addr, 16);
            package.PhysicalAddr = paddr.PadLeft(8, '0');
            return new JsonResult{Data = Pack(package)}; 
        }

        public ActionResult GetTollPackages(int id)
        {
             // TariffCur falls back to '1' when Sys_InfoSet has no Parking TariffCur item.
             string sql = @"select DiscountID ID
                ,DiscountName Name
                ,PresentType Type
                ,DiscountRate Rate 
                ,MaxValue
                ,ISNULL((select ItemValue from Sys_InfoSet where SysType='Parking' and ItemName='TariffCur'),'1') as TariffCur
                from Park_DiscountSet
                where businessid={0}";
            var str = string.Format(sql, id);
            IEnumerable<dynamic> toll = Service.Query(str);
            List<string> packages=GenPackages(toll);
            return new JsonResult { Data = packages };
        }

        private List<string> GenPackages(IEnumerable<dynamic> list)
        {
            List<dynamic> posted=new List<dynamic>();
            dynamic data;
            // Only IDs 1 to 10 are kept, in ascending ID order, and for a duplicate ID only the
            // first row counts. For example, IDs 3, 1 and 12 give rows 1 and 3.
            for (int i = 0; i < 10; i++)
            {
                data = list.FirstOrDefault(d => (int)d.ID - 1 == i);
                if (data != null)
                    posted.Add(data);
            }
            var packages=new List<string>();
            foreach (var d in posted)
            {
                data = d;
                var g = GenPackage(data);
                packages.Add(g);
            }
            return packages;
             
        }

        private string GenPackage(dynamic data)
        {
             //折扣类型1，时间折扣，2，金额折扣，3。比率折扣，4，整单特价 5， 停车免费
            int type = (int)data.Type;
            var package=new X3110ReqPackage();
            package.DiscountNo = (byte)(((int) data.ID) - 1);
           
            // Type codes are remapped to the device's DiscountType: 1 (time) becomes 2, 2 (amount)
            // becomes 0 and 3 (rate) becomes 1. Type 4 sets a special discount instead of a rate.
            if (type==1)
            {
                package.DiscountType = 2;
                package.Discount = (ushort)data.Rate;
            }
            if (type == 2)
            {
                package.DiscountType = 0;
                package.Discount = (ushort) data.Rate;
            }
            if (type == 3)
            {
                package.DiscountType = 1;
                package.Discount = (ushort) data.Rate;
            }
            if (type == 4)   
                package.SetSpecialDiscount(true);
            // Type 5 (free parking) and above throw, which aborts the whole GetTollPackages list.
            // Zero or negative types pass without any discount field being set.
            if (type > 4)
                throw new Exception("折扣机不支持的类型");
            package.Description = (string) data.Name;
            return Pack(package);
        }

        

        private string Pack(ReqPackage package)
        {
            package.SetSerial();
            return new ParkStringPack().Pack(package);
        }

        private string Get3150Package()
        {
            var p=new ParkParameters();
            var s = new SystemParameters();
            var package=new X3150ReqPackage();
            package.CardReaderType =(byte) p.TollCardType;
            package.ICSect = (byte) s.PSector1; 
            return Pack(package);
        }


        private string Get1288Package()
        {
            var dog = DogHelper.ReadDogInfo();
            // Without dog info no package is built and null is returned.
            if (dog == null)
                return null;
            var package = new X1288ReqPackage();
            package.AMBlank = (byte)int.Parse(dog.AllowBlank);
            package.AUserPsw = (byte)int.Parse(dog.AllowUser);
            package.APInitPsw = dog.InitPsw;
            package.APUserPsw = dog.UserPsw;
            return Pack(package);
        }

        public ActionResult ParsePackage(string package)
        {
            var p=new ParkStringPack().UnPack(package);
            Package p2 = null;
            // Only commands 0x3120, 0x3130 and 0x3140 are decoded into their response types. Any
            // other command returns null Data.
            switch (p.Command)
            {
                case 0x3120:
                    p2 = p.Create<X3120ResPackage>();
                    break;
                case 0x3130:
                    p2 = p.Create<X3130ResPackage>();
                    break;
                case 0x3140:
                    p2 = p.Create<X3140ResPackage>();
                    break;
            }
            return new JsonResult{Data=p2};
        }
    }
}
