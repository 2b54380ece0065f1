/*
 * A WPF panel for four connector spacing values (a1 to a4) of one member, with range validators
 * whose bounds come from the ConnectorGeometry set as DataContext. Validate copies those bounds
 * into the validators and collapses the a1 or a2 row when that value has DisableValidation set. It
 * runs when the DataContext changes, when a range text box is edited, when the item raises
 * AMinMaxChanged, and when Revalidate is called. Each trigger reads DataContext fresh and does
 * nothing unless it is a ConnectorGeometry. SetMemberName fills the labels from resource format
 * strings.
 */
using BaseConnectionModule.BusinessObjects.Connectors;
using BaseConnectionModule.Enums;
using BIMCommonUtils.Controls;
using System.Windows;
using System.Windows.Controls;

namespace BoltedConnectionModule.Controls.Angled
{
    /// <summary>
    /// Interaction logic for AngledConnectorsSlaveGeometry.xaml
    /// </summary>
    public partial class AngledConnectorsSlaveGeometry : UserControl
    {
        private bool _isDisabled;

        public AngledConnectorsSlaveGeometry( )
        {
            // InitializeComponent must run first, because it creates the named elements that the
            // handlers below attach to and later touch.
            this.InitializeComponent();
            this.DataContextChanged += new DependencyPropertyChangedEventHandler( AngledConnectorsSlaveGeometry_DataContextChanged );

            // Editing a range box subscribes to the bound item's AMinMaxChanged and reruns
            // Validate.
            a1Min.TextChanged += new TextChangedEventHandler( Range_TextChanged );
            a1Min.TextChanged += new TextChangedEventHandler( Range_TextChanged );
            a1Max.TextChanged += new TextChangedEventHandler( Range_TextChanged );
            a2Min.TextChanged += new TextChangedEventHandler( Range_TextChanged );
            a2Max.TextChanged += new TextChangedEventHandler( Range_TextChanged );
            a3Min.TextChanged += new TextChangedEventHandler( Range_TextChanged );
            a4Min.TextChanged += new TextChangedEventHandler( Range_TextChanged );
        }

        /// <summary>
        /// Removing the handler and adding it again leaves this control with one subscription on
        /// the item, however often the text changes. Removal by a new delegate works because
        /// delegates compare equal by target and method. Because of this, the item's AMinMaxChanged
        /// is only handled after some range box has changed.
        /// </summary>
        private void Range_TextChanged( object sender, TextChangedEventArgs e )
        {
            ConnectorGeometry item;

            item = DataContext as ConnectorGeometry;

            if ( item != null )
            {
                item.AMinMaxChanged -= new ConnectorGeometry.AMinMaxChangedEventHandler( ConnectorGeometry_AMinMaxChanged );
                item.AMinMaxChanged += new ConnectorGeometry.AMinMaxChangedEventHandler( ConnectorGeometry_AMinMaxChanged );
                this.Validate( item );
            }
        }

        /// <summary>
        /// Passing false does nothing, so a disabled control stays disabled. FindResource searches
        /// up the resource tree and throws when the key is absent, so the null check only covers a
        /// resource that is not a Style.
        /// </summary>
        public void DisableControl( bool value )
        {
            Style style;

            if ( value )
            {
                _isDisabled = true;

                style = this.FindResource( "IgnoreTextBox" ) as Style;

                if ( style != null )
                {
                    a1.Style = style;
                    a2.Style = style;
                    a3.Style = style;
                    a4.Style = style;
                }
            }
        }

        /// <summary>
        /// string.Format puts name wherever the resource string has {0}; a null name formats as
        /// empty text. The short description, the subscript label and the large description are set
        /// for each of the four values.
        /// </summary>
        internal void SetMemberName( string name )
        {
            a1Desc.Text = string.Format( BoltedConnectionModule.Resources.TimberTimber.ConnectorsTabs.a1Desc, name );
            this.A1.BottomText = string.Format( BoltedConnectionModule.Resources.TimberTimber.ConnectorsTabs.Subscript_1, name );
            this.a2Desc.Text = string.Format( BoltedConnectionModule.Resources.TimberTimber.ConnectorsTabs.a2Desc, name );
            this.A2.BottomText = string.Format( BoltedConnectionModule.Resources.TimberTimber.ConnectorsTabs.Subscript_2, name );
            this.a3Desc.Text = string.Format( BoltedConnectionModule.Resources.TimberTimber.ConnectorsTabs.a3Desc, name );
            this.A3.BottomText = string.Format( BoltedConnectionModule.Resources.TimberTimber.ConnectorsTabs.Subscript_3, name );
            this.a4Desc.Text = string.Format( BoltedConnectionModule.Resources.TimberTimber.ConnectorsTabs.a4Desc, name );
            this.A4.BottomText = string.Format( BoltedConnectionModule.Resources.TimberTimber.ConnectorsTabs.Subscript_4, name );

            this.a1DescLrg.Text = string.Format( BoltedConnectionModule.Resources.TimberTimber.ConnectorsTabs.a1DescLrg, name );

            this.a2DescLrg.Text = string.Format( BoltedConnectionModule.Resources.TimberTimber.ConnectorsTabs.a2DescLrg, name );

            this.a3DescLrg.Text = string.Format( BoltedConnectionModule.Resources.TimberTimber.ConnectorsTabs.a3DescLrg, name );

            this.a4DescLrg.Text = string.Format( BoltedConnectionModule.Resources.TimberTimber.ConnectorsTabs.a4DescLrg, name );
        }

        /// <summary>
        /// Rebinding to a new item sets the validator bounds from it at once. A null or
        /// non-ConnectorGeometry context leaves the previous bounds and visibility in place.
        /// </summary>
        private void AngledConnectorsSlaveGeometry_DataContextChanged( object sender, DependencyPropertyChangedEventArgs e )
        {
            ConnectorGeometry item;

            item = DataContext as ConnectorGeometry;

            if ( item != null )
            {
                this.Validate( item );
            }
        }

