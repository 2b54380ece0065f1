/*
 * Implements a user control that shows six string cells by row and column, plus one slot that can
 * be either a combo box or a text block. Every string cell reports each change of value through
 * one bubbling TextChanged routed event carrying the old and new text. IsComboBox switches the
 * slot between comboBox01 and textBlock01 by toggling their visibility. A selection in comboBox01
 * is re-raised as the ComboBoxSelectionChanged routed event, which carries the selected index.
 */
using System.Windows;
using System.Windows.Controls;

namespace BaseConnectionModule.CommonControls
{
    /// <summary>
    /// TableConnectionType.xaml が示すユーザー コントロール
    /// </summary>
    public partial class TableConnectionType : UserControl
    {

        /// <summary>
        /// Like the other string cells, its change callback raises TextChanged, so a handler sees
        /// every cell's edits through one event and cannot tell which cell changed from the
        /// arguments alone.
        /// </summary>
        public static readonly DependencyProperty Row0Col0Property =
            DependencyProperty.Register("Row0Col0", typeof(string), typeof(TableConnectionType),
                new PropertyMetadata(null, Row_PropertyChanged));

        public string Row0Col0
        {
            get { return (string)GetValue(Row0Col0Property); }
            set { SetValue(Row0Col0Property, value); }
        }

        public static readonly DependencyProperty Row1Col0Property =
            DependencyProperty.Register("Row1Col0", typeof(string), typeof(TableConnectionType),
                new PropertyMetadata(null, Row_PropertyChanged));

        public string Row1Col0
        {
            get { return (string)GetValue(Row1Col0Property); }
            set { SetValue(Row1Col0Property, value); }
        }

        public static readonly DependencyProperty Row2Col0Property =
            DependencyProperty.Register("Row2Col0", typeof(string), typeof(TableConnectionType),
                new PropertyMetadata(null, Row_PropertyChanged));

        public string Row2Col0
        {
            get { return (string)GetValue(Row2Col0Property); }
            set { SetValue(Row2Col0Property, value); }
        }

        public static readonly DependencyProperty Row0Col1Property =
            DependencyProperty.Register("Row0Col1", typeof(string), typeof(TableConnectionType),
                new PropertyMetadata(null, Row_PropertyChanged));

        public string Row0Col1
        {
            get { return (string)GetValue(Row0Col1Property); }
            set { SetValue(Row0Col1Property, value); }
        }

        /// <summary>
        /// Has no default given, so it starts false. The callback runs only when the value actually
        /// changes, so setting false on a fresh control does nothing and the starting visibility
        /// comes from the markup.
        /// </summary>
        public static readonly DependencyProperty IsComboBoxProperty =
            DependencyProperty.Register("IsComboBox", typeof(bool), typeof(TableConnectionType),
                new PropertyMetadata((a, b) =>
                   {
                       // Shows exactly one of the two elements: true makes the combo box visible
                       // and collapses the text block, and false does the reverse.
                       var d = a as TableConnectionType;
                       if (d != null)
                       {
                           d.comboBox01.Visibility = d.IsComboBox ? Visibility.Visible : Visibility.Collapsed;
                           d.textBlock01.Visibility = !d.IsComboBox ? Visibility.Visible : Visibility.Collapsed;
                       }
                   }));

        public bool IsComboBox
        {
            get { return (bool)GetValue(IsComboBoxProperty); }
            set { SetValue(IsComboBoxProperty, value); }
        }

        /// <summary>
        /// No change callback is registered, so a new value only updates the stored property; this
        /// class never hands it to the combo box itself.
        /// </summary>
        public static readonly DependencyProperty ComboBoxItemsSourceProperty =
            DependencyProperty.Register("ComboBoxItemsSource", typeof(object), typeof(TableConnectionType),
                new UIPropertyMetadata());


        public object ComboBoxItemsSource
        {
            get { return (object)GetValue(ComboBoxItemsSourceProperty); }
            set { SetValue(ComboBoxItemsSourceProperty, value); }
        }

        public static readonly DependencyProperty ComboBoxItemsTemplateProperty =
            DependencyProperty.Register("ComboBoxItemsTemplate", typeof(DataTemplate), typeof(TableConnectionType),
                new UIPropertyMetadata());

        public DataTemplate ComboBoxItemsTemplate
        {
            get { return (DataTemplate)GetValue(ComboBoxItemsTemplateProperty); }
            set { SetValue(ComboBoxItemsTemplateProperty, value); }
        }

