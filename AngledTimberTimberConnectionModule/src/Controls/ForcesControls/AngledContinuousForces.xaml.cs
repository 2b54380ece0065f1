/*
 * Splits an InternalForces data context across child force controls. Whenever the DataContext
 * changes, each of the three F controls gets the whole object, its own index and the matching
 * NVForces entry, while My1 and KmodControl get the whole object. A null context, or one of
 * another type, clears all five children.
 */
using System;
using BaseConnectionModule.BusinessObjects.Forces;
using BaseConnectionModule.CommonControls.ForcesControls;
using System.Windows;

namespace AngledTimberTimberConnectionModule.Controls.ForcesControls
{
    /// <summary>
    /// Interaction logic for AngledContinuousForces.xaml
    /// </summary>
    public partial class AngledContinuousForces
    {
        public AngledContinuousForces()
        {
            InitializeComponent();

            this.DataContextChanged += DataContextUpdated;

            My1.BottomIdex = "";
        }

        private void DataContextUpdated(object sender, DependencyPropertyChangedEventArgs e)
        {
            InternalForces forces = DataContext as InternalForces;

            // The as cast yields null for any other type, so a wrong context type is handled the
            // same as no context.
            if (forces == null)
            {
                F1.DataContext = null;
                F2.DataContext = null;
                F3.DataContext = null;
                My1.DataContext = null;
                KmodControl.DataContext = null;
            }
            else
            {
                F1.Forces = forces;
                F1.Index = 0;
                // Indexing assumes NVForces holds at least three entries. A shorter list throws
                // here when the context is set.
                F1.DataContext = forces.NVForces[0];

                F2.Forces = forces;
                F2.Index = 1;
                F2.DataContext = forces.NVForces[1];

                F3.Forces = forces;
                F3.Index = 2;
                F3.DataContext = forces.NVForces[2];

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
