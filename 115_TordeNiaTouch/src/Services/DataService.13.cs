using TordeNia.Touch.Models;

namespace TordeNia.Touch.Services
{
    public partial class DataService : IDataService
    {
    }
}
