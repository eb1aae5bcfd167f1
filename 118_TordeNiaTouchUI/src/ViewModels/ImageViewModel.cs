/*
 * A view model for one marker image placed at a point, showing a begin, mid or end picture
 * according to the point type. Image loads its picture on first read and caches it. Width is
 * derived from offset and scale unless set, and Height follows Width. Margin positions the image
 * so its bottom centre sits on the point.
 */
using System;
using TordeNia.Touch.Models;
using System.Windows.Media.Imaging;
using System.Windows;

namespace TordeNia.Touch.UI.ViewModels
{
    public class ImageViewModel
    {
        public BitmapImage Image
        {
            get
            {
                if (_image == null)
                {
                    Uri uri = null;
                    switch (_type)
                    {
                        case EnumPointType.Begin:
                            uri = _beginPath;
                            break;
                        case EnumPointType.End:
                            uri = _endPath;
                            break;
                        case EnumPointType.Mid:
                            uri = _midPath;
                            break;
                        // Any other type falls back to the end picture.
                        default:
                            uri = _endPath;
                            break;
                    }

                    if(uri != null) _image = new BitmapImage(uri);
                }

                return _image;
            }
        }

        public int Width
        {
            get
            {
                if (_width == -1)
                {
                    // -1 marks the value as not yet computed; offset 10 and scale 1.5 give 30, and
                    // setting -1 makes it recompute.
                    _width = (int)(_offset * 2 * _scale);
                }
                return _width;
            }
            set
            {
                _width = value;
            }
        }

        public int Height
        {
            get
            {
                // Height is 1.3 times Width, truncated, so Width 30 gives 39.
                return (int)(Width*1.3);
            }
        }

        public Thickness Margin
        {
            get
            {
                // Width / 2 is integer division; point (100,200) with Width 30 gives Left 85 and
                // Top 161.
                return new Thickness()
                {
                    Top = _point.Y - Height,
                    Left = _point.X - Width / 2
                };
            }
        }

        public ImageViewModel(Point point, EnumPointType type, double scale, int offset)
        {
            _scale = scale;
            _point = point;
            _type = type;
            _offset = offset;
        }

        private BitmapImage _image = null;

        /// <summary>
        /// The paths are built from the application base directory, so the images must sit under
        /// images\path there.
        /// </summary>
        private readonly Uri _beginPath = new Uri(AppDomain.CurrentDomain.BaseDirectory + @"images\path\begin.png");
        private readonly Uri _endPath = new Uri(AppDomain.CurrentDomain.BaseDirectory + @"images\path\end.png");
        private readonly Uri _midPath = new Uri(AppDomain.CurrentDomain.BaseDirectory + @"images\path\mid.png");

        private Point _point; 

        private readonly int _offset;
        private readonly EnumPointType _type;
        /// <summary>
        /// The constructor always overwrites this initial 1.
        /// </summary>
        private readonly double _scale = 1;

        private int _width = -1;
    }
}
