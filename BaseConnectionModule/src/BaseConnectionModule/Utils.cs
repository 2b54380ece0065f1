using BaseConnectionModule;
using System.Windows;
using System.Windows.Controls.Primitives;
using System.Windows.Controls;
using BIMCommonUtils.Converters.Units;
using BIMCommonUtils.Validators;

namespace BaseConnectionModule
{
  /// <summary>
  /// Utility class. Contains commonly used functions
  /// </summary>
  public class Utils : BIMCommonUtils.Utils
  {
    #region unit validation

    /// <summary>
    /// Show error in message box
    /// </summary>
    /// <param name="error">error text</param>
    public static void ShowErrorMessageBox(string error)
    {
      // The application name from resources is used as the caption so every error box shows the
      // same title.
      MessageBox.Show(error, Resources.CommonStrings.ApplicationName, MessageBoxButton.OK, MessageBoxImage.Error);
    }

    /// <summary>
    /// Shows error message about a missing report file
    /// </summary>
    /// <param name="reportName">name of the missing report</param>
    public static void ReportFileMissing(string reportName)
    {
      // The resource text must contain a {0} placeholder for the report name to appear in the
      // message.
      ShowErrorMessageBox(string.Format(
        Resources.CommonStrings.ReportFileMissing, reportName));
    }

    /// <summary>
    /// Sets units for validation rule
    /// </summary>
    /// <param name="rule">validation rule</param>
    /// <param name="unit">if MinimumValue or MaximumValue are in cm - must be cm (or some different)</param>
    /// <param name="min">minimum value</param>
    /// <param name="max">maximum value</param>
    public static void SetUpValidation(RangeValidationRule rule, string unit, double min, double max)
    {
      // A fresh Settings object is assigned on each call, replacing whatever settings the rule had
      // before.
      rule.Settings = new BusinessObjects.Settings();
      rule.MinimumValue = min;
      rule.MaximumValue = max;
      // Min and max are read in this unit group, so a min of 1 with a cm group means 1 cm.
      rule.UnitDefinitionGroupName = unit;
      // The rule runs after conversion, so it checks the converted value instead of the raw text.
      rule.ValidationStep = ValidationStep.ConvertedProposedValue;
    }

    /// <summary>
    /// Sets units for validation rule
    /// </summary>
    /// <param name="rule">validation rule</param>
    /// <param name="unit">if MinimumValue or MaximumValue are in cm - must be cm (or some different)</param>
    public static void SetUpValidation(RangeValidationRule rule, string unit)
    {
      // Limits are not touched here, so the rule keeps the minimum and maximum it already had.
      rule.Settings = new BusinessObjects.Settings();
      rule.UnitDefinitionGroupName = unit;
      rule.ValidationStep = ValidationStep.ConvertedProposedValue;
    }

    #endregion

  }
}
