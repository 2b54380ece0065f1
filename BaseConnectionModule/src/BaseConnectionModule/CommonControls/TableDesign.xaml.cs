/*
 * A small table control exposes its cells as string properties and one cell slot as either a text
 * block or a combo box. All six text properties share one change callback, which re-raises each
 * change as a bubbling TextChanged event with the old and new text, so a parent can listen once
 * for every cell. IsComboBox decides which of comboBox01 and textBlock01 is visible. The
 * constructor hooks the combo box's selection changes and forwards them as a bubbling
 * ComboBoxSelectionChanged event carrying the selected index.
 */
using System.Windows;
using System.Windows.Controls;

namespace BaseConnectionModule.CommonControls
{
    /// <summary>
    /// TableDesign.xaml 的交互逻辑
    /// </summary>
    public partial class TableDesign : UserControl
    {
        #region 属性

        /// <summary>
        /// The default is an empty string rather than null, so a cell reads "" until it is set;
        /// every text property registers the same OnTextChanged callback.
        /// </summary>
        public static readonly DependencyProperty Row0Col0Property =
            DependencyProperty.Register("Row0Col0", typeof(string), typeof(TableDesign),
            new PropertyMetadata("", OnTextChanged));

        public string Row0Col0
        {
            get { return (string)GetValue(Row0Col0Property); }
            set { SetValue(Row0Col0Property, value); }
        }

        public static readonly DependencyProperty Row1Col0Property = 
            DependencyProperty.Register("Row1Col0", typeof(string), typeof(TableDesign),
            new PropertyMetadata("", OnTextChanged));

        public string Row1Col0
        {
            get { return (string)GetValue(Row1Col0Property); }
            set { SetValue(Row1Col0Property, value); }
        }

        public static readonly DependencyProperty Row2Col0Property =
            DependencyProperty.Register("Row2Col0", typeof(string), typeof(TableDesign),
            new PropertyMetadata("", OnTextChanged));

        public string Row2Col0
        {
            get { return (string)GetValue(Row2Col0Property); }
            set { SetValue(Row2Col0Property, value); }
        }

        public static readonly DependencyProperty Row0Col1Property =
            DependencyProperty.Register("Row0Col1", typeof(string), typeof(TableDesign),
            new PropertyMetadata("", OnTextChanged));

        public string Row0Col1
        {
            get { return (string)GetValue(Row0Col1Property); }
            set { SetValue(Row0Col1Property, value); }
        }

        /// <summary>
        /// The callback runs only when the value actually changes, and it reads IsComboBox back
        /// from the control, so exactly one of comboBox01 and textBlock01 ends up visible. Until
        /// IsComboBox first changes from its default of false, both elements keep the visibility
        /// they had after InitializeComponent.
        /// </summary>
        public static readonly DependencyProperty IsComboBoxProperty =
            DependencyProperty.Register("IsComboBox", typeof(bool), typeof(TableDesign),
            new PropertyMetadata((d, e) =>
            {
                if (d is TableDesign control)
                {
                    control.comboBox01.Visibility = control.IsComboBox ? Visibility.Visible : Visibility.Collapsed;
                    control.textBlock01.Visibility = !control.IsComboBox ? Visibility.Visible : Visibility.Collapsed;
                }
            }));

        public bool IsComboBox
        {
            get { return (bool)GetValue(IsComboBoxProperty); }
            set { SetValue(IsComboBoxProperty, value); }
        }

        /// <summary>
        /// Typed as object so that any items source can be assigned; the metadata has no default
        /// and no callback, so the value is only stored.
        /// </summary>
        public static readonly DependencyProperty ComboBoxItemsSourceProperty =
            DependencyProperty.Register("ComboBoxItemsSource", typeof(object), typeof(TableDesign),
            new UIPropertyMetadata());

        public object ComboBoxItemsSource
        {
            get { return (object)GetValue(ComboBoxItemsSourceProperty); }
            set { SetValue(ComboBoxItemsSourceProperty, value); }
        }

