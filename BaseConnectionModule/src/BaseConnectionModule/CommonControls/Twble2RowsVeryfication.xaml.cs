/*
 * A WPF user control that shows a two-row, two-column table of strings through four dependency
 * properties. Each property's default value is its own name. Every property registers the same
 * change callback, which re-raises the change as a bubbling TextChanged routed event carrying the
 * old and new string. Parents can therefore listen for edits to any cell with one handler, but the
 * event arguments do not say which cell changed.
 */
using System.Windows;
using System.Windows.Controls;

namespace BaseConnectionModule.CommonControls
{
    /// <summary>
    /// Interaction logic for Twble2RowsVeryfication.xaml
    /// </summary>
    public partial class Twble2RowsVeryfication : UserControl
    {
        public Twble2RowsVeryfication()
        {
            // Loads the markup for this control, so the elements bound to these cell properties
            // exist before the control is used.
            this.InitializeComponent();
        }

        // Dependancy Property
        public static readonly DependencyProperty Row0Col0Property = DependencyProperty.Register(
            "Row0Col0", typeof(string), typeof(Twble2RowsVeryfication),
            new PropertyMetadata(
                "Row0Col0",
                new PropertyChangedCallback(OnTextPropertyChanged)));

        /// <summary>
        /// Top-left cell text. It reads "Row0Col0" until it is set. Setting it through SetValue
        /// lets bindings and the shared change callback take effect.
        /// </summary>
        public string Row0Col0
        {
            get
            {
                return (string)GetValue(Row0Col0Property);
            }
            set
            {
                SetValue(Row0Col0Property, value);
            }
        }

        // Dependancy Property
        public static readonly DependencyProperty Row1Col0Property = DependencyProperty.Register(
            "Row1Col0", typeof(string), typeof(Twble2RowsVeryfication),
            new PropertyMetadata(
                "Row1Col0",
                new PropertyChangedCallback(OnTextPropertyChanged)));

        /// <summary>
        /// Bottom-left cell. Setting it to the string it already holds does not run the change
        /// callback, so no TextChanged event is raised.
        /// </summary>
        public string Row1Col0
        {
            get
            {
                return (string)GetValue(Row1Col0Property);
            }
            set
            {
                SetValue(Row1Col0Property, value);
            }
        }

        // Dependancy Property
        public static readonly DependencyProperty Row0Col1Property = DependencyProperty.Register(
            "Row0Col1", typeof(string), typeof(Twble2RowsVeryfication),
            new PropertyMetadata(
                "Row0Col1",
                new PropertyChangedCallback(OnTextPropertyChanged)));

        /// <summary>
        /// Top-right cell, with the same rules as the other three.
        /// </summary>
        public string Row0Col1
        {
            get
            {
                return (string)GetValue(Row0Col1Property);
            }
            set
            {
                SetValue(Row0Col1Property, value);
            }
        }

        // Dependancy Property
        public static readonly DependencyProperty Row1Col1Property = DependencyProperty.Register(
            "Row1Col1", typeof(string), typeof(Twble2RowsVeryfication),
            new PropertyMetadata(
                "Row1Col1",
                new PropertyChangedCallback(OnTextPropertyChanged)));

        /// <summary>
        /// Bottom-right cell, with the same rules as the other three.
        /// </summary>
        public string Row1Col1
        {
            get
            {
                return (string)GetValue(Row1Col1Property);
            }
            set
            {
                SetValue(Row1Col1Property, value);
            }
        }

        /// <summary>
        /// Shared by all four properties. It turns a dependency property change into a routed event
        /// raised from the control instance.
        /// </summary>
        private static void OnTextPropertyChanged(DependencyObject o, DependencyPropertyChangedEventArgs e)
        {
            Twble2RowsVeryfication TableDR = (Twble2RowsVeryfication)o;
            // Either value can be null if a cell was set to null, and the event passes that null
            // through.
            string NewVal = (string)e.NewValue;
            string PrevVal = (string)e.OldValue;

            RoutedPropertyChangedEventArgs<string> newargs =
            new RoutedPropertyChangedEventArgs<string>(PrevVal, NewVal);
            // The routed event must be assigned before RaiseEvent, otherwise WPF rejects the
            // arguments.
            newargs.RoutedEvent = TextChangedEvent;
            TableDR.RaiseEvent(newargs);
        }

        // Custom Event
        public static readonly RoutedEvent TextChangedEvent = EventManager.RegisterRoutedEvent(

            "TextChanged",  // Event Name
            RoutingStrategy.Bubble,
            (typeof(RoutedPropertyChangedEventHandler<string>)),
            (typeof(Twble2RowsVeryfication))
        );

        // Function to add Custom event
        public event RoutedPropertyChangedEventHandler<string> TextChanged
        {
            // Handlers are stored in WPF's routed-event system, so they also receive events
            // bubbling up from nested instances of this control.
            add { AddHandler(TextChangedEvent, value); }
            remove { RemoveHandler(TextChangedEvent, value); }
        }
    }
}
