/*
 * Binds an InternalForces data context to two indexed force controls and to the My1 and
 * KmodControl children, and clears them when the context is null or of another type. Value-change
 * events from F1, F2 and My1 are each routed to a single private OnPropertyChanged hook in this
 * control.
 */
using System;
using BaseConnectionModule.BusinessObjects.Forces;
using BaseConnectionModule.CommonControls.ForcesControls;
using System.Windows;

namespace AngledTimberTimberConnectionModule.Controls.ForcesControls
{
    /// <summary>
    /// Interaction logic for AngledForces.xaml
    /// </summary>
    public partial class AngledForces
    {
        public AngledForces()
        {
            InitializeComponent();
            this.DataContextChanged += DataContextUpdated;

            My1.BottomIdex = "";

            // The lambda parameters are ignored. All three controls call the same hook, so it
            // cannot tell which value changed.
            F1.OnValueChanged +=
                (e, t) => { this.OnPropertyChanged(); };
            F2.OnValueChanged +=
                (e, t) => { this.OnPropertyChanged(); };
            My1.OnValueChanged +=
                (e, t) => { this.OnPropertyChanged(); };
        }

        private void OnPropertyChanged()
        {

        }

        private void DataContextUpdated(object sender, DependencyPropertyChangedEventArgs e)
        {
            InternalForces forces = DataContext as InternalForces;

            if (forces == null)
            {
                F1.DataContext = null;
                F2.DataContext = null;
                My1.DataContext = null;
                KmodControl.DataContext = null;
            }
            else
            {
                F1.Forces = forces;
                F1.Index = 0;
                // Needs NVForces to hold at least two entries. Entry 0 feeds F1 and entry 1 feeds
                // F2.
                F1.DataContext = forces.NVForces[0];

                F2.Index = 1;
                F2.Forces = forces;
                F2.DataContext = forces.NVForces[1];

                My1.Forces = forces;
                My1.DataContext = forces;

                KmodControl.DataContext = forces;
            }
        }
        public void SetKmodStyle()
        {
            KmodControl.SetKmodStyle();
        }
    }
}
