/*
 * A WPF window that shows one image file and lets the user zoom and turn it. The constructor loads
 * the file, shows it in pageImage and sizes the window around it. The keyboard handler, the
 * toolbar handlers and the rotate handlers all change two values: the zoom level in cj and the
 * angle in rotate. From those two values, SetRotate and Zoom rebuild the same layout transform on
 * pageImage, scaling first and then rotating.
 */
using System.IO;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using VALBETOR;
namespace ControlPropertiesTool
{
    /// <summary>
    /// Interaction logic for ImageViewer.xaml
    /// </summary>
    public partial class ImageViewer : Window
    {
        private ControlProperties.DisplayState cj = new ControlProperties.DisplayState();
        /// <summary>
        /// Angle in degrees, changed in steps of 90 and kept between -270 and 270 by SetRotate.
        /// </summary>
        int rotate = 0;
        public ImageViewer(string filepath)
        {
            // The zoom level starts at 1, which is the image at its natural size.
            cj.zoomLevel = 1;cj.isEnabled=true;
            InitializeComponent();
            pageImage.Source = LoadImage(filepath);
            // Adds 20 to the image width, and 50 plus the first grid row to its height, so the
            // image fits beside the window frame and below the top row.
            this.Width = pageImage.Source.Width+20;
            this.Height = pageImage.Source.Height + 50+layoutGrid.RowDefinitions[0].Height.Value;
        }
        private System.Windows.Media.Imaging.BitmapImage LoadImage(string myImageFile)
        {
            System.Windows.Media.Imaging.BitmapImage myRetVal = null;
            if (myImageFile != null)
            {
                System.Windows.Media.Imaging.BitmapImage image = new System.Windows.Media.Imaging.BitmapImage();
                using (Stream stream = File.OpenRead(myImageFile))
                {
                    image.BeginInit();
                    // OnLoad makes EndInit read the whole stream, so the bitmap still works after
                    // the using block closes the file. A null path returns null.
                    image.CacheOption = BitmapCacheOption.OnLoad;
                    image.StreamSource = stream;
                    image.EndInit();
                }
                myRetVal = image;
            }
            return myRetVal;
        }
        private void Key_Up(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Escape)
                this.Close();
            // The Ctrl key is checked when the other key is released. Both the numeric-pad keys
            // and the main-keyboard plus and minus keys are handled.
            if (Keyboard.IsKeyDown(Key.LeftCtrl) || Keyboard.IsKeyDown(Key.RightCtrl))
            {
                switch (e.Key)
                {
                    case Key.Add:
                    case Key.OemPlus:
                        Zoom(true);
                        break;
                    case Key.OemMinus:
                    case Key.Subtract:
                        Zoom(false);
                        break;
                }
            }
        }
        private void RotateClick(object sender, RoutedEventArgs e)
        {
            rotate -= 90;
            SetRotate();
        }
        private void RotateCounterClick(object sender, RoutedEventArgs e)
        {
            rotate += 90;
            SetRotate();
        }
        void SetRotate()
        {
            // Wraps a full turn back to 0. For example, from -270 RotateClick gives -360, which
            // becomes 0.
            if (rotate == 360)
                rotate = 0;
            else if (rotate == -360)
                rotate = 0;
            TransformGroup transformGroup = new TransformGroup();
            ScaleTransform scale = new ScaleTransform();
            scale.ScaleX = cj.zoomLevel;
            scale.ScaleY = cj.zoomLevel;
            RotateTransform rotateTransform = new RotateTransform();
            rotateTransform.Angle = rotate;
            transformGroup.Children.Add(scale);
            transformGroup.Children.Add(rotateTransform);
            pageImage.LayoutTransform = transformGroup;
        }
        void Zoom(bool zoomin)
        {
            // Zooming out works only while the level is above 1. For example, 1.2 goes to 1.1, and
            // 1 stays at 1.
            if (zoomin)
                cj.zoomLevel += 0.1;
            else if (cj.zoomLevel > 1)
                cj.zoomLevel -= 0.1;
            double offy = scrollViewer.VerticalOffset;
            double offx = scrollViewer.HorizontalOffset;
            TransformGroup transformGroup = new TransformGroup();
            ScaleTransform scale = new ScaleTransform();
            scale.ScaleX = cj.zoomLevel;
            scale.ScaleY = cj.zoomLevel;
            RotateTransform rotateTransform = new RotateTransform();
            rotateTransform.Angle = rotate;
            transformGroup.Children.Add(scale);
            transformGroup.Children.Add(rotateTransform);
            pageImage.LayoutTransform = transformGroup;
            // Forces layout so the scroll viewer knows the new extent before the saved offsets are
            // put back.
            this.UpdateLayout();
            this.scrollViewer.ScrollToVerticalOffset(offy);
            this.scrollViewer.ScrollToHorizontalOffset(offx);
        }
        private void Zoom(object sender, RoutedEventArgs e)
        {
            Zoom(true);
        }
        private void ZoomOut(object sender, RoutedEventArgs e)
        {
            Zoom(false);
        }
        private void NormalZoom(object sender, RoutedEventArgs e)
        {
            // Only centres the image. The zoom level and the rotation stay as they are.
            pageImage.VerticalAlignment = VerticalAlignment.Center;
            pageImage.HorizontalAlignment = HorizontalAlignment.Center;
        }

        /// <summary>The two corner handles of a resizing adorner and the alignment saved while one is dragged.</summary>
        internal sealed class ResizeState
        {
            internal System.Windows.Controls.Primitives.Thumb NE;
            internal System.Windows.Controls.Primitives.Thumb SE;
            internal HorizontalAlignment SavedHorizontalAlignment;
        }

        internal sealed class AngleHolder
        {
            internal int Angle;
        }
}
}
