/*
 * Shows one image file in a window sized to fit it. The constructor loads the file through
 * LoadImage, which reads it fully into memory and closes the stream, so the caller can delete the
 * file once the window closes.
 */
using System.IO;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Imaging;

namespace CuPowerToolApiDemo
{
    /// <summary>
    /// Interaction logic for ImageViewer.xaml
    /// </summary>
    public partial class ImageViewer : Window
    {
        public ImageViewer(string filepath)
        {
            this.InitializeComponent();
            MainImage.Source = LoadImage(filepath);

            // Leaves extra room around the image, e.g. a 400×300 image gives a 420×350 window.
            this.Width = MainImage.Source.Width + 20;
            this.Height = MainImage.Source.Height + 50;
        }

        //Load the image from file without locking the file.
        BitmapImage LoadImage(string myImageFile)
        {
            BitmapImage image = null;
            if (myImageFile != null)
            {
                image = new BitmapImage();
                using (FileStream stream = File.OpenRead(myImageFile))
                {
                    image.BeginInit();
                    // OnLoad decodes the whole image during EndInit, so the file is no longer
                    // needed after the using block closes the stream.
                    image.CacheOption = BitmapCacheOption.OnLoad;
                    image.StreamSource = stream;
                    image.EndInit();
                }
            }
            return image;
        }

    }
}
