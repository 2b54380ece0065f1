/*
 * A user control holding four string values, Row0Col0, Row0Col1, Row1Col0 and Row1Col1, stored as
 * dependency properties so they can be bound or styled. All four share one change callback. That
 * callback turns any value change into a bubbling TextChanged routed event, so enclosing elements
 * can react to edits without subscribing to each property.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;

namespace BaseConnectionModule.CommonControls
{
    /// <summary>
    /// Interaction logic for Table2Rows.xaml
    /// </summary>
    public partial class Table2Rows : UserControl
    {
        /// <summary>
        /// Each property defaults to null. WPF calls OnTextChanged only when the effective value
        /// really changes, so setting the same string again raises no event.
        /// </summary>
        public static readonly DependencyProperty Row0Col0Property =
           DependencyProperty.Register("Row0Col0", typeof(string), typeof(Table2Rows),
           new PropertyMetadata(null, OnTextChanged));

        public static readonly DependencyProperty Row1Col0Property =
           DependencyProperty.Register("Row1Col0", typeof(string), typeof(Table2Rows),
           new PropertyMetadata(null, OnTextChanged));

        public static readonly DependencyProperty Row0Col1Property =
           DependencyProperty.Register("Row0Col1", typeof(string), typeof(Table2Rows),
           new PropertyMetadata(null, OnTextChanged));

        public static readonly DependencyProperty Row1Col1Property =
           DependencyProperty.Register("Row1Col1", typeof(string), typeof(Table2Rows),
           new PropertyMetadata(null, OnTextChanged));

        /// <summary>
        /// Bubble routing lets a parent call AddHandler once to catch TextChanged from every
        /// Table2Rows beneath it.
        /// </summary>
        public static readonly RoutedEvent TextChangedEvent =
           EventManager.RegisterRoutedEvent("TextChanged", RoutingStrategy.Bubble,
            typeof(RoutedPropertyChangedEventHandler<string>), typeof(Table2Rows));

        /// <summary>
        /// Bindings and styles call SetValue directly and skip this wrapper, so change logic lives
        /// in OnTextChanged, not here.
        /// </summary>
        public string Row0Col0
        {
            get { return (string)GetValue(Row0Col0Property); }
            set { SetValue(Row0Col0Property, value); }
        }

        public string Row1Col0
        {
            get { return (string)GetValue(Row1Col0Property); }
            set { SetValue(Row1Col0Property, value); }
        }

        public string Row0Col1
        {
            get { return (string)GetValue(Row0Col1Property); }
            set { SetValue(Row0Col1Property, value); }
        }

        public string Row1Col1
        {
            get { return (string)GetValue(Row1Col1Property); }
            set { SetValue(Row1Col1Property, value); }
        }

        /// <summary>
        /// Handlers are stored by the routed event system rather than in a delegate field, so they
        /// fire during bubbling.
        /// </summary>
        public event RoutedPropertyChangedEventHandler<string> TextChanged
        {
            add { AddHandler(TextChangedEvent, value); }
            remove { RemoveHandler(TextChangedEvent, value); }
        }

        private static void OnTextChanged(DependencyObject d,
            DependencyPropertyChangedEventArgs e)
        {
            Table2Rows textbox = (Table2Rows)d;
            string oldValue = (string)e.OldValue;
            string newValue = (string)e.NewValue;
            // Setting Row1Col0 from null to "5" gives OldValue null and NewValue "5". The args do
            // not say which of the four cells changed.
            RoutedPropertyChangedEventArgs<string> eventNew =
                new RoutedPropertyChangedEventArgs<string>(oldValue, newValue);
            // RaiseEvent needs the args to name their routed event, so this assignment must come
            // first.
            eventNew.RoutedEvent = TextChangedEvent;
            textbox.RaiseEvent(eventNew);
        }

        public Table2Rows()
        {
            // Loads the XAML-defined layout; named child elements exist only after this runs.
            this.InitializeComponent();
        }
    }
}
