/*
 * Shows a chosen set of capacity result panels inside the HOST panel. Boolean flags pick which
 * panels appear, but they take effect only when BuildControl runs. BuildControl discards the old
 * panels and builds new ones, so set the flags before calling it. A DataContext change is pushed
 * down to every panel already in HOST, and SetAnStyle forwards to each panel that implements
 * IAnEditable.
 */
using BaseConnectionModule.CommonControls.ResultsControls.Components;
using System.Windows;
using System.Windows.Controls;

namespace BaseConnectionModule.CommonControls.ResultsControls
{
    public partial class ElementResult : UserControl
    {
        /// <summary>
        /// The stress-based stretching and shearing panels are on by default and the other six
        /// flags start false, so a new control that only calls BuildControl shows just those two
        /// panels.
        /// </summary>
        private bool shearingStress = true;
        private bool stretchingStress = true;
        private bool shearingSteel;
        private bool stretchingForces;
        private bool blockShearing;
        private bool cracking;
        private bool bending;
        private bool compressing;

        public bool ShearingStress
        {
            get { return shearingStress; }
            set { shearingStress = value; }
        }

        public bool StretchingStress
        {
            get { return stretchingStress; }
            set { stretchingStress = value; }
        }

        public bool ShearingSteel
        {
            get { return shearingSteel; }
            set { shearingSteel = value; }
        }

        public bool StretchingForces
        {
            get { return stretchingForces; }
            set { stretchingForces = value; }
        }

        public bool BlockShearing
        {
            get { return blockShearing; }
            set { blockShearing = value; }
        }

        public bool Cracking
        {
            get { return cracking; }
            set { cracking = value; }
        }

        public bool Bending
        {
            get { return bending; }
            set { bending = value; }
        }

        public bool Compressing
        {
            get { return compressing; }
            set { compressing = value; }
        }

        public ElementResult()
        {
            InitializeComponent();
            DataContextChanged += OnDataContextChanged;
        }

        public void BuildControl()
        {
            // Clearing first keeps repeated calls from stacking duplicate panels.
            HOST.Children.Clear();

            // Panels are added in this fixed order, not in the order the flags are declared; for
            // example, with Cracking and Compressing both set, Compressing appears above Cracking.
            if (StretchingStress)
            {
                HOST.Children.Add(new StretchingCapacityResultsStress());
            }

            if (StretchingForces)
            {
                HOST.Children.Add(new StretchingForcesCapacityResult());
            }

            if (Compressing)
            {
                HOST.Children.Add(new CompressingCapacityResults());
            }

            if (ShearingStress)
            {
                HOST.Children.Add(new ShearingCapacityResultsStress());
            }

            if (ShearingSteel)
            {
                HOST.Children.Add(new SteelShearingCapacityResults());
            }
            if (BlockShearing)
            {
                HOST.Children.Add(new BlockShearingCapacityResults());
            }
            if (Bending)
            {
                HOST.Children.Add(new BendingCapacityResults());
            }
            if (Cracking)
            {
                HOST.Children.Add(new CrackingCapacityResults());
            }
        }

        private void OnDataContextChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            // The foreach casts each child to UserControl, so HOST must hold only UserControls.
            // Panels that BuildControl adds later get no copy from this handler until the next
            // DataContext change.
            foreach (UserControl element in HOST.Children)
            {
                element.DataContext = DataContext;
            }
        }

        public void SetAnStyle()
        {
            foreach (UserControl element in HOST.Children)
            {
                IAnEditable anEdit = element as IAnEditable;

                // Panels without IAnEditable are skipped rather than treated as an error.
                if (anEdit == null)
                    continue;

                anEdit.SetAnStyle();
            }
        }
    }
}
