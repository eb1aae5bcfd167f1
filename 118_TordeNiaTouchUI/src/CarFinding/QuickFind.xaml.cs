/*
 * Backs a page where a car is looked up by typing into a numeric keyboard; submitting any
 * non-empty text passes it to FindByPlate and opens a ParkLotList with the results. The file also
 * maps ParkLot records into new ParkLot objects and can re-encode an image file as JPEG bytes for
 * thumbnails.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using TordeNia.Common.Log;
using TordeNia.Touch.Models;
using TordeNia.Touch.Services;
using TordeNia.Touch.UI.UserControls;

namespace TordeNia.Touch.UI.CarFinding
{
    /// <summary>
    /// QuickFind.xaml 的交互逻辑
    /// </summary>
    public partial class QuickFind : Page
    {
        /// <summary>
        /// The JPEG quality passed to the encoder, from 0 to 100; the constructor sets it to 100.
        /// </summary>
        long _jpegQuality;

        public QuickFind()
        {
            _jpegQuality = 100;
            InitializeComponent();
            // Init runs on every Loaded and adds a new keyboard to plKey each time.
            Loaded += (sender, e) => Init();           
        }

        private void Init()
        {
            // OK starts disabled when the text is empty and is re-evaluated after every key.
            var kb = new NumKeyBoard("查找");
            if (string.IsNullOrWhiteSpace(txtPlate.Text))
               kb.OkButton.IsEnabled = false;
            kb.SetAction(c =>
            {
                if (c == '\b')
                {
                    if (txtPlate.Text.Length == 0) return;
                    txtPlate.Text = txtPlate.Text.Substring(0, txtPlate.Text.Length - 1);
                }
                else if (c == '\r')
                {
                    try
                    {
                        // Lookup failures are caught and ignored, so the page stays as it is with
                        // no message.
                        var lots = new ServiceFactory().CreateDataService().FindByPlate(txtPlate.Text);
                        var list = new ParkLotList(lots);
                        NavigationService.Navigate(list);
                    }
                    catch (Exception)
                    {

                    }
                }
                else
                {
                    // As on the plate page, the length cap is MaxLength, or 6 when MaxLength is
                    // below 6.
                    var textBoxMaxLength = this.txtPlate.MaxLength < 6 ? 6 : this.txtPlate.MaxLength;
                    if (txtPlate.Text.Length < textBoxMaxLength)
                    {
                        txtPlate.Text += c;
                    }
                }

                if (string.IsNullOrWhiteSpace(txtPlate.Text))
                    kb.OkButton.IsEnabled = false;
                else
                    kb.OkButton.IsEnabled = true;
            });
            plKey.Children.Add(kb);
        }
        /// <summary>
        /// 压缩图片
        /// </summary>
        /// <param name="path">原图片</param>
        /// <returns></returns>
        private byte[] byteToConv(string path)
        {            
            // Loads the image, draws it onto a new bitmap of the same size, and saves that as JPEG
            // at _jpegQuality; any failure, such as a missing file, returns null.
            try
            {
                
                byte[] result = null;
                using (var Im1 = new Bitmap(path))
                {
                    using (var im2 = new Bitmap(Im1.Width, Im1.Height))
                    {
                        using (var ms = new MemoryStream())
                        {
                            using (Graphics g = Graphics.FromImage(im2))//创建绘图画面
                            {
                                g.DrawImage(Im1, 0, 0);
                            }
                            Encoder myEncoder = Encoder.Quality;
                            var myEncoderParameters = new EncoderParameters(1);
                            EncoderParameter myEncoderParameter = new EncoderParameter(myEncoder, _jpegQuality);
                            myEncoderParameters.Param[0] = myEncoderParameter;
                            // The JPEG codec is found by comparing each codec's FormatID with the
                            // JPEG format GUID.
                            ImageCodecInfo jpgEncoder = ImageCodecInfo.GetImageDecoders().SingleOrDefault(c => c.FormatID == ImageFormat.Jpeg.Guid);
                            im2.Save(ms, jpgEncoder, myEncoderParameters);
                            result = ms.ToArray();
                        }
                    }
                }
                return result;
            }
            catch
            { }
            return null;
        }

        /// <summary>
        /// Builds a new ParkLot for each input lot, copying X and Y into PixelX and PixelY; a
        /// thumbnail comes from the image file under the condition below, and an empty input gives
        /// an empty list.
        /// </summary>
        protected List<ParkLot> Convert(IEnumerable<ParkLot> lots)
        {
            var response = new List<ParkLot>();
            foreach (var r in lots)
            {
                var n = new ParkLot();
                if (r.MapNo == null && r.ImgDataPath != null && n.Status !=1)
                {
                    n.ThumbImageData = byteToConv(r.ImgDataPath);
                }
                n.No = r.No;
                n.Name = r.Name;
                n.Status = r.Status;
                n.PlateNo = r.PlateNo;
                n.ParkTime = r.ParkTime;
                n.MapNo = r.MapNo;
                n.PixelX = r.X;
                n.PixelY = r.Y;
                n.CellHeight = r.CellHeight;
                n.CellWidth = r.CellWidth;
                n.ImgDataPath = r.ImgDataPath;
                // For a lot with Status 1, a thumbnail already on the source replaces anything set
                // above.
                if (n.Status == 1 && r.ThumbImageData != null)//如果是停车状态的话就显示图片
                    n.ThumbImageData = r.ThumbImageData;

                response.Add(n);
            }
            return response;
        }
    }
}
