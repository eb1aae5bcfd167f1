/*
 * Serves Ajax requests for toll devices: loading one for editing, saving an edited or new device
 * under a parent node, and listing sites and businesses as ID and Name pairs for lookups. Save
 * binds the posted JSON to a detached model, then either copies its editable fields onto the
 * stored device through Assign or saves the model itself as a new device.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using TordeNia.Common.Ajax;
using TordeNia.CardSystem.Role.WebUI;
using PELVOTO.Entity;
using PELVOTO.DeviceDeploy.Models;
using PELVOTO.WebUI.Base;

namespace PELVOTO.WebUI.Deploy.Ajax
{
    public class TollService : DefaultService
    {
        public virtual TordeNia.Web.Result.ActionResult Get(int id)
        {
            TollDevice device = null;
            // An id of zero or less yields a blank device, so the same call feeds both the create
            // and the edit form.
            if (id > 0)
            {
                device = DeviceBase.Get<TollDevice>(id);
            }
            else
            {
                device = new TollDevice();
            }
            return new TordeNia.Web.Result.JsonResult() { Data = device };
        }

        public TordeNia.Web.Result.ActionResult Save(int id, int pid, int typeid, [TordeNia.Web.Handlers.Bind(Format = TordeNia.Web.Handlers.Format.Json)] dynamic json)
        {
            var binder = new ModelBinder();
            TollDevice model = binder.BindModel<TollDevice>(json);
            TollDevice device = DeviceBase.Get<TollDevice>(id);

            // When the id matches a stored device, only the fields Assign copies are taken from
            // the post, so the creator and all other stored values are kept; otherwise the bound
            // model becomes the new device, with creator and last modifier both set to the current
            // operator.
            if (device != null)
            {
                Assign(model, device);
                device.LMOperID = (Int16)OperID;
            }
            else
            {
                model.COperID = (Int16)OperID;
                model.LMOperID = (Int16)OperID;
                device = model;
            }

            device.RealNode.PID = pid;
            device.Save();

            // The reply is true only when the device holds a positive ID after Save.
            return new TordeNia.Web.Result.JsonResult() { Data = device.ID > 0 };
        }

        public TordeNia.Web.Result.ActionResult GetSites()
        {
            IEnumerable<object> items = Service.Query("Select SiteID ID,SiteName Name from Pub_Site");
            return new TordeNia.Web.Result.JsonResult() { Data = items };
        }

        public TordeNia.Web.Result.ActionResult GetBusinesses()
        {
            IEnumerable<object> items = Service.Query("Select BusinessID ID,BusinessName Name From Park_BusinessSet");
            return new TordeNia.Web.Result.JsonResult() { Data = items };
        }

        void Assign(TollDevice from, TollDevice to)
        {
            to.DeviceName = from.DeviceName;
            to.Address = from.Address;
            to.Channel = from.Channel;

            to.BusinessID = from.BusinessID;
            to.SiteID = from.SiteID;

            to.Remark = from.Remark;
        }
    }
}
