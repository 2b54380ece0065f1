namespace CommonControls.TreeViewHelper
{
    using System;
    using System.Windows.Controls;
    using System.Windows.Controls.Primitives;

    public static class TreeViewHelper
    {
        // Helper to expand all items
        public static void ExpandAll(this TreeView treeView)
        {
            ExpandItems(treeView);
        }

        // Expand all items of the container recursively
        private static void ExpandItems(ItemsControl e)
        {
            // Walk through all items
            foreach (var x in e.Items)
            {
                // Get next source container by value
                var currentContainer = e.ItemContainerGenerator.ContainerFromItem(x) as TreeViewItem;
                // Containers exist only for items the generator has realised; items without one
                // are skipped along with their whole subtree.
                if (currentContainer == null)
                {
                    continue;
                }

                // Check if current container has childs
                if (currentContainer.Items.Count > 0)
                {
                    // Set expanded state
                    currentContainer.IsExpanded = true;
                    // Setting IsExpanded may build child containers at once or later, so recursion
                    // happens now only if they already exist.
                    if (currentContainer.ItemContainerGenerator.Status == GeneratorStatus.ContainersGenerated)
                    {
                        ExpandItems(currentContainer);
                    }
                    else
                    {
                        // Wait until item container generate all childs
                        EventHandler eh = null;
                        eh = new EventHandler((o, args) =>
                        {
                            if (currentContainer.ItemContainerGenerator.Status != GeneratorStatus.ContainersGenerated)
                            {
                                return;
                            }

                            // Runs only once this container reports ContainersGenerated; any
                            // earlier status change falls through without detaching the handler,
                            // so it stays attached and tries again.
                            ExpandItems(currentContainer);

                            // Remove event handler to avoid memory leaks
                            currentContainer.ItemContainerGenerator.StatusChanged -= eh;
                        });

                        currentContainer.ItemContainerGenerator.StatusChanged += eh;
                    }
                }
            }
        }

        // Helper to select item
        public static void SelectItem(this TreeView treeView, object item)
        {
            FindAndSelectItem(treeView, item);
        }

        // Find item method
        private static bool FindAndSelectItem(ItemsControl e, object itemToSelect)
        {
            // Walk through all items
            foreach (var y in e.Items)
            {
                // Get next source container by value
                var currentContainer = e.ItemContainerGenerator.ContainerFromItem(y) as TreeViewItem;
                // Compares by reference, so an equal but distinct object is not matched.
                if (y != itemToSelect || currentContainer == null)
                {
                    continue;
                }

                currentContainer.IsSelected = true;
                currentContainer.BringIntoView();
                currentContainer.Focus();
                return true;
            }

            // Walk deeply to find item
            foreach (var y in e.Items)
            {
                var currentContainer = e.ItemContainerGenerator.ContainerFromItem(y) as TreeViewItem;

                // Check if currentContainer has childs
                if (currentContainer == null || currentContainer.Items.Count <= 0)
                {
                    continue;
                }

                // Remembers the user's state so an expansion made only for searching can be
                // undone.
                var wasExpanded = currentContainer.IsExpanded;
                currentContainer.IsExpanded = true;
                if (currentContainer.ItemContainerGenerator.Status == GeneratorStatus.ContainersGenerated)
                {
                    // Try find item in container
                    if (FindAndSelectItem(currentContainer, itemToSelect))
                    {
                        return true;
                    }

                    // Restores the prior expanded state so a branch with no match looks as it did
                    // before.
                    currentContainer.IsExpanded = wasExpanded;
                }
                else
                {
                    EventHandler eh = null;
                    // Deferred search: when generation finishes later, the call has already
                    // returned, so the result here cannot reach the caller and the next item's
                    // search is not stopped.
                    eh = new EventHandler((o, args) =>
                    {
                        if (currentContainer.ItemContainerGenerator.Status != GeneratorStatus.ContainersGenerated)
                        {
                            return;
                        }

                        // Try find item in container
                        if (!FindAndSelectItem(currentContainer, itemToSelect))
                        {
                            // Collapses the branch when the deferred search misses, even if it was
                            // expanded before the search began.
                            currentContainer.IsExpanded = false;
                        }

                        // Remove event handler to avoid memory leaks
                        currentContainer.ItemContainerGenerator.StatusChanged -= eh;
                    });

                    // Start to generate item container
                    currentContainer.ItemContainerGenerator.StatusChanged += eh;
                }
            }

            // False also covers subtrees still waiting on generation, where a match may yet be
            // selected later.
            return false;
        }
    }
}
