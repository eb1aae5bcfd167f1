/*
 * Serves JSON endpoints for exchange-set records, each with an ID, a name and a FromTime–ToTime
 * span. The endpoints list, fetch, save, bulk-replace and delete records. Reads and writes go
 * through Park_ExchangeSet.Instance(), except the bulk replace, which first clears the table with
 * raw SQL. Incoming dynamic arguments are mapped onto entities by ArgsToModel, which all writers
 * share.
 */
using PELVOTO.WebUI.Base;
using System;
using System.Linq;
using System.Data;
using System.Collections.Generic;
using System.Web;
using System.Web.SessionState;
using TordeNia.CardSystem.Function;
using System.Collections;
using PELVOTO.BLL;

namespace PELVOTO.WebUI.Business.ParkExchangeSet
{

	public class Service : JsonPage
	{
        public object Gets()
	    {
            var list = Enumerable.Empty<object>();
            var members = Park_ExchangeSet.Instance().GetList();
            if (members != null && members.Count > 0)
	        {
                // Select is deferred, so the projection runs only when the result is enumerated;
                // audit fields are left out of the output.
                list = members.Select(record => new { record.ExchangeID, record.ExchangeName,record.FromTime,record.ToTime});
	        }
            return list;
	    }

        public object Get(string id)
        {
            Entity.Park_ExchangeSet model = null;
            if (!string.IsNullOrWhiteSpace(id))
            {
                model = Park_ExchangeSet.Instance().GetModel(id);
            }
            else
            {
                // A blank id yields a new entity with default field values, so callers get an
                // empty record shape.
                model = new Entity.Park_ExchangeSet();
            }
            
            return new { model.ExchangeID, model.ExchangeName, model.FromTime, model.ToTime };
        }

        public bool Save(dynamic args)
	    {
	        bool result = false;
	        if (string.IsNullOrWhiteSpace(args.ExchangeID))
                throw new ArgumentNullException("ExchangeID can not be null");
            // An existing ID means update and a new ID means insert, so Save works as an upsert.
            Entity.Park_ExchangeSet model = Park_ExchangeSet.Instance().GetModel(args.ExchangeID);
            if (model == null)
            {
                // An insert stamps the creator and the last modifier with the same operator and
                // time; an update only refreshes the last-modified pair, keeping the creation
                // stamps.
                model = new Entity.Park_ExchangeSet();
                ArgsToModel(args, model);
                model.COperID = pageMember.OperID;
                model.CDateTime = DateTime.Now;
                model.LMOperID = pageMember.OperID;
                model.LMDateTime = DateTime.Now;
                Park_ExchangeSet.Instance().Add(model);
                // Add's outcome is not checked here, so an insert always reports true once Add
                // returns.
                result = true;
            }
            else
            {
                ArgsToModel(args, model);
                model.LMOperID = pageMember.OperID;
                model.LMDateTime = DateTime.Now;
                result = Park_ExchangeSet.Instance().Update(model);
            }
	        return result;
	    }
        public bool SaveList(dynamic arr) {
            // A non-enumerable argument makes args null and the foreach throws, before any row
            // has been removed.
            var args = arr as IEnumerable<dynamic>;
            var models = new List<Entity.Park_ExchangeSet>();
            // Every entity is built and parsed before the DELETE runs, so a bad time string throws
            // while the table is still untouched.
            foreach (var arg in args)
            { 
                var model=new Entity.Park_ExchangeSet();
                ArgsToModel(arg, model);
                model.COperID = pageMember.OperID;
                model.CDateTime = DateTime.Now;
                model.LMOperID = pageMember.OperID;
                model.LMDateTime = DateTime.Now;
                models.Add(model);
            }

            // Removes every row before re-adding; if an add below fails partway, the table is
            // left holding only the rows added so far.
            string sql = "DELETE Park_ExchangeSet";
            DbHelperMSSQL.ExecuteSql(sql);
            foreach (var model in models)
                Park_ExchangeSet.Instance().Add(model);
            return true;
        }

        public bool Delete(dynamic args)
	    {
            string id = args.ExchangeID;
            var model = Park_ExchangeSet.Instance().GetModel(id);
            // An unknown ID returns false without calling the business-layer Delete.
            if (model != null)
                return Park_ExchangeSet.Instance().Delete(id);

            return false;
	    }

        protected override Type ModelType
	    {
            get { return typeof(Entity.Park_ExchangeSet); }
	    }

        /// <summary>
        /// Virtual, so a subclass can change how fields are mapped.
        /// </summary>
        protected virtual void ArgsToModel(dynamic args, Entity.Park_ExchangeSet model)
        {
            model.ExchangeID = args.ExchangeID.ToString();
            model.ExchangeName = args.ExchangeName;
            // DateTime.Parse uses the current culture and throws FormatException on unparseable
            // text; a time-only value such as "08:30" gets today's date.
            model.FromTime = DateTime.Parse(args.FromTime);
            model.ToTime = DateTime.Parse(args.ToTime);
        }
	}
}
