/*
 * A WPF user control that hosts a PositionOfConnectors child and passes on to it its logic object,
 * data context, initialization and the activate-all button click. The constructor loads the XAML
 * first. Its Connect callback fills the element fields and hooks the handlers, so
 * positionOfConnectors exists before the data context handler or the Logic setter uses it. Two
 * bound text blocks report target updates to a handler that sets Ex and Ez again on the child's
 * connector type.
 */
namespace BaseConnectionModule.CommonControls
{
	using System;
	using System.Windows;
	using System.Windows.Controls;
	using System.Windows.Data;
	using System.Windows.Markup;
	using BaseConnectionModule.Resources;

	public class PositionOfConnectorsLayout : UserControl, IComponentConnector
	{
        /// <summary>
        /// Starts with its own instance so Logic never reads null at first, but this instance
        /// reaches the child only when the setter runs.
        /// </summary>
        private PositionOfConnectorsLayoutLogic _logic = new PositionOfConnectorsLayoutLogic();

        public PositionOfConnectorsLayoutLogic Logic
        {
            get { return _logic; }
            set
            {
                // The child gets the same instance, so both controls share one logic object. The
                // setter needs positionOfConnectors, which exists only after InitializeComponent.
                _logic = value;
                positionOfConnectors.Logic = _logic;
            }
        }


        #region COMPONENT CONSTRUCTOR
        public PositionOfConnectorsLayout()
        {
            {
                InitializeComponent();
                // Each change of this control's data context is copied onto the child, and
                // onTextBoxTargetUpdated later reads the connection data back from the child.
                this.DataContextChanged += (sender, e) => {
                    positionOfConnectors.DataContext = this.DataContext;
                };
            }
        }
        #endregion COMPONENT CONSTRUCTOR

        public void Initialize()
        {
            positionOfConnectors.Initialize();
        }

        public void SetAppropriateIndexes(string index)
        {
            myadName.BottomText = string.Format("", CommonStrings.MyadIndex, index);
            exName.BottomText = string.Format("", CommonStrings.xIndex, index);
            ezName.BottomText = string.Format("", CommonStrings.zIndex, index);
        }

        #region COMPONENT EVENT HANDLERS

		private void onTextBoxTargetUpdated(object sender, DataTransferEventArgs args) {
            // Returns quietly when the child's data context is not a ConnectionData, including
            // before any context is set.
            var connectionData = positionOfConnectors.DataContext as BusinessObjects.ConnectionData;
            if (connectionData == null) return;

            var connectionType = (BusinessObjects.Connectors.ConnectorType)connectionData.ConnectionType;
            if (connectionType == null) return;
            // Assigning each value to itself runs the Ex and Ez setters again with their current
            // values each time a bound text block updates.
            connectionType.Ex = connectionType.Ex;
            connectionType.Ez = connectionType.Ez;
		}

		private void onPositionOfConnectorsActivateAllConnectors(object sender, RoutedEventArgs args) {
            positionOfConnectors.ActivateAllConnectors();
		}

		#endregion COMPONENT EVENT HANDLERS

		#region COMPONENT METHODS
		/// <summary>
		/// The _contentLoaded flag makes repeat calls do nothing. LoadComponent parses the XAML and
		/// calls Connect once for each element that has an id.
		/// </summary>
		public void InitializeComponent()
		{
            if (_contentLoaded)
            {
                return;
            }
            _contentLoaded = true;
            Application.LoadComponent(this, new System.Uri("/BaseConnectionModule;component/src/baseconnectionmodule/commoncontrols/positionofconnectorslayout.xaml", System.UriKind.Relative));
		}

		void IComponentConnector.Connect(int connectionId, object target)
		{
			// Ids follow the XAML. Most store an element in its field, ids 8 and 11 only hook
			// TargetUpdated on unnamed text blocks, and id 12 does both for the button.
			switch (connectionId)
			{
			case 1:
			{
				positionOfConnectorsLayout = (PositionOfConnectorsLayout)(target);
				return;
			}
			case 2:
			{
				gridPositionLayout = ((System.Windows.Controls.Grid)(target));
				return;
			}
			case 3:
			{
				positionOfConnectors = ((BaseConnectionModule.CommonControls.PositionOfConnectors)(target));
				return;
			}
			case 4:
			{
				exName = ((BIMCommonUtils.Controls.BIMParameterTextBlock)(target));
				return;
			}
			case 5:
			{
				BIMTextBox_eX = ((BIMCommonUtils.Controls.BIMTextBox)(target));
				return;
			}
			case 6:
			{
				ezName = ((BIMCommonUtils.Controls.BIMParameterTextBlock)(target));
				return;
			}
			case 7:
			{
				BIMTextBox_eY = ((BIMCommonUtils.Controls.BIMTextBox)(target));
				return;
			}
			case 8:
			{
				((System.Windows.Controls.TextBlock)(target)).TargetUpdated += onTextBoxTargetUpdated;
				return;
			}
			case 9:
			{
				myadName = ((BIMCommonUtils.Controls.BIMParameterTextBlock)(target));
				return;
			}
			case 10:
			{
				BIMTextBox_Myd = ((BIMCommonUtils.Controls.BIMTextBox)(target));
				return;
			}
			case 11:
			{
				((System.Windows.Controls.TextBlock)(target)).TargetUpdated += onTextBoxTargetUpdated;
				return;
			}
			case 12:
			{
				buttonActivateAllConnectors = ((System.Windows.Controls.Button)(target));
				buttonActivateAllConnectors.Click += onPositionOfConnectorsActivateAllConnectors;
				return;
			}
			}
			this._contentLoaded = true;
		}
		#endregion COMPONENT METHODS

		#region COMPONENT FIELDS
		internal PositionOfConnectorsLayout positionOfConnectorsLayout;
		internal System.Windows.Controls.Grid gridPositionLayout;
		internal BaseConnectionModule.CommonControls.PositionOfConnectors positionOfConnectors;
		internal BIMCommonUtils.Controls.BIMParameterTextBlock exName;
		internal BIMCommonUtils.Controls.BIMTextBox BIMTextBox_eX;
		internal BIMCommonUtils.Controls.BIMParameterTextBlock ezName;
		internal BIMCommonUtils.Controls.BIMTextBox BIMTextBox_eY;
		internal BIMCommonUtils.Controls.BIMParameterTextBlock myadName;
		internal BIMCommonUtils.Controls.BIMTextBox BIMTextBox_Myd;
		internal System.Windows.Controls.Button buttonActivateAllConnectors;
		private bool _contentLoaded;
		#endregion COMPONENT FIELDS
    }
}