        /// <summary>
        /// Declares the handler type as object so that the boxed selected index can be carried in
        /// NewValue.
        /// </summary>
        public static readonly RoutedEvent ComboBoxSelectionChangedEvent =
            EventManager.RegisterRoutedEvent("ComboBoxSelectionChanged", RoutingStrategy.Bubble, typeof(RoutedPropertyChangedEventHandler<object>), typeof(TableConnectionType));

        public event RoutedPropertyChangedEventHandler<object> ComboBoxSelectionChanged
        {
            add { AddHandler(ComboBoxSelectionChangedEvent, value); }
            remove { RemoveHandler(ComboBoxSelectionChangedEvent, value); }
        }



        /// <summary>
        /// Uses its own inline callback, but that callback does the same work as
        /// Row_PropertyChanged and raises TextChanged.
        /// </summary>
        public static readonly DependencyProperty Row1Col1Property =
            DependencyProperty.Register("Row1Col1", typeof(string), typeof(TableConnectionType),
                new PropertyMetadata(null, (a, b) =>
                {
                    var d = a as TableConnectionType;
                    if (d != null)
                    {
                        var oldValue = (string)b.OldValue;
                        var newValue = (string)b.NewValue;

                        var routedEvent = new RoutedPropertyChangedEventArgs<string>(oldValue, newValue)
                        {
                            RoutedEvent = TableConnectionType.TextChangedEvent
                        };
                        d.RaiseEvent(routedEvent);

                    }
                }));


        public string Row1Col1
        {
            get { return (string)GetValue(Row1Col1Property); }
            set { SetValue(Row1Col1Property, value); }
        }

        public static readonly DependencyProperty Row2Col1Property =
            DependencyProperty.Register("Row2Col1", typeof(string), typeof(TableConnectionType),
                new PropertyMetadata(null, Row_PropertyChanged));

        public string Row2Col1
        {
            get { return (string)GetValue(Row2Col1Property); }
            set { SetValue(Row2Col1Property, value); }
        }

        /// <summary>
        /// A single event is shared by all six string cells, and it bubbles up to the ancestors of
        /// this control.
        /// </summary>
        public static readonly RoutedEvent TextChangedEvent =
            EventManager.RegisterRoutedEvent("TextChanged", RoutingStrategy.Bubble, typeof(RoutedPropertyChangedEventHandler<string>), typeof(TableConnectionType));

        public event RoutedPropertyChangedEventHandler<string> TextChanged
        {
            add { AddHandler(TextChangedEvent, value); }
            remove { RemoveHandler(TextChangedEvent, value); }
        }

        /// <summary>
        /// The incoming values are cast straight to string, which holds because every property that
        /// uses this callback is registered as string. A null old or new value is passed through
        /// unchanged.
        /// </summary>
        private static void Row_PropertyChanged(DependencyObject obj, DependencyPropertyChangedEventArgs args)
        {
            if (obj is TableConnectionType d)
            {
                var oldValue = (string)args.OldValue;
                var newValue = (string)args.NewValue;


                var routedEvent = new RoutedPropertyChangedEventArgs<string>(oldValue, newValue)
                {
                    RoutedEvent = TableConnectionType.TextChangedEvent
                };
                d.RaiseEvent(routedEvent);
            }
        }

        /// <summary>
        /// InitializeComponent has to run first, because that is what creates comboBox01 before the
        /// handler is attached to it.
        /// </summary>
        public TableConnectionType()
        {
            InitializeComponent();
            comboBox01.SelectionChanged += ComboBox01_SelectionChanged;
        }

        private void ComboBox01_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            //コンボボックス以外でこのイベントが呼ばれた場合何もしない
            var cb = e.Source as ComboBox;
            if (cb == null) return;

            // SelectedIndex is -1 when nothing is selected, so handlers receive -1 in that case
            // rather than null.
            int selectedIndex = ((ComboBox)e.Source).SelectedIndex;

            // The previous index is not tracked, so OldValue is always null and only NewValue is
            // meaningful.
            object oldValue = null;
            object newValue = selectedIndex;

            var routedEvent = new RoutedPropertyChangedEventArgs<object>(oldValue, newValue)
            {
                RoutedEvent = TableConnectionType.ComboBoxSelectionChangedEvent
            };

            // The event is raised on the inner element tableDesign instead of on this control.
            // Because it bubbles, it still passes through this control and then on to its
            // ancestors.
            tableDesign.RaiseEvent(routedEvent);
        }
    }
}
