/*
 * Shows an image file in a window sized to fit the picture. The constructor loads the file through
 * LoadImage, sets it as the source of MainImage, and then makes the window a fixed margin larger
 * than the image.
 */
using System.IO;
using System.Windows;
using System.Windows.Media.Imaging;


namespace VALBETORApiDemo
{
    public partial class ImageViewer : Window
    {
     

        public ImageViewer(string filepath)
        {
            InitializeComponent();

            MainImage.Source = LoadImage(filepath);

            this.Width = MainImage.Source.Width + 20;
            this.Height = MainImage.Source.Height + 50;


        }

        private BitmapImage LoadImage(string myImageFile)
        {
            BitmapImage result = null; 
            if (myImageFile != null)
            {
                // open image file
                BitmapImage myBitmapImage = new BitmapImage();
                Stream photoStream = File.OpenRead(myImageFile);
                try
                {
                    myBitmapImage.BeginInit();
                    // OnLoad decodes the whole image during EndInit, so the stream can be disposed
                    // in the finally block while the bitmap keeps its pixels; this also lets
                    // callers delete the file once the viewer is built.
                    myBitmapImage.CacheOption = BitmapCacheOption.OnLoad;
                    myBitmapImage.StreamSource = photoStream;                   
                    myBitmapImage.EndInit();
                }
                finally
                {
                    if(photoStream !=null)
                        photoStream.Dispose();
                }

                result = myBitmapImage;
            }

            return result;
        }
    }
}
