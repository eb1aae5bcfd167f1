/*
 * Base class for package loggers. The constructor parses a JSON argument string into a dynamic
 * ExpandoObject that subclasses read through Args, and each subclass implements Log to record one
 * package.
 */
using TordeNia.CardSystem.Server.Packages;
using System;
using System.Collections.Generic;
using System.Dynamic;
using System.Web.Script.Serialization;

namespace TordeNia.CardSystem.Server.Communicate
{
    public abstract class LogPackageBase : ILogPackage
    {
        protected dynamic Args
        {
            get { return _args; }
        }
        protected ExpandoObject _args;

        /// <summary>
        /// Empty or whitespace args leave Args with no members. Otherwise every top-level key of
        /// the JSON object becomes a member; for example, {"Connection":"x"} makes Args.Connection
        /// return "x".
        /// </summary>
        public LogPackageBase(string args)
        {
            _args = new ExpandoObject();

            if (String.IsNullOrWhiteSpace(args)) return;

            IDictionary<String, Object> destDictionary = _args as IDictionary<String, Object>;
            IDictionary<String, Object> srcDictionary = ParseArgs(args);

            foreach (var item in srcDictionary)
            {
                destDictionary.Add(item);
            }
        }

        /// <summary>
        /// Virtual, so a subclass can accept another format. The default returns null when the
        /// top-level JSON value is not an object.
        /// </summary>
        protected virtual IDictionary<String, Object> ParseArgs(String args)
        {
            JavaScriptSerializer serializer = new JavaScriptSerializer();
            IDictionary<String, Object> dict = serializer.DeserializeObject(args) as IDictionary<String, Object>;
            return dict;
        }

        public abstract void Log(Package package);
    }
}
