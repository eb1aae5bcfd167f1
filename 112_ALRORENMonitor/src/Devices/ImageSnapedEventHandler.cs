/*
 * Delegate and partial event data carrying the file path of a snapped image.
 */
namespace ALROREN.Monitor.Devices {
    public delegate void ImageSnapedEventHandler(object sender, ImageSnapedEventArgs e);

    public partial class ImageSnapedEventArgs {
        public string ImageFilePath { get; set; }
    }
}
