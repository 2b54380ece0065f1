using System;
using System.Globalization;
using System.Windows.Controls;
using System.Windows.Data;

namespace WoodConnections.Converters
{
    /// <summary>
    /// The converter for switch between horizontal and vertical orientation for items panel
    /// </summary>
    [ValueConversion(typeof(ItemsPresenter), typeof(Orientation))]
    public class ItemsPanelOrientationConverter : IValueConverter
    {
        /// <summary>
        /// Convert method
        /// </summary>
        /// <param name="value">The parameter value</param>
        /// <param name="targetType">The parameter targetType</param>
        /// <param name="parameter">The parameter parameter</param>
        /// <param name="culture">The parameter culture</param>
        /// <returns>Returns the orientation or Binding.DoNothing</returns>
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // The binding source is expected to be the ItemsPresenter inside a tree item template;
            // any other value leaves the target property unchanged.
            ItemsPresenter itemsPresenter = value as ItemsPresenter;
            if (itemsPresenter == null)
            {
                return Binding.DoNothing;
            }
            // Only presenters generated for a TreeViewItem are handled, so the same converter does
            // nothing when used inside other templates.
            TreeViewItem ti = itemsPresenter.TemplatedParent as TreeViewItem;
            if (ti == null)
            {
                return Binding.DoNothing;
            }
            // Items whose container is the TreeView itself are the root level, so only top-level
            // children are laid out horizontally and every deeper level stacks vertically.
            bool b = ItemsControl.ItemsControlFromItemContainer(ti) is TreeView;
            return b ? Orientation.Horizontal : Orientation.Vertical;
        }

        /// <summary>
        /// ConvertBack method
        /// </summary>
        /// <param name="value">The parameter value of type <see cref="object"/></param>
        /// <param name="targetType">The parameter targetType of type <see cref="Type"/></param>
        /// <param name="parameter">The parameter parameter of type <see cref="object"/></param>
        /// <param name="culture">The parameter culture of type <see cref="System.Globalization.CultureInfo"/></param>
        /// <returns>Returns the value of type <see cref="object"/></returns>
        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // Orientation cannot be mapped back to a presenter, so the binding must be one-way.
            throw new NotSupportedException("This converter is not meant to convert back.");
        }
    }
}
