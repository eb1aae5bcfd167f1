// Missing piece of the site's mini-MVC: the [Method] marker two ParkArea actions carry. The JsonHandler finds
// actions by name and reads no such marker, so it only marks them.
using System;

namespace TordeNia.Web.Handlers
{
    [AttributeUsage(AttributeTargets.Method)]
    public class MethodAttribute : Attribute
    {
    }
}
