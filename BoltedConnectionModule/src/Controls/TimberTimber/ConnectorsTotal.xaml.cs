/*
 * Code-behind for a WPF control that keeps the range validators of its connector-count inputs (n,
 * n1, n2, each with a minimum and a maximum box) in step with the bound ConnectionData. Whenever
 * the data context changes or any of the six text boxes changes, AssignRanges copies the N1 and N2
 * limits from ConnectionGeneral into their validators and then calls AssignN to set up the N
 * validator. HideNMax shows or hides the maximum box and stores that choice in _nMaxVisible, which
 * decides the N error message. SetTexts fills the labels that depend on the element index.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Markup;
using BaseConnectionModule.BusinessObjects.Connectors;
using BIMCommonUtils.Texts;
using BoltedConnectionModule.Resources.TimberTimber;
using BIMCommonUtils.Converters.Units;
#region STANDARD USING
using System.Runtime.CompilerServices;

using System.Resources;
using System.Security.Cryptography;
using BaseConnectionModule.BusinessObjects;
using BIMCommonUtils;
using BIMCommonUtils.Validators;
#endregion

#pragma warning disable 1591

namespace BoltedConnectionModule.Controls.TimberTimber
{
    /// <summary>
    /// Interakční logika pro ConnectorsTotal.xaml
    /// </summary>
    public partial class ConnectorsTotal
    {
        /// <summary>
        /// Supplies the NoUnitInt display format used for every number written into the error
        /// messages.
        /// </summary>
        private Settings _setting;
        /// <summary>
        /// Starts true and is changed only by HideNMax; AssignRanges passes it on, so later edits
        /// keep the message chosen by the last HideNMax call.
        /// </summary>
        private bool _nMaxVisible;

        /// <summary>
        /// Each resource format receives elementIndex. When complex is false, only the four
        /// description texts change, so MinName, the three titles and nDesc keep their previous
        /// text. For example, SetTexts("2", true) also left-aligns MinName and puts "2" into every
        /// title.
        /// </summary>
        public void SetTexts(string elementIndex, bool complex)
        {
            if (complex)
            {
                MinName.Text = string.Format(ConnectorsTabs.ConnectorsTotalName, elementIndex, ConnectorsTabs.MIN);
                MinName.HorizontalAlignment = System.Windows.HorizontalAlignment.Left;

                n1Title.BottomText = string.Format(ConnectorsTabs.n1Index, elementIndex);
                n2Title.BottomText = string.Format(ConnectorsTabs.n2Index, elementIndex);
                nTitle.BottomText = string.Format(ConnectorsTabs.nIndex, elementIndex);

                nDesc.Text = string.Format(ConnectorsTabs.nDescComplex, elementIndex);
            }

            n1Desc.Text = string.Format(ConnectorsTabs.n1Desc, elementIndex);
            n2Desc.Text = string.Format(ConnectorsTabs.n2Desc, elementIndex);
            n1DescLrg.Text = string.Format(ConnectorsTabs.n1DescLrg, elementIndex);
            n2DescLrg.Text = string.Format(ConnectorsTabs.n2DescLrg, elementIndex);
        }

        public ConnectorsTotal()
        {
            InitializeComponent();
            // Fills the labels with index "1" in non-complex form until a caller supplies the real
            // index.
            SetTexts("1", false);

            // Any edit re-reads the limits from the data, so the validators follow limits that
            // change while the user types.
            nMin.TextChanged += TextBoxChanged;
            nMax.TextChanged += TextBoxChanged;
            n1Min.TextChanged += TextBoxChanged;
            n1Max.TextChanged += TextBoxChanged;
            n2Min.TextChanged += TextBoxChanged;
            n2Max.TextChanged += TextBoxChanged;

            DataContextChanged += ConnectorsTotalDataContextChanged;

            _setting = new Settings();
            _nMaxVisible = true;
        }

        private void TextBoxChanged(object sender, TextChangedEventArgs e)
        {
            // Does nothing when DataContext is null or is not a ConnectionData.
            if(DataContext is ConnectionData conData)
                AssignRanges(conData.ConnectionGeneral);
            
        }

        private void ConnectorsTotalDataContextChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            if (DataContext is ConnectionData conData)
                AssignRanges(conData.ConnectionGeneral);
        }

        private void AssignRanges(ConnectorGeneral data)
        {

            N1RangeValidator.MinimumValue = data.N1.MinValue;
            N1RangeValidator.MaximumValue = data.N1.MaxValue;
            N1RangeValidator.ErrorMessage = string.Format(ValidationMessages.ValueOutOfRange,
                data.N1.MinValue.GetDisplay(_setting.NoUnitInt),
                data.N1.MaxValue.GetDisplay(_setting.NoUnitInt));

            N2RangeValidator.MinimumValue = data.N2.MinValue;
            N2RangeValidator.MaximumValue = data.N2.MaxValue;
            N2RangeValidator.ErrorMessage = string.Format(ValidationMessages.ValueOutOfRange,
                data.N2.MinValue.GetDisplay(_setting.NoUnitInt),
                data.N2.MaxValue.GetDisplay(_setting.NoUnitInt));

            // Uses the stored visibility flag, so the N message matches whether the maximum box is
            // currently shown.
            AssignN(_nMaxVisible);

        }

        private void AssignN(bool nMaxVisible)
        {
            if (DataContext is ConnectionData conData)
            {
                // Writes into the bound data, not only into the validator. If MyForce plus Myad
                // equals zero under ComplexEq, N's minimum is set to 1, for example 0 + 0 with a
                // minimum of 2 gives 1. The write is skipped when the minimum already equals 1,
                // and it happens before the validator reads the minimum.
                if (ValueConversionUtils.ComplexEq(conData.Forces.MyForce + conData.Forces.Myad, 0))
                {
                    if (!ValueConversionUtils.ComplexEq(conData.ConnectionGeneral.N.MinValue, 1))
                        conData.ConnectionGeneral.N.MinValue = 1;
                }

                NRangeValidator.MinimumValue = conData.ConnectionGeneral.N.MinValue;
                NRangeValidator.MaximumValue = conData.ConnectionGeneral.N.MaxValue;

                // Both messages show only the minimum; the shown maximum box selects
                // ValueMinConnectors, and the hidden one selects ValueLargerOrEqual.
                if (nMaxVisible)
                {
                    NRangeValidator.ErrorMessage =
                        string.Format(ValidationMessages.ValueMinConnectors, conData.ConnectionGeneral.N.MinValue.GetDisplay(_setting.NoUnitInt));
                }
                else
                {
                    NRangeValidator.ErrorMessage = string.Format(ValidationMessages.ValueLargerOrEqual, 
                        conData.ConnectionGeneral.N.MinValue.GetDisplay(_setting.NoUnitInt));
                }
            }
        }

        public void HideNMax(bool value)
        {
            if (value)
            {
                // Hidden rather than Collapsed, so the layout keeps the space of the box and the
                // sign.
                nMax.Visibility = Visibility.Hidden;
                sign.Visibility = Visibility.Hidden;
                _nMaxVisible = false;
            }
            else
            {
                nMax.Visibility = Visibility.Visible;
                sign.Visibility = Visibility.Visible;
                _nMaxVisible = true;
            }

            // Refreshes the N message at once instead of waiting for the next edit or data-context
            // change.
            AssignN(_nMaxVisible);
        }

        /// <summary>
        /// Redraws the connector-count symbols with their fonts.
        /// </summary>
        public void SetTextsFont()
        {
            n1Title.SetStyles();
            n2Title.SetStyles();
            nTitle.SetStyles();
        }
    }
}
#pragma warning restore 1591
