/*
 * A CollectionViewSource that re-sorts and re-groups its view when a property of an item changes.
 * Whenever the source is swapped, it unhooks the old collection and its items and hooks the new
 * ones. Collection notifications then hook added items and unhook removed ones. A PropertyChanged
 * from any hooked item refreshes the view only when the property name matches a grouping or sort
 * property. Every hook must be paired with an unhook, since a handler added twice makes each
 * change refresh twice.
 */
namespace CommonControls.CollectionHelpers
{
    #region Using Directives

    using System;
    using System.Collections;
    using System.Collections.Specialized;
    using System.ComponentModel;
    using System.Windows.Data;
    using System.Runtime.CompilerServices;

    #endregion

    public class AutoRefreshCollectionViewSource : CollectionViewSource
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void OnSourceChanged(
        object oldSource,
        object newSource)
        {
            // The old source is unhooked first, so its items stop triggering refreshes of a view
            // that no longer shows them.
            if (oldSource != null)
            {
                UpdateForCollectionChanges(
                oldSource,
                true);
            }

            if (newSource != null)
            {
                UpdateForCollectionChanges(
                newSource,
                false);
            }

            // The base call keeps the default handling of the new source.
            base.OnSourceChanged(oldSource, newSource);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnPropertyChanged(
        object sender,
        PropertyChangedEventArgs e)
        {
            // Example: grouped by "Category" and sorted by "Name", a change to "Name" skips the
            // group loop's match and is found in the sort loop, while a change to "Price"
            // refreshes nothing.
            var needRefresh = false;

            foreach (var groupDescription in GroupDescriptions)
            {
                var propertyGroupDescription =
                groupDescription as PropertyGroupDescription;

                if (propertyGroupDescription == null)
                {
                    continue;
                }

                // The match is plain string equality, so names must agree exactly, including case.
                if (propertyGroupDescription.PropertyName ==
                e.PropertyName)
                {
                    needRefresh = true;

                    break;
                }
            }

            // Sort descriptions are checked only when no group description matched, since one
            // match is enough.
            if (!needRefresh)
            {
                foreach (var sortDescription in SortDescriptions)
                {
                    if (sortDescription.PropertyName == e.PropertyName)
                    {
                        needRefresh = true;

                        break;
                    }
                }
            }

            if (needRefresh)
            {
                // Refresh rebuilds the whole view, so every relevant change re-sorts and re-groups
                // all items.
                View.Refresh();
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnSourceCollectionChanged(
        object sender,
        NotifyCollectionChangedEventArgs e)
        {
            // Add, Remove and Replace change which items are watched; a replaced item is released
            // and its replacement watched. Other actions leave the handlers as they are.
            if (e.Action == NotifyCollectionChangedAction.Add || e.Action == NotifyCollectionChangedAction.Replace)
            {
                UpdateForItemChanges(
                e.NewItems,
                false);
            }
            if (e.Action == NotifyCollectionChangedAction.Remove || e.Action == NotifyCollectionChangedAction.Replace)
            {
                UpdateForItemChanges(
                e.OldItems,
                true);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void UpdateForCollectionChanges(
        object sender,
        bool remove) // Values indicates whether to disconnect.
        {
            // A source without collection notifications still has its current items hooked, but
            // items added later are never watched.
            var incc =
            sender as INotifyCollectionChanged;

            if (incc != null)
            {
                if (remove)
                {
                    incc.CollectionChanged -=
                    OnSourceCollectionChanged;
                }
                else
                {
                    incc.CollectionChanged +=
                    OnSourceCollectionChanged;
                }
            }

            // The source must be enumerable; any other object makes this cast throw.
            UpdateForItemChanges(
            (IEnumerable)sender,
            remove);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void UpdateForItemChanges(
        IEnumerable items,
        bool remove) // Values indicates whether to disconnect.
        {
            foreach (var source in items)
            {
                UpdateForPropertyChanges(
                source,
                remove);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void UpdateForPropertyChanges(
        object sender,
        bool remove) // Values indicates whether to disconnect.
        {
            var inpc =
            sender as INotifyPropertyChanged;

            // Items that raise no property notifications are skipped and move only when the view
            // is refreshed for another reason.
            if (inpc == null)
            {
                return;
            }

            if (remove)
            {
                // Removing a handler that was never added does nothing, so unhooking an unwatched
                // item is harmless.
                inpc.PropertyChanged -=
                OnPropertyChanged;
            }
            else
            {
                inpc.PropertyChanged +=
                OnPropertyChanged;
            }
        }
    }
}
