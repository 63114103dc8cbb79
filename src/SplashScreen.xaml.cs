/*
 * Shows a topmost splash window that plays an intro video through a storyboard. It falls back to a
 * still image if the media cannot be played.
 */
namespace PelteNia
{
    using System;
    using System.Windows;

    /// <summary>
    /// Interaction logic for SplashScreen.xaml
    /// </summary>
    public partial class SplashScreen : Window
    {
        public SplashScreen()
        {
            this.InitializeComponent();

            // Bring to front
            this.Activate();
            this.Topmost = true;

            // Start the splash screen video
            this.showVideo.Visibility = Visibility.Visible;
            this.showImage.Visibility = Visibility.Hidden;
            ((System.Windows.Media.Animation.Storyboard)this.FindResource("animate")).Begin(this);
        }

        private void videoopening_MediaFailed(object sender, ExceptionRoutedEventArgs e)
        {
            Console.WriteLine(e.ErrorException.Message);
            // On a playback failure the error goes to the console and the video grid is swapped
            // for the image grid.
            this.showVideo.Visibility = Visibility.Hidden;
            this.showImage.Visibility = Visibility.Visible;
        }
    }
}
