/*
 * Hosts a WPF tab whose markup is loaded from a XAML resource and whose four child controls reach
 * their fields through Connect. When the tab's data context becomes a ThreeTrussForcesProxy, the
 * handler gives each of the three NDefinition controls the shared VerifyForces callback, an index,
 * the whole proxy and its own sub-forces object. The Kmod control receives the proxy itself. Any
 * other data context clears all four children, and RefreshForces replays this handler by resetting
 * the context.
 */
namespace TrussConnectionModule.Controls.ForcesControls
{
    using static BaseConnectionModule.BusinessObjects.Validators.ForcesValidatorRule;
    using BaseConnectionModule.CommonControls.ForcesControls;
    using System;
    using System.CodeDom.Compiler;
    using System.ComponentModel;
    using System.Diagnostics;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Markup;
    using System.Windows.Media.Animation;
    using System.Runtime.CompilerServices;

    public class ThreeElementTrussForcesTab : UserControl, IComponentConnector
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public ThreeElementTrussForcesTab()
        {
            // InitializeComponent must run first, because the child fields stay null until loading
            // the markup assigns them through Connect.
            this.InitializeComponent();
            this.N1.NLabelBottomText = "L₀=";
            this.N2.NLabelBottomText = "L₁=";
            this.N3.NLabelBottomText = "N3Label";
            // The children stay unbound until a data context arrives and this handler runs.
            base.DataContextChanged += new DependencyPropertyChangedEventHandler(this.FourElementTrussForcesTab_DataContextChanged);
        }

        /// <summary>
        /// Returns true only when every entry other than key has an NForce that ComplexEq matches
        /// to 0.0. A null or non-proxy data context, or an empty dictionary, also yields true.
        /// Example: with keys A and B, VerifyForces("A") checks only B.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool VerifyForces(string key)
        {
            bool flag = true;
            TrussConnectionModule.BusinessObjects.Forces.ThreeTrussForcesProxy dataContext = this.DataContext as TrussConnectionModule.BusinessObjects.Forces.ThreeTrussForcesProxy;
            if (dataContext != null)
            {
                foreach (string str in dataContext.ForcesDictionary.Keys)
                {
                    if (key != str)
                    {
                        // Because of &=, the result stays false once any entry fails.
                        flag &= BIMCommonUtils.ValueConversionUtils.ComplexEq((double) dataContext.ForcesDictionary[str].NForce, 0.0);
                    }
                }
            }
            return flag;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected void FourElementTrussForcesTab_DataContextChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            TrussConnectionModule.BusinessObjects.Forces.ThreeTrussForcesProxy newValue = e.NewValue as TrussConnectionModule.BusinessObjects.Forces.ThreeTrussForcesProxy;
            if (newValue != null)
            {
                // Each control gets the same callback and the whole proxy, plus an Index of 0, 1
                // or 2 and its own sub-forces object as DataContext.
                this.N1.VerificationFuntion = new VerifyCollectionDelegate(this.VerifyForces);
                this.N1.Index = 0;
                this.N1.Forces = newValue;
                this.N1.PropertyName = "N₁,d";
                this.N1.DataContext = newValue.N1Forces;
                this.N2.VerificationFuntion = new VerifyCollectionDelegate(this.VerifyForces);
                this.N2.Index = 1;
                this.N2.Forces = newValue;
                this.N2.DataContext = newValue.N2Forces;
                this.N2.PropertyName = "N₂,d";
                this.N3.VerificationFuntion = new VerifyCollectionDelegate(this.VerifyForces);
                this.N3.Index = 2;
                this.N3.Forces = newValue;
                this.N3.PropertyName = "N₃,d";
                this.N3.DataContext = newValue.N3Forces;
                // Kmod binds to the proxy itself rather than to one sub-forces object.
                this.Kmod.DataContext = newValue;
            }
            else
            {
                // This branch runs for null or any non-proxy value, so forces from an earlier
                // context are not left bound.
                this.N1.DataContext = null;
                this.N2.DataContext = null;
                this.N3.DataContext = null;
                this.Kmod.DataContext = null;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal void SetKmodStyle()
        {
            this.Kmod.SetKmodStyle();
        }

        /// <summary>
        /// Binds the controls again to the current forces, so values changed elsewhere are shown.
        /// </summary>
        internal void RefreshForces()
        {
            object data = this.DataContext;
            // Passing through null makes WPF raise DataContextChanged twice, clearing and then
            // rebinding. Assigning the same object again would raise no change at all.
            this.DataContext = null;
            this.DataContext = data;
        }

        [DebuggerNonUserCode, EditorBrowsable(EditorBrowsableState.Never), GeneratedCode("PresentationBuildTasks", "4.0.0.0"), MethodImpl(MethodImplOptions.NoInlining)]
        void IComponentConnector.Connect(int connectionId, object target)
        {
            // Ids 1 to 4 match the four named elements in the markup, in that order.
            switch (connectionId)
            {
                case 1:
                    this.N1 = (NDefinition) target;
                    return;

                case 2:
                    this.N2 = (NDefinition) target;
                    return;

                case 3:
                    this.N3 = (NDefinition) target;
                    return;

                case 4:
                    this.Kmod = (KmodDefinition) target;
                    return;
            }
            // Any id outside 1 to 4 falls through to here and marks the content as loaded.
            this._contentLoaded = true;
        }

        /// <summary>
        /// Loads the markup at most once. The flag is set before LoadComponent, so a repeated call
        /// does nothing.
        /// </summary>
        [DebuggerNonUserCode, GeneratedCode("PresentationBuildTasks", "4.0.0.0"), MethodImpl(MethodImplOptions.NoInlining)]
        public void InitializeComponent()
        {
            if (!this._contentLoaded)
            {
                this._contentLoaded = true;
                Uri uri = new Uri("/TrussConnectionModule;component/src/controls/forcescontrols/threeelementtrussforcestab.xaml", UriKind.Relative);
                Application.LoadComponent(this, uri);
            }
        }

        internal NDefinition N1;
        internal NDefinition N2;
        internal NDefinition N3;
        internal KmodDefinition Kmod;
        private bool _contentLoaded;
    }
}
