/*
 * Base for chained handlers: Next holds the successor, and Handle maps one package to a sequence
 * of packages.
 */
using System.Collections.Generic;
using TordeNia.Center.Transport.Pakcages;

namespace TordeNia.Center.Transport.Handlers
{
    public abstract class Handler
    {
        private Handler _next;
        public Handler Next {
            get { return _next; } set { _next = value; }
        }
        public abstract IEnumerable <Package> Handle(Package package);
    }
}
