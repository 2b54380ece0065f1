using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Media;
using System.Windows.Media.Animation;
using System.Windows.Threading;
using WoodConnections.Imaging;

namespace WoodConnections.Splash
{
    /// <summary>
    /// The start-up window: the splash picture and, under it, the last progress message that
    /// MessageListener received.
    /// </summary>
    public class SplashScreen
    {
        private Window window;

        /// <summary>
        /// With autoClose the window closes once the dispatcher has loaded the program's windows.
        /// </summary>
        public void Show(bool autoClose, bool topMost)
        {
            TextBlock message = new TextBlock { Margin = new Thickness(8) };
            message.SetBinding(TextBlock.TextProperty, new Binding("Message") { Source = MessageListener.Instance });
            StackPanel panel = new StackPanel { Background = Brushes.White };
            panel.Children.Add(new Image { Source = ImageSources.Splash(), Stretch = Stretch.None });
            panel.Children.Add(message);

            window = new Window
            {
                Content = panel,
                WindowStyle = WindowStyle.None,
                AllowsTransparency = true,
                ResizeMode = ResizeMode.NoResize,
                SizeToContent = SizeToContent.WidthAndHeight,
                WindowStartupLocation = WindowStartupLocation.CenterScreen,
                ShowInTaskbar = false,
                Topmost = topMost
            };
            window.Show();

            if (autoClose)
            {
                Dispatcher.CurrentDispatcher.BeginInvoke(DispatcherPriority.Loaded, new Action(() => Close(TimeSpan.Zero)));
            }
        }

        /// <summary>
        /// Fades the window out over the given time, then closes it.
        /// </summary>
        public void Close(TimeSpan fadeOutDuration)
        {
            Window closing = window;
            window = null;
            if (closing == null)
            {
                return;
            }
            DoubleAnimation fade = new DoubleAnimation(0, new Duration(fadeOutDuration));
            fade.Completed += (sender, e) => closing.Close();
            closing.BeginAnimation(UIElement.OpacityProperty, fade);
        }
    }
}
