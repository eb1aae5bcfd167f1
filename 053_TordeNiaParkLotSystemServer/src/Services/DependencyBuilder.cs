/*
 * Loads parking-lot entities from an IDataService and links them into one object graph. Maps are
 * tied to areas, categories to maps, controllers to their lots, LEDs, lights, map and switch, LEDs
 * and lights to lots, and each lot to its area, group and detection device. The two parameterless
 * entry points get a data service from ServiceFactory and differ only in whether dynamic status
 * may be reset. Every link is found by matching number or ID fields with linear LINQ searches, and
 * an entity with no match keeps a null or unchanged reference.
 */
using System.Linq;
using TordeNia.ParkLotSystem.Server.Models;
using TordeNia.ParkLotSystem.Server.Models.Enumerates;
using TordeNia.ParkLotSystem.Entity;

namespace TordeNia.ParkLotSystem.Server.Services
{
    public class DependencyBuilder
    {
        public void CreateDependency()
        {
            var factory = new ServiceFactory();
            var service = factory.CreateDataService();
            // Passing true lets InitDynamicStatus run, but only if the configuration checks in the
            // overload also pass.
            CreateDependency(service, true);
        }

        public void CreateDependency2()
        {
            var factory = new ServiceFactory();
            var service = factory.CreateDataService2();
            // Passing false means this path never calls InitDynamicStatus, whatever the settings
            // say.
            CreateDependency(service, false);
        }

        public void CreateDependency(IDataService service, bool canInitDynamicStatus)
        {
            string inPark = System.Configuration.ConfigurationManager.AppSettings["InPark"];
            // The reset needs InPark to equal exactly "0", no partner device control, WorkMode 0
            // and plane guidance turned off. A missing InPark key reads as null, so no reset
            // happens.
            if (canInitDynamicStatus && inPark == "0" &&
                !Settings.ControlDeviceByPartner &&
                Settings.WorkMode == 0 &&
                !Settings.EnablePlaneParkingGuidance)
            {
                // This is called before any entity is created from the service.
                service.InitDynamicStatus();
            }

            var areas = service.CreateAreas();
            var groups = service.CreateParkLotGroups();
            var categories = service.CreateCategories();
            var controllers = service.CreateControllers();
            var lots = service.CreateParkLots();
            var leds = service.CreateLeds();
            var lights = service.CreateParkingLights();
            var maps = service.CreateMaps();
            var switchs = service.CreateSwitches();
            var lotLedRelation = service.GetLotLedRelation();
            var lotLightRelation = service.GetLotLightRelation();

            var lotDetectionDevs = service.CreateParkLotDetectionDev();
            var lotDetectionDevItems = service.CreateParkLotDetectionDevItem();

            //Map -> Area
            foreach (var area in areas)
            {
                // The first map whose No equals the area's No is taken, and the link is set on
                // both sides.
                var map = maps.FirstOrDefault(i => i.No == area.No);
                if (map != null)
                {
                    area.Map = map;
                    map.AddArea(area);
                }
            }

            //Category -> Map
            foreach (var map in maps)
            {
                var category = categories.FirstOrDefault(i => i.ID == map.CategoryID);
                if (category != null)
                {
                    category.AddMap(map);
                    map.Category = category;
                }
            }

            //Controller -> Part Devices
            foreach (var controller in controllers)
            {
                // These Where queries are deferred, so each one is evaluated again every time it
                // is enumerated: once for PartDevices and again in the loops below.
                var lotList = lots.Where(i => i.ControllerNo == controller.No);
                var arrowLedList = leds.OfType<ArrowLed>().Where(i => i.ControllerNo == controller.No);
                var com485LedList = leds.OfType<Com485Led>().Where(i => i.ControllerNo == controller.No);
                var lightList = lights.Where(i => i.ControllerNo == controller.No);
                var com485DubbleLedLotList = lots.OfType<Com485DubbleLed>().Where(i => i.ControllerNo == controller.No);
                var com485DubbleLedList = leds.OfType<Com485DubbleLed>().Where(i => i.ControllerNo == controller.No);

                // PartDevices holds lots, arrow LEDs and lights only. Com485 and double LEDs still
                // get their Controller set below but are left out of this list.
                controller.PartDevices = lotList
                                         .Cast<IPartDevice>()
                                         .Concat(arrowLedList)
                                         .Concat(lightList)
                                         .ToList();

                foreach (var lot in lotList)
                {
                    lot.Controller = controller;
                }

                foreach (var led in arrowLedList)
                {
                    led.Controller = controller;
                }

                foreach (var led in com485LedList)
                {
                    led.Controller = controller;
                }

                foreach (var light in lightList)
                {
                    light.Controller = controller;
                }

                // OfType has already filtered these to Com485DubbleLed, so the as cast inside the
                // loop never yields null.
                foreach (var lot in com485DubbleLedLotList)
                {
                    var led = lot as Com485DubbleLed;
                    led.Controller = controller;
                }

                foreach (var led in com485DubbleLedList)
                {
                    var l = led as Com485DubbleLed;
                    l.Controller = controller;
                }

                //set relation
                controller.Map = maps.FirstOrDefault(i => i.No == controller.MapNo);
                if (controller.Map != null)
                {
                    controller.Map.AddController(controller);
                }

                // Switch stays null when no switch has a matching No.
                controller.Switch = switchs.FirstOrDefault(i => i.No == controller.SwitchNo);
            }

            // Lot -> Led
            foreach (var ll in lotLedRelation)
            {
                var lot = lots.FirstOrDefault(i => i.No == ll.Item1);
                var led = leds.FirstOrDefault(i => i.No == ll.Item2);
                if (lot != null && led != null)
                {
                    led.AddLot(lot);
                    // The flag is only ever set to true here. It becomes true once any lot is
                    // linked to an LED of type Booking.
                    if (led.LedType == LedType.Booking && !service.ExistBookingLed)
                    {
                        service.ExistBookingLed = true;
                    }
                }
            }

            // Lot -> Light
            foreach (var ll in lotLightRelation)
            {
                var lot = lots.FirstOrDefault(i => i.No == ll.Item1);
                var light = lights.FirstOrDefault(i => i.No == ll.Item2);
                if (lot != null && light != null)
                {
                    light.AddLot(lot);
                }
            }

            // Area -> Lot, Group -> Lot 
            foreach (var lot in lots)
            {
                // Area and Group become null when no entry with a matching No exists.
                lot.Area = areas.FirstOrDefault(i => i.No == lot.AreaNo);
                lot.Group = groups.FirstOrDefault(i => i.No == lot.GroupNo);
                // 检测器
                var item = lotDetectionDevItems.SingleOrDefault(a => a.ParkLotNo == lot.No);
                if (item != null)
                    lot.ParkLotDetectionDev = lotDetectionDevs.SingleOrDefault(a => a.DevNo == item.DevNo);
            }
        }
    }
}
