/*
 * JSON endpoints for park parameters: Get returns a new ParkParameters and Save persists posted
 * settings.
 */
using PELVOTO.Parameters;
using PELVOTO.WebUI.Base;

namespace PELVOTO.WebUI.Business.ParkParams
{
    public class Service : JsonPage
    {

        public object Get()
        {

            return new ParkParameters();
        }



        public bool Save(dynamic args)
        {
            bool r = false;

            // Only EnableHoliday and EnableWeekend are copied from args; other properties keep
            // whatever the constructor gives them.
            ParkParameters p= new ParkParameters()
            {
                EnableHoliday = args.EnableHoliday,
                EnableWeekend = args.EnableWeekend,
                    

            };
            r = p.Save();

            return r;
        }

    }
}
