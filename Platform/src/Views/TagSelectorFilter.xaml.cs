/*
 * Mirrors a list box's selection into each TagViewModel's IsSelected flag, then raises
 * SelectedFilterChanged so listeners can react to the new filter.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using Platform.ViewModel;

namespace Platform.Views
{
    /// <summary>
    /// Interaction logic for TagSelectorFilter.xaml
    /// </summary>
    internal partial class TagSelectorFilter : UserControl
    {
        public event EventHandler<SelectedFilterEventArgs> SelectedFilterChanged;

        public TagSelectorFilter()
        {
            InitializeComponent();
        }

        private void ListBox_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            try
            {
                // Items must be TagViewModel; any other item throws in the cast, the outer catch
                // swallows it, and the event is not raised.
                foreach (TagViewModel x in e.AddedItems)
                {
                    x.IsSelected = true;
                }
                foreach (TagViewModel x in e.RemovedItems)
                {
                    x.IsSelected = false;
                }

                try
                {
                    OnSelectedFilterChanged(new SelectedFilterEventArgs());
                }
                catch (Exception)
                {
                    throw;
                }
                
            }
            catch
            {
            }
        }

        /// <summary>
        /// Does nothing when no handler is attached. An exception from a handler reaches the outer
        /// catch in ListBox_SelectionChanged and is swallowed there.
        /// </summary>
        protected virtual void OnSelectedFilterChanged(SelectedFilterEventArgs e)
        {
            if (SelectedFilterChanged != null)
            {
                SelectedFilterChanged(this, e);
            }
        }
    }

    /// <summary>
    /// Carries no data beyond RoutedEventArgs.
    /// </summary>
    public class SelectedFilterEventArgs: RoutedEventArgs
    {
        public SelectedFilterEventArgs()
        {
            
        }
    }
}
