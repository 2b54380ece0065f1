namespace TrussConnectionModule.Controls.ResultsControls {
    
    
    /// <summary>
    /// TrussElementsElementResults
    /// </summary>
    public partial class TrussElementsElementResults : System.Windows.Controls.UserControl, System.Windows.Markup.IComponentConnector {

        /// <summary>
        /// Internal reference, use this to access runtime constructed components at runtime, by name. This will not include
        /// runtime constructed components, using NameScope references.
        /// </summary>
        internal BaseConnectionModule.CommonControls.ResultsControls.Components.StretchingCapacityResultsStress Element1Result;
        
        /// <summary>
        /// Internal reference, use this to access runtime constructed components at runtime, by name. This will not include
        /// runtime constructed components, using NameScope references.
        /// </summary>
        internal BaseConnectionModule.CommonControls.ResultsControls.Components.StretchingCapacityResultsStress Element2Result;
        
        /// <summary>
        /// Internal reference, use this to access runtime constructed components at runtime, by name. This will not include
        /// runtime constructed components, using NameScope references.
        /// </summary>
        internal BaseConnectionModule.CommonControls.ResultsControls.Components.StretchingCapacityResultsStress Element3Result;
        
        /// <summary>
        /// Internal reference, use this to access runtime constructed components at runtime, by name. This will not include
        /// runtime constructed components, using NameScope references.
        /// </summary>
        internal BaseConnectionModule.CommonControls.ResultsControls.Components.StretchingCapacityResultsStress Element4Result;
        
        private bool _contentLoaded;
        
        /// <summary>
        /// InitializeComponent
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [System.CodeDom.Compiler.GeneratedCodeAttribute("PresentationBuildTasks", "4.0.0.0")]
        public void InitializeComponent() {
            if (_contentLoaded) {
                return;
            }
            _contentLoaded = true;
            System.Uri resourceLocater = new System.Uri("/TrussConnectionModule;component/src/controls/resultscontrols/trusselementselem" +
                    "entresults.xaml", System.UriKind.Relative);
            
            #line 1 "..\..\..\Controls\ResultsControls\TrussElementsElementResults.xaml"
            System.Windows.Application.LoadComponent(this, resourceLocater);
            
            #line default
            #line hidden
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [System.CodeDom.Compiler.GeneratedCodeAttribute("PresentationBuildTasks", "4.0.0.0")]
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
        void System.Windows.Markup.IComponentConnector.Connect(int connectionId, object target) {
            switch (connectionId)
            {
            case 1:
            this.Element1Result = ((BaseConnectionModule.CommonControls.ResultsControls.Components.StretchingCapacityResultsStress)(target));
            return;
            case 2:
            this.Element2Result = ((BaseConnectionModule.CommonControls.ResultsControls.Components.StretchingCapacityResultsStress)(target));
            return;
            case 3:
            this.Element3Result = ((BaseConnectionModule.CommonControls.ResultsControls.Components.StretchingCapacityResultsStress)(target));
            return;
            case 4:
            this.Element4Result = ((BaseConnectionModule.CommonControls.ResultsControls.Components.StretchingCapacityResultsStress)(target));
            return;
            }
            this._contentLoaded = true;
        }
    }
}
