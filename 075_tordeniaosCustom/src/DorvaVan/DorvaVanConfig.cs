/*
 * Exposes the DorvaVan upload settings as static read-only properties. Each property reads its key
 * through tordenia.os.Util.Config.Get on every access and falls back to a built-in value when the
 * read or the parse throws. Nothing is cached, so a changed config value is picked up on the next
 * read. The two request properties, ParkInfoReq and MecPciReq, build fresh request objects from
 * many keys. They return that object even when a key fails, so a caller can receive a request with
 * only its leading fields filled.
 */
namespace tordenia.os.Custom.DorvaVan
{
    using System;
    using System.Runtime.CompilerServices;

    /// <summary>
    /// All members are static and the class keeps no state of its own; every getter goes back to
    /// configuration.
    /// </summary>
    public class DorvaVanConfig
    {
        /// <summary>
        /// Endpoint for the modify-park upload; if Config.Get throws, a fixed address is returned
        /// instead.
        /// </summary>
        public static string ModifyParkAddr
        {
            get
            {
                try
                {
                    return tordenia.os.Util.Config.Get("DorvaVan.upload.modifypark.addr");
                }
                catch
                {
                    return "http://203.0.113.10:52127/api/services/app/ParkingDataPortal/ParkingDataPortalType2Basic/PutDataProvider";
                }
            }
        }

        /// <summary>
        /// int.Parse throws on null, empty or non-numeric text, so a missing key or a value such as
        /// "abc" ends up as 3500.
        /// </summary>
        public static int ParkinfoInterval
        {
            get
            {
                try
                {
                    return int.Parse(tordenia.os.Util.Config.Get("DorvaVan.upload.interval.parkinfo"));
                }
                catch
                {
                    return 3500;
                }
            }
        }

        public static string ParkinfoAddr
        {
            get
            {
                try
                {
                    return tordenia.os.Util.Config.Get("DorvaVan.upload.parkinfo.addr");
                }
                catch
                {
                    return "http://203.0.113.10:52127/api/services/app/ParkingDataPortal/ParkingDataPortalType2Basic/PostDataProvider";
                }
            }
        }

        /// <summary>
        /// Park identifier with "1001" as the fallback; ParkInfoReq reads it for its first field.
        /// </summary>
        public static string ParkId
        {
            get
            {
                try
                {
                    return tordenia.os.Util.Config.Get("DorvaVan.park.parkid");
                }
                catch (Exception)
                {
                    return "1001";
                }
            }
        }

        /// <summary>
        /// Builds a new DorvaVanParkInfoReq on each access by filling its fields one key at a time
        /// in the order below.
        /// </summary>
        public static tordenia.os.Custom.DorvaVan.DorvaVanParkInfoReq ParkInfoReq
        {
            get
            {
                tordenia.os.Custom.DorvaVan.DorvaVanParkInfoReq req = new tordenia.os.Custom.DorvaVan.DorvaVanParkInfoReq();
                // The try covers every assignment, so the first key that throws stops the filling.
                // For example, if DorvaVan.park.type is not an integer, ParkId through Munit stay
                // filled. Type and every field after it, from CSpace to ROpeningHours, keep
                // whatever the new request was constructed with.
                try
                {
                    // ParkId goes through the property above, which catches its own failures, so
                    // this first assignment does not throw.
                    req.ParkId = ParkId;
                    req.Name = tordenia.os.Util.Config.Get("DorvaVan.park.name");
                    req.Addr = tordenia.os.Util.Config.Get("DorvaVan.park.addr");
                    req.Region = tordenia.os.Util.Config.Get("DorvaVan.park.region");
                    req.RegionCode = tordenia.os.Util.Config.Get("DorvaVan.park.regionCode");
                    req.Street = tordenia.os.Util.Config.Get("DorvaVan.park.street");
                    req.StreetCode = tordenia.os.Util.Config.Get("DorvaVan.park.streetCode");
                    req.Property = tordenia.os.Util.Config.Get("DorvaVan.park.property");
                    req.Munit = tordenia.os.Util.Config.Get("DorvaVan.park.munit");
                    req.Type = int.Parse(tordenia.os.Util.Config.Get("DorvaVan.park.type"));
                    req.CSpace = int.Parse(tordenia.os.Util.Config.Get("DorvaVan.park.cSpace"));
                    req.FcPile = int.Parse(tordenia.os.Util.Config.Get("DorvaVan.park.fcPile"));
                    req.ScPile = int.Parse(tordenia.os.Util.Config.Get("DorvaVan.park.scPile"));
                    // bool.Parse accepts only "True" or "False" in any letter case; a value such
                    // as "1" or "yes" throws and ends the filling here.
                    req.Cstat = bool.Parse(tordenia.os.Util.Config.Get("DorvaVan.park.cstat"));
                    req.DSpace = int.Parse(tordenia.os.Util.Config.Get("DorvaVan.park.dSpace"));
                    req.Coordsys = tordenia.os.Util.Config.Get("DorvaVan.park.coordsys");
                    req.Rstat = bool.Parse(tordenia.os.Util.Config.Get("DorvaVan.park.rstat"));
                    req.RSpace = int.Parse(tordenia.os.Util.Config.Get("DorvaVan.park.rSpace"));
                    req.OpeningHours = tordenia.os.Util.Config.Get("DorvaVan.park.openingHours");
                    req.ROpeningHours = tordenia.os.Util.Config.Get("DorvaVan.park.rOpeningHours");
                    return req;
                }
                catch
                {
                    // Returns the partly filled request rather than null, so this getter never
                    // yields null.
                    return req;
                }
            }
        }

