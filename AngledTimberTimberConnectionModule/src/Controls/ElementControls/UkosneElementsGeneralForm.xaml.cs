/*
 * Constructor-only setup for the general element form: labels the two element-length inputs with a
 * symbol and a unit-formatted index, and labels the angle input with an italic alpha. It attaches
 * range validators, with lengths checked against CommonRanges.LdMin to LdMax in the element
 * section unit and the angle against the element angle limits.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using BaseConnectionModule;
using BaseConnectionModule.BusinessObjects;
using BIMCommonUtils.Controls;
using BaseConnectionModule.Resources;
using AngledTimberTimberConnectionModule.Resources.ForcesControls;

namespace AngledTimberTimberConnectionModule.Controls.ElementControls
{
    public partial class UkosneElementsGeneralForm : UserControl
    {
        public UkosneElementsGeneralForm()
        {
            InitializeComponent();
            this.ElementLength1.MainText = AngledTimberTimberConnectionModule.Resources.ElementControls.ElementLengthSymbol;
            // The length index format gets the section unit name filled into its placeholder.
            this.ElementLength1.BottomText = string.Format(AngledTimberTimberConnectionModule.Resources.ElementControls.ElementLengthIndex, UnitNames.ElementSectionUnit);

            Utils.SetUpValidation(Ld1RangeValidator, UnitNames.ElementSectionUnit, CommonRanges.LdMin,
                CommonRanges.LdMax);
            this.ElementLength2.MainText = AngledTimberTimberConnectionModule.Resources.ElementControls.ElementLengthSymbol;

            this.ElementLength2.BottomText = string.Format(AngledTimberTimberConnectionModule.Resources.ElementControls.ElementLengthIndex, UnitNames.ElementSectionUnit);

            Utils.SetUpValidation(Ld2RangeValidator, UnitNames.ElementSectionUnit, CommonRanges.LdMin,
                CommonRanges.LdMax);

            // With no arguments, Format returns the text with doubled braces unescaped and throws
            // a FormatException if it holds a placeholder.
            ALPHA.MainText = String.Format(AngularForceIndexStrings.alpha);
            ALPHA.MainTextFont = new FontFamily(AngularForceIndexStrings.fontTimesItalic);

            Utils.SetUpValidation(AngleValidator, UnitNames.AngleUnit, CommonRanges.ElementAngleMin,
                CommonRanges.ElementAngleMax);

            new Settings();
        }

    }
}
