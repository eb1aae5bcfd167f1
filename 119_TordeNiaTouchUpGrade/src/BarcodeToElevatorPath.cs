using System.Windows;
using TordeNia.Touch.Services;

namespace TordeNia.Touch.UpGrade
{
    /// <summary>
    /// The barcode-to-elevator route window the menu opens. Its sources are missing and no table or reader of
    /// barcode-to-elevator routes exists anywhere, so it opens empty, titled for the menu entry.
    /// </summary>
    public class BarcodeToElevatorPath : Window
    {
        private readonly IDataService _dataService;

        public BarcodeToElevatorPath(IDataService dataService)
        {
            _dataService = dataService;
            Title = "条码到电梯路径";
            Width = 600;
            Height = 400;
        }
    }
}