        /// <summary>
        /// Charge value parsed with double.Parse; any failure, including a missing key, yields 0.0.
        /// </summary>
        public static double DefaultCharge
        {
            get
            {
                try
                {
                    return double.Parse(tordenia.os.Util.Config.Get("DorvaVan.upload.config.charge"));
                }
                catch
                {
                    return 0.0;
                }
            }
        }

        public static bool EnableCharge
        {
            get
            {
                try
                {
                    // Only a value that parses to exactly 1 enables charging. "1" gives true, "0"
                    // or "2" give false, and "true" throws in int.Parse and so also gives false.
                    return (int.Parse(tordenia.os.Util.Config.Get("DorvaVan.upload.config.enablecharge")) == 1);
                }
                catch
                {
                    return false;
                }
            }
        }

        public static bool EnableSpace
        {
            get
            {
                try
                {
                    // Same rule as EnableCharge: only the integer 1 turns this on, and everything
                    // else, unparsable text included, gives false.
                    return (int.Parse(tordenia.os.Util.Config.Get("DorvaVan.upload.config.enablespace")) == 1);
                }
                catch
                {
                    return false;
                }
            }
        }

        /// <summary>
        /// Builds a new MecParkingReq from four keys. As with ParkInfoReq, a key that throws leaves
        /// that field and the later ones unset, and the partial request is returned.
        /// </summary>
        public static tordenia.os.Custom.DorvaVan.MecParkingReq MecPciReq
        {
            get
            {
                tordenia.os.Custom.DorvaVan.MecParkingReq req = new tordenia.os.Custom.DorvaVan.MecParkingReq();
                try
                {
                    req.Mplnum = tordenia.os.Util.Config.Get("DorvaVan.park.mplnum");
                    req.Mplname = tordenia.os.Util.Config.Get("DorvaVan.park.mplname");
                    req.Manufacturer = tordenia.os.Util.Config.Get("DorvaVan.park.manufacturer");
                    req.Type = tordenia.os.Util.Config.Get("DorvaVan.park.mptype");
                    return req;
                }
                catch
                {
                    return req;
                }
            }
        }

        public static string LoginAddr
        {
            get
            {
                try
                {
                    return tordenia.os.Util.Config.Get("DorvaVan.upload.login.addr");
                }
                catch
                {
                    return "http://203.0.113.10:52127/api/TokenAuth/Authenticate";
                }
            }
        }

        /// <summary>
        /// Same parse-or-3500 rule as ParkinfoInterval, for the record upload.
        /// </summary>
        public static int RecordInterval
        {
            get
            {
                try
                {
                    return int.Parse(tordenia.os.Util.Config.Get("DorvaVan.upload.interval.record"));
                }
                catch
                {
                    return 3500;
                }
            }
        }

        public static string RecordAddr
        {
            get
            {
                try
                {
                    return tordenia.os.Util.Config.Get("DorvaVan.upload.record.addr");
                }
                catch
                {
                    return "http://203.0.113.10:52127/api/services/app/ParkingDataPortal/ParkingDataPortalType2Basic/PostDataRecord";
                }
            }
        }

        public static string SpaceAddr
        {
            get
            {
                try
                {
                    return tordenia.os.Util.Config.Get("DorvaVan.upload.space.addr");
                }
                catch
                {
                    return "http://203.0.113.10:52127/api/services/app/ParkingDataPortal/ParkingDataPortalType2Basic/PostDataRecordSpace";
                }
            }
        }

        /// <summary>
        /// Same parse-or-3500 rule, for the space upload.
        /// </summary>
        public static int SpaceInterval
        {
            get
            {
                try
                {
                    return int.Parse(tordenia.os.Util.Config.Get("DorvaVan.upload.interval.space"));
                }
                catch
                {
                    return 3500;
                }
            }
        }

        /// <summary>
        /// Login password read from config; on failure a fixed literal is returned instead.
        /// </summary>
        public static string Password
        {
            get
            {
                try
                {
                    return tordenia.os.Util.Config.Get("DorvaVan.park.password");
                }
                catch
                {
                    return "密码";
                }
            }
        }

        /// <summary>
        /// Login user name, with a fixed literal as its fallback when Config.Get throws.
        /// </summary>
        public static string UserName
        {
            get
            {
                try
                {
                    return tordenia.os.Util.Config.Get("DorvaVan.park.username");
                }
                catch
                {
                    return "登录用户名或电邮";
                }
            }
        }
    }
}
