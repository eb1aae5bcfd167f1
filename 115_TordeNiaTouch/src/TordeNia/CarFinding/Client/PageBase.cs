using System.Windows;
using TordeNia.Common;
using TordeNia.Common.Resources;
using TordeNia.Common.Services;
using TordeNia.Services;
using TordeNia.Touch.Models;
using TordeNia.Touch.ServiceReference1;
using TordeNia.Touch.Services;
using TordeNia.CarFinding.Client.Properties;
using TordeNia.Common.Models;
using TordeNia.Touch;
using TordeNia.Common.Data;

namespace TordeNia.CarFinding.Client
{
    /// <summary>
    /// Holds no state; the constructor does nothing.
    /// </summary>
    public class PageBase
    {
        public PageBase()
        {
            
        }
    }
}
