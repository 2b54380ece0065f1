/*
 * Code-behind for a tag picker whose combo box lists TagViewModel items through a
 * ListCollectionView. Picking an item marks it selected. After a pick or a removal, the source
 * collection is counted again to enable or disable the combo box and to show or collapse an info
 * message.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using Platform.ViewModel;

namespace Platform.Views
{
    /// <summary>
    /// Interaction logic for TagSelector.xaml
    /// </summary>
    internal partial class TagSelector : UserControl
    {
        public TagSelector()
        {
            InitializeComponent();
        }

        private void ComboBox_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            try
            {
                // When a change only removes items, AddedItems is empty and this index throws; the
                // outer catch then ends the handler silently.
                TagViewModel tagViewModel = (TagViewModel)e.AddedItems[0];
                tagViewModel.IsSelected = true;

                try
                {
                    ListCollectionView currentCollectionView = (ListCollectionView) cb_selectTags.ItemsSource;

                    IEnumerable<TagViewModel> tagsList = (IEnumerable<TagViewModel>) currentCollectionView.SourceCollection;

                    // Once every tag is selected, none is left to pick, so the combo box is
                    // disabled.
                    int unselectedTags = tagsList.Where(t => !t.IsSelected).Count();

                    if (unselectedTags == 0)
                    {
                        cb_selectTags.IsEnabled = false;
                    }
                    else
                    {
                        cb_selectTags.IsEnabled = true;
                    }

                    // The message shows only when no tag is selected and none is hidden.
                    int selectedTags = tagsList.Where(t => t.IsSelected || !t.IsVisible).Count();

                    if (selectedTags == 0)
                    {
                        tb_tagInfoMsg.Visibility = Visibility.Visible;
                    }
                    else
                    {
                        tb_tagInfoMsg.Visibility = Visibility.Collapsed;
                    }
                    
                }
                catch (Exception)
                {
                    // The exception is rethrown to the outer catch, which swallows it, so a failed
                    // cast leaves the control state as it was.
                    throw;
                }

            }
            catch
            {
            }
        }

        private void removeitem_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                ListCollectionView currentCollectionView = (ListCollectionView) cb_selectTags.ItemsSource;

                IEnumerable<TagViewModel> tagsList = (IEnumerable<TagViewModel>) currentCollectionView.SourceCollection;

                // The counts are shifted by one, as if one selected tag had already been released.
                // With three selected visible tags, unselected is 0+1=1, which keeps the combo box
                // enabled, and selected is 3-1=2, which collapses the message.
                int unselectedTags = tagsList.Where(t => !t.IsSelected).Count() + 1;

                if (unselectedTags == 0)
                {
                    cb_selectTags.IsEnabled = false;
                }
                else
                {
                    cb_selectTags.IsEnabled = true;
                }


                int selectedTags = tagsList.Where(t => t.IsSelected && t.IsVisible).Count() - 1;

                if (selectedTags == 0)
                {
                    tb_tagInfoMsg.Visibility = Visibility.Visible;
                }
                else
                {
                    tb_tagInfoMsg.Visibility = Visibility.Collapsed;
                }

            }
            catch (Exception)
            {
                // Unlike in the selection handler, exceptions here reach the caller.
                throw;
            }
        }

    }
}