        public static readonly DependencyProperty ComboBoxItemsTemplateProperty =
            DependencyProperty.Register("ComboBoxItemsTemplate", typeof(DataTemplate), typeof(TableDesign),
            new UIPropertyMetadata());

        public DataTemplate ComboBoxItemsTemplate
        {
            get { return (DataTemplate)GetValue(ComboBoxItemsTemplateProperty); }
            set { SetValue(ComboBoxItemsTemplateProperty, value); }
        }

        /// <summary>
        /// Declared with object values because the constructor puts a boxed selected index in
        /// NewValue, not the selected item.
        /// </summary>
        public static readonly RoutedEvent ComboBoxSelectionChangedEvent =
            EventManager.RegisterRoutedEvent("ComboBoxSelectionChanged", RoutingStrategy.Bubble,
                typeof(RoutedPropertyChangedEventHandler<object>), typeof(TableDesign));

        public event RoutedPropertyChangedEventHandler<object> ComboBoxSelectionChanged
        {
            add { AddHandler(ComboBoxSelectionChangedEvent, value); }
            remove { RemoveHandler(ComboBoxSelectionChangedEvent, value); }
        }

        public static readonly DependencyProperty Row1Col1Property =
            DependencyProperty.Register("Row1Col1", typeof(string), typeof(TableDesign),
            new PropertyMetadata("", OnTextChanged));

        public string Row1Col1
        {
            get { return (string)GetValue(Row1Col1Property); }
            set { SetValue(Row1Col1Property, value); }
        }

        public static readonly DependencyProperty Row2Col1Property =
            DependencyProperty.Register("Row2Col1", typeof(string), typeof(TableDesign),
            new PropertyMetadata("", OnTextChanged));

        public string Row2Col1
        {
            get { return (string)GetValue(Row2Col1Property); }
            set { SetValue(Row2Col1Property, value); }
        }

        public static readonly RoutedEvent TextChangedEvent =
            EventManager.RegisterRoutedEvent("TextChanged", RoutingStrategy.Bubble,
                typeof(RoutedPropertyChangedEventHandler<string>), typeof(TableDesign));

        public event RoutedPropertyChangedEventHandler<string> TextChanged
        {
            add { AddHandler(TextChangedEvent, value); }
            remove { RemoveHandler(TextChangedEvent, value); }
        }

        /// <summary>
        /// Shared by all six cell properties, so the event arguments carry only the old and new
        /// text and not which cell changed. For example, setting Row2Col1 from "" to "5" raises
        /// TextChanged with OldValue "" and NewValue "5". Setting a cell to null passes null
        /// through both casts.
        /// </summary>
        private static void OnTextChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            if (d is TableDesign control)
            {
                var newValue = (string)e.NewValue;
                var oldValue = (string)e.OldValue;

                RoutedPropertyChangedEventArgs<string> arg = new(oldValue, newValue)
                {
                    RoutedEvent = TextChangedEvent,
                };
                control.RaiseEvent(arg);
            }
        }
        #endregion
        public TableDesign()
        {
            InitializeComponent();
            // The handler is attached after InitializeComponent because comboBox01 only exists
            // once the markup has been loaded.
            comboBox01.SelectionChanged += new SelectionChangedEventHandler((s, e) =>
            {
                // If the event's source is not a ComboBox, the handler returns without raising
                // anything.
                var comboBox = e.Source as ComboBox;
                if (comboBox is null)
                {
                    return;
                }

                // The index is forwarded instead of the item, so it is -1 when nothing is
                // selected; selecting the third item gives 2. OldValue is always null, so
                // listeners cannot see the previous selection.
                var selectItem2 = comboBox.SelectedIndex;
                object oldItem = null;

                var arg = new RoutedPropertyChangedEventArgs<object>(oldItem, selectItem2)
                {
                    RoutedEvent = ComboBoxSelectionChangedEvent,
                };
                // The event is raised on the element named tableDesign rather than on this
                // control, so the bubbling route starts at that element.
                tableDesign.RaiseEvent(arg);
            });
        }
    }
}
