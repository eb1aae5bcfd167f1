/*
 * Finds vehicles currently parked in by plate: loads every plate in Park_InData, passes them to a
 * CombinationFinder to get candidates for the requested plate, then queries entry, photo, area and
 * card details for those candidates and returns them as JSON.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using PELVOTO.Common.PlateRecognize;

namespace PELVOTO.WebUI.Mobile.Center
{
    public class Service : PELVOTO.WebUI.Base.ServiceHandler
    {
        /// <summary>
        /// Both checks are overridden to pass for any id and any request.
        /// </summary>
        protected override bool CanAccess(string id)
        {
            return true;
        }

        protected override bool IsAuthenticate(HttpContextBase context)
        {
            return true;
        }

        public TordeNia.Web.Result.ActionResult GetCars(string plate)
        {
            var llpsql = "select LicensePlate from Park_InData";
            var llps = this.Service.Query(llpsql);
            var finder = new CombinationFinder(llps.Select(i => (string)i.LicensePlate));
            finder.SimilitudeCharacterProvider = new SimilitudeCharacterProvider(null, true);
            IEnumerable<string> lps = null;
            // Tries second arguments 0, 1 and 2 in turn, capped by the plate length, and stops at
            // the first non-empty result; a two-character plate tries only 0 and 1, and an empty
            // plate skips the loop, leaving lps null.
            for (var i = 0; i < plate.Length && i < 3; i++)
            {
                lps = finder.Find(plate, i);
                if (lps != null && lps.Count() > 0)
                {
                    break;
                }
            }
            // No candidate yields JSON with null Data.
            if(lps == null || lps.Count() == 0)
                    return new TordeNia.Web.Result.JsonResult()
                            {
                                Data = null
                            };
            var sql = @"select A.CardNo
                  ,A.AreaID
                  ,A.LicensePlate
                  ,A.InDateTime
                  ,B.Photo_In
                  ,B.InControllerNo  
                  ,C.AreaNo
                  ,D.NumNo
                  ,D.CardID
                  from Park_InData A
                  left join Park_InDataDetail B on A.CardInID=B.CardInID and A.AreaID=B.AreaID
                  left join Park_AreaParams C on A.AreaID=C.AreaID
                  left join Pub_CardInfo D on A.CardNo=D.CardNo
                  where A.LicensePlate in ({0})";
            // Each candidate becomes a quoted literal with single quotes doubled and null as
            // empty, so A1 and B'2 give 'A1','B''2'.
            sql = string.Format(sql, string.Join(",", lps.Select(i => "'" + (i ?? "").Replace("'", "''") + "'")));
            var ds = this.Service.Query(sql);
            return new TordeNia.Web.Result.JsonResult()
                            {
                                Data = ds
                            };
        }
    }
}
