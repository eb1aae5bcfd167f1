namespace ALROREN.Monitor.Devices {
    public delegate void ImageSnapedEventHandler(object sender, ImageSnapedEventArgs e);

    public class ImageSnapedEventArgs {
        public string ImageFilePath { get; set; }
    }
}
