/*
 * A WPF user control that shows the bending capacity check for an ElementResults data context. It
 * titles the panel with the element's index and hides the whole panel when the context is of
 * another type or the check result is NA. InitializeComponent loads the XAML and Connect fills
 * MAINPANEL and the title field, so both exist before the data context handler runs.
 */
namespace BaseConnectionModule.CommonControls.ResultsControls.Components
{
	using System;
	using System.Windows;
	using System.Windows.Controls;
	using System.Windows.Markup;
	using BusinessObjects.Results;

	public class BendingCapacityResults : UserControl, IComponentConnector {

        #region COMPONENT CONSTRUCTOR
        public BendingCapacityResults()
        {
            {
                InitializeComponent();
                this.DataContextChanged += (sender, e) => {
					ElementResults results = this.DataContext as ElementResults;
					// A null context or a context of any other type collapses the panel and leaves
					// the title as it was.
					if (results == null)
					{
						this.MAINPANEL.Visibility = System.Windows.Visibility.Collapsed;
						return;
					}
                    // The index is placed into the localized title format, so each element's panel
                    // names its own index.
                    NosnoscNaZginanieTitle.Text = string.Format(BaseConnectionModule.Resources.ResultsVerificationForm.NosnoscNaZginanie, results.Index);
                    // A result of NA means the check does not apply, so the panel is hidden. Any
                    // other result shows it again.
                    if (results.bendingCapacityResult.Result == Enums.ConnectionResultEnum.NA)
                        this.MAINPANEL.Visibility = System.Windows.Visibility.Collapsed;
                    else
                        this.MAINPANEL.Visibility = System.Windows.Visibility.Visible;

                };
            }
        }
        #endregion COMPONENT CONSTRUCTOR

		#region COMPONENT METHODS

		public void InitializeComponent()
		{
            if (_contentLoaded)
            {
                return;
            }
            _contentLoaded = true;
            Application.LoadComponent(this, new System.Uri("/BaseConnectionModule;component/src/baseconnectionmodule/commoncontrols/resultscontrols/components/bendingcapacityresult.xaml", System.UriKind.Relative));
		}

		void IComponentConnector.Connect(int connectionId, object target)
		{
			switch (connectionId)
			{
			case 1:
			{
				MAINPANEL = (System.Windows.Controls.DockPanel)(target);
				return;
			}
			case 2:
			{
				NosnoscNaZginanieTitle = ((System.Windows.Controls.TextBlock)(target));
				return;
			}
			}
			this._contentLoaded = true;
		}
		#endregion COMPONENT METHODS

        #region COMPONENT FIELDS
        internal System.Windows.Controls.DockPanel MAINPANEL;
        internal System.Windows.Controls.TextBlock NosnoscNaZginanieTitle;
        private bool _contentLoaded;
        #endregion COMPONENT FIELDS
    }
}
