/*
 * A WPF user control that exposes six bindable cell values named by row and column, five typed as
 * string and one as double. Each string property registers the same change callback, which packs
 * the old and new text into routed-event arguments and raises the bubbling TextChanged event. A
 * parent element can therefore handle an edit to any of those cells with one handler. The double
 * property has no callback and raises nothing.
 */
using System.Windows;
using System.Windows.Controls;

namespace BaseConnectionModule.CommonControls
{
	/// <summary>
	/// TableConnectionResult.xaml 的交互逻辑
	/// </summary>
	public partial class TableConnectionResult : UserControl
	{
		public TableConnectionResult()
		{
			// Builds the element tree from the companion XAML; named elements in the markup are
			// null until this runs.
			this.InitializeComponent();
		}

		/// <summary>
		/// Giving the callback in the metadata makes it run whenever the effective value changes,
		/// including through bindings. Setting an equal value does not call it.
		/// </summary>
		public static readonly DependencyProperty Row0Col0Property =
			DependencyProperty.Register("Row0Col0", typeof(string), typeof(TableConnectionResult),
			new PropertyMetadata(OnRow0Col0Changed));

		public string Row0Col0
		{
			get { return (string)GetValue(Row0Col0Property); }
			set { SetValue(Row0Col0Property, value); }
		}

		public static readonly DependencyProperty Row1Col0Property =
			DependencyProperty.Register("Row1Col0", typeof(string), typeof(TableConnectionResult),
			new PropertyMetadata(OnRow0Col0Changed));

		public string Row1Col0
		{
			get { return (string)GetValue(Row1Col0Property); }
			set { SetValue(Row1Col0Property, value); }
		}

		public static readonly DependencyProperty Row2Col0Property =
			DependencyProperty.Register("Row2Col0", typeof(string), typeof(TableConnectionResult),
			new PropertyMetadata(OnRow0Col0Changed));

		public string Row2Col0
		{
			get { return (string)GetValue(Row2Col0Property); }
			set { SetValue(Row2Col0Property, value); }
		}



		public static readonly DependencyProperty Row0Col1Property =
			DependencyProperty.Register("Row0Col1", typeof(string), typeof(TableConnectionResult),
			new PropertyMetadata(OnRow0Col0Changed));
		public string Row0Col1
		{
			get { return (string)GetValue(Row0Col1Property); }
			set { SetValue(Row0Col1Property, value); }
		}

		/// <summary>
		/// Registered without metadata, so its default is 0.0 and changes to it raise no
		/// TextChanged.
		/// </summary>
		public static readonly DependencyProperty Row1Col1Property =
			DependencyProperty.Register("Row1Col1", typeof(double), typeof(TableConnectionResult));
		public double Row1Col1
		{
			get { return (double)GetValue(Row1Col1Property); }
			set { SetValue(Row1Col1Property, value); }
		}

		public static readonly DependencyProperty Row2Col1Property =
			DependencyProperty.Register("Row2Col1", typeof(string), typeof(TableConnectionResult),
			new PropertyMetadata(OnRow0Col0Changed));
		public string Row2Col1
		{
			get { return (string)GetValue(Row2Col1Property); }
			set { SetValue(Row2Col1Property, value); }
		}


		/// <summary>
		/// Bubble routing carries the event from this control up through its ancestors until a
		/// handler marks it handled.
		/// </summary>
		public static readonly RoutedEvent TextChangedEvent = EventManager.RegisterRoutedEvent(
			"TextChanged", RoutingStrategy.Bubble, typeof(RoutedPropertyChangedEventHandler<string>), typeof(TableConnectionResult));

		public event RoutedPropertyChangedEventHandler<string> TextChanged
		{
			add { this.AddHandler(TextChangedEvent, value); }
			remove { this.RemoveHandler(TextChangedEvent, value); }
		}

		/// <summary>
		/// Shared by the five string properties, so the arguments carry only the old and new text,
		/// not which cell changed. Example: Row2Col0 going from its default null to "OK" raises
		/// TextChanged with OldValue null and NewValue "OK".
		/// </summary>
		private static void OnRow0Col0Changed(DependencyObject d, DependencyPropertyChangedEventArgs e)
		{
			TableConnectionResult o = (TableConnectionResult)d;
			string newValue = (string)e.NewValue;
			string oldValue = (string)e.OldValue;
			RoutedPropertyChangedEventArgs<string> arg = new RoutedPropertyChangedEventArgs<string>(oldValue, newValue);
			// RaiseEvent needs the routed event set on the arguments; WPF throws without it.
			arg.RoutedEvent = TableConnectionResult.TextChangedEvent;
			o.RaiseEvent(arg);
		}
	}
}
