/*
 * Handle runs the subclass's HandleCore, then addresses each ResPackage in its result back to the
 * request's sender by copying Flow and swapping Src and Dest.
 */
using System.Linq;
using System.Collections.Generic;
using TordeNia.Center.Transport.Pakcages;

namespace TordeNia.Center.Transport.Handlers
{
    public abstract class HandlerBase : Handler
    {
        public override IEnumerable<Package> Handle(Package package)
        {
            var res = HandleCore (package);
            if (res != null && res.Count () > 0) {
                foreach (ResPackage pa in res.OfType<ResPackage>()) {
                    // Requires package to be a ReqPackage; otherwise req is null and SetResHeader
                    // throws.
                    SetResHeader (package as ReqPackage, pa);
                }
            }
            return res;
        }

        public abstract IEnumerable<Package> HandleCore (Package package);

        protected void SetResHeader (ReqPackage req, ResPackage res)
        {
            res.Flow = req.Flow;
            // Swapped: a request from A to B yields a response from B to A.
            res.Src = req.Dest;
            res.Dest = req.Src;
        }
    }
}
