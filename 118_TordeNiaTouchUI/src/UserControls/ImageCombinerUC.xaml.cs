/*
 * Lays out a CombinedImage as a grid of pictures inside a viewbox. Setting Source copies the
 * image's column count and image list into the control and rebuilds the grid, and Stretch is
 * forwarded to the viewbox. The grid is one vertical stack of horizontal rows, each filled with up
 * to ColumnNumber images before a new row starts.
 */
using TordeNia.Touch.Models;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace TordeNia.Touch.UI.UserControls
{
    /// <summary>
    /// ImageCombinerUC.xaml 的交互逻辑
    /// </summary>
    public partial class ImageCombinerUC : UserControl
    {
        public ImageCombinerUC()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Stretch Dependency Property
        /// </summary>
        public static readonly DependencyProperty StretchProperty = DependencyProperty.Register("Stretch", typeof(Stretch), typeof(ImageCombinerUC), new FrameworkPropertyMetadata(Stretch.Uniform, new PropertyChangedCallback(StretchPropertyChangedCallback)));

        [Description("获取或设置当前图片的显示方式")]
        [Category("Common Properties")]
        public Stretch Stretch
        {
            set { SetValue(StretchProperty, value); }
            get { return (Stretch)GetValue(StretchProperty); }
        }

        /// <summary>
        /// Source Dependency Property
        /// </summary>
        public static readonly DependencyProperty SourceProperty = DependencyProperty.Register("Source", typeof(CombinedImage), typeof(ImageCombinerUC),
                                                                                               new FrameworkPropertyMetadata(null, new PropertyChangedCallback(SourcePropertyChangedCallback)));

        [Category("Common Properties")]
        [Description("获取或设置当前图片的显示方式")]
        public CombinedImage Source
        {
            get { return (CombinedImage)GetValue(SourceProperty); }
            set { SetValue(SourceProperty, value); }
        }

        /// <summary>
        /// ColumnNumber Dependency Property
        /// </summary>
        public static readonly DependencyProperty ColumnNumberProperty = DependencyProperty.Register("ColumnNumber", typeof(int), typeof(ImageCombinerUC));

        [Description("获取或设置合并图片的列数")]
        [Category("Common Properties")]
        public int ColumnNumber
        {
            get { return (int)GetValue(ColumnNumberProperty); }
            set
            {
                // The check runs only in this CLR setter; SetValue calls, such as the one in
                // OnSourceChanged, write the value without it.
                if (value < 1)
                {
                    throw new Exception("ColumnNumber must be greater than 0.");
                }
                SetValue(ColumnNumberProperty, value);
            }
        }

        /// <summary>
        /// Image List
        /// </summary>
        protected List<CombinedImage> ImageList { get; set; }

        private void LoadImage()
        {
            // The old images are cleared first, so a null or empty list leaves the grid empty.
            this.grid.Children.Clear();

            if (ImageList == null || ImageList.Count == 0)
            {
                return;
            }

            StackPanel allStack = new StackPanel();
            allStack.Orientation = Orientation.Vertical;
            this.grid.Children.Add(allStack);

            // Traced: 5 images with ColumnNumber 2 give rows of 2, 2 and 1.
            int columnIndex = 0;
            StackPanel oneStack = null;
            for (int i = 0; i < ImageList.Count; i++)
            {
                if (columnIndex == 0)
                {
                    oneStack = new StackPanel();
                    oneStack.Orientation = Orientation.Horizontal;
                    allStack.Children.Add(oneStack);
                }
                Image img = new Image();
                img.Tag = this.ImageList[i].ImageSrc;
                // new Uri(string) needs an absolute URI here; a relative path throws
                // UriFormatException.
                img.Source = new System.Windows.Media.Imaging.BitmapImage(new Uri(this.ImageList[i].ImageSrc));
                img.Width = this.ImageList[i].Width;
                img.Height = this.ImageList[i].Height;
                oneStack.Children.Add(img);
                columnIndex++;
                // With ColumnNumber 0 or below, the test is true after every image, so each image
                // gets its own row.
                if (columnIndex >= ColumnNumber)
                {
                    columnIndex = 0;
                }
            }
        }

        private static void StretchPropertyChangedCallback(DependencyObject sender, DependencyPropertyChangedEventArgs arg)
        {
            if (sender != null)
            {
                ImageCombinerUC imageEx = sender as ImageCombinerUC;
                if (imageEx != null)
                {
                    imageEx.OnStretchChanged();
                }
            }
        }

        private static void SourcePropertyChangedCallback(DependencyObject sender, DependencyPropertyChangedEventArgs arg)
        {
            if (sender != null)
            {
                ImageCombinerUC imageEx = sender as ImageCombinerUC;
                if (imageEx != null)
                {
                    CombinedImage newVal = null;
                    if (arg.NewValue != null)
                    {
                        // A value that is not a CombinedImage also ends up as null.
                        newVal = arg.NewValue as CombinedImage;
                    }
                    imageEx.OnSourceChanged(newVal);
                }
            }
        }

        private void OnStretchChanged()
        {
            this.viewbox.Stretch = this.Stretch;
        }

        private void OnSourceChanged(CombinedImage combinedImage)
        {
            // Assigning null keeps the images already shown.
            if (combinedImage == null)
            {
                return;
            }
            // The column count is set before LoadImage, because LoadImage reads it while splitting
            // the images into rows.
            SetValue(ColumnNumberProperty, combinedImage.ColumnNumber);
            this.ImageList = combinedImage.ImageList;
            this.LoadImage();
        }
    }
}
