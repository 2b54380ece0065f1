using System;
using System.ComponentModel;
using System.Windows.Threading;

namespace WoodConnections.Splash
{
    /// <summary>
    /// Receives the start-up progress messages; the splash screen shows the last one.
    /// </summary>
    public class MessageListener : INotifyPropertyChanged
    {
        private static MessageListener instance;

        private string message;

        public static MessageListener Instance
        {
            get { return instance ?? (instance = new MessageListener()); }
        }

        public string Message
        {
            get { return message; }
        }

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Stores the message and lets the dispatcher render it, as the start-up keeps the UI
        /// thread busy.
        /// </summary>
        public void ReceiveMessage(string message)
        {
            this.message = message;
            PropertyChangedEventHandler handler = PropertyChanged;
            if (handler != null)
            {
                handler(this, new PropertyChangedEventArgs("Message"));
            }
            Dispatcher.CurrentDispatcher.Invoke(DispatcherPriority.Background, new Action(delegate { }));
        }
    }
}