        /// <summary>
        /// The name argument is ignored; any change revalidates all four validators from the
        /// current DataContext rather than from sender.
        /// </summary>
        private void ConnectorGeometry_AMinMaxChanged( object sender, string name )
        {
            ConnectorGeometry item;

            item = DataContext as ConnectorGeometry;

            if ( item != null )
            {
                this.Validate( item );
            }
        }

        /// <summary>
        /// Collapsed, unlike Hidden, frees the row's layout space. true collapses every a2 element
        /// and false shows them again.
        /// </summary>
        private void SetA2Collapsed( bool value )
        {
            a2Min.Visibility = value ? Visibility.Collapsed : Visibility.Visible;
            A2.Visibility = value ? Visibility.Collapsed : Visibility.Visible;
            a2.Visibility = value ? Visibility.Collapsed : Visibility.Visible;
            un2.Visibility = value ? Visibility.Collapsed : Visibility.Visible;
            eq2.Visibility = value ? Visibility.Collapsed : Visibility.Visible;
            a2Max.Visibility = value ? Visibility.Collapsed : Visibility.Visible;
            lt21.Visibility = value ? Visibility.Collapsed : Visibility.Visible;
            lt22.Visibility = value ? Visibility.Collapsed : Visibility.Visible;
            a2Desc.Visibility = value ? Visibility.Collapsed : Visibility.Visible;
        }

        private void SetA1Collapsed( bool value )
        {
            a1Min.Visibility = value ? Visibility.Collapsed : Visibility.Visible;
            A1.Visibility = value ? Visibility.Collapsed : Visibility.Visible;
            a1.Visibility = value ? Visibility.Collapsed : Visibility.Visible;
            un1.Visibility = value ? Visibility.Collapsed : Visibility.Visible;
            eq1.Visibility = value ? Visibility.Collapsed : Visibility.Visible;
            a1Max.Visibility = value ? Visibility.Collapsed : Visibility.Visible;
            lt11.Visibility = value ? Visibility.Collapsed : Visibility.Visible;
            lt12.Visibility = value ? Visibility.Collapsed : Visibility.Visible;
            a1Desc.Visibility = value ? Visibility.Collapsed : Visibility.Visible;
        }

        /// <summary>
        /// The a1 and a2 validators keep their old bounds while their rows are collapsed. The a3
        /// and a4 validators always receive the item's bounds, and their visibility is not changed
        /// here. For example, item.A3.MinValue 3 and MaxValue 10 give A3RangeValidator the range 3
        /// to 10.
        /// </summary>
        private void Validate( ConnectorGeometry item )
        {
            new BaseConnectionModule.BusinessObjects.Settings( );

            if ( item.A1.DisableValidation )
            {
                SetA1Collapsed( true );
            }
            else
            {
                SetA1Collapsed( false );
                // Bounds are copied in again on every call, so later changes to the item's limits
                // show up only when a trigger reruns this method.
                A1RangeValidator.MinimumValue = item.A1.MinValue;
                A1RangeValidator.MaximumValue = item.A1.MaxValue;
                A1RangeValidator.ErrorMessage = BoltedConnectionModule.Resources.TimberTimber.ConnectorsTabs.GeometryErrorMessage;
            }

            if ( item.A2.DisableValidation )
            {
                SetA2Collapsed( true );
            }
            else
            {
                SetA2Collapsed( false );
                A2RangeValidator.MinimumValue = item.A2.MinValue;
                A2RangeValidator.MaximumValue = item.A2.MaxValue;
                A2RangeValidator.ErrorMessage = BoltedConnectionModule.Resources.TimberTimber.ConnectorsTabs.GeometryErrorMessage;
            }

            A3RangeValidator.MinimumValue = item.A3.MinValue;
            A3RangeValidator.MaximumValue = item.A3.MaxValue;
            A3RangeValidator.ErrorMessage = BoltedConnectionModule.Resources.TimberTimber.ConnectorsTabs.GeometryErrorMessage;

            A4RangeValidator.MinimumValue = item.A4.MinValue;
            A4RangeValidator.MaximumValue = item.A4.MaxValue;
            A4RangeValidator.ErrorMessage = BoltedConnectionModule.Resources.TimberTimber.ConnectorsTabs.GeometryErrorMessage;
        }

        /// <summary>
        /// Lets the owning code refresh validators and row visibility after changing the item by
        /// means that raise none of the hooked events.
        /// </summary>
        internal void Revalidate( )
        {
            ConnectorGeometry item;

            item = this.DataContext as ConnectorGeometry;

            if ( item != null )
            {
                this.Validate( item );
            }
        }

        /// <summary>
        /// Validate never calls this, so the a3 row changes visibility only when code holding this
        /// control calls it. true collapses the a3 elements and false shows them.
        /// </summary>
        internal void SetA3Collapsed( bool value )
        {
            a3Min.Visibility = value ? Visibility.Collapsed : Visibility.Visible;
            A3.Visibility = value ? Visibility.Collapsed : Visibility.Visible;
            a3.Visibility = value ? Visibility.Collapsed : Visibility.Visible;
            un3.Visibility = value ? Visibility.Collapsed : Visibility.Visible;
            eq3.Visibility = value ? Visibility.Collapsed : Visibility.Visible;
            lt31.Visibility = value ? Visibility.Collapsed : Visibility.Visible;
            lt32.Visibility = value ? Visibility.Collapsed : Visibility.Visible;
            a3Desc.Visibility = value ? Visibility.Collapsed : Visibility.Visible;
        }
    }
}
