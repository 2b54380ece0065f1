/*
 * Shows a master geometry editor and two slave editors, a regular one and a continuous one, each
 * bound to one entry of a ConnectionData's ConnectionGeometry list chosen by index. When the
 * DataContext becomes a ConnectionData, the master gets the entry at MasterGeometryIndex and both
 * slave views share the entry at SlaveGeometryIndex. Any other DataContext clears all three.
 * Changing an index does not rebind, so indices must be set before the DataContext changes. The
 * internal methods pass selection, refresh and state calls on to the child views.
 */
using BaseConnectionModule.BusinessObjects;
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Controls;

namespace BoltedConnectionModule.Controls.Angled
{
  public partial class AngledConnectorsGeometry : UserControl
  {
    /// <summary>
    /// Starts at 0, so with the default slave index of 1 the master binds ConnectionGeometry[0] and
    /// the slaves bind ConnectionGeometry[1].
    /// </summary>
    private int masterGeometryIndex;
    private int slaveGeometryIndex;

    [MethodImpl(MethodImplOptions.NoInlining)]
    public AngledConnectorsGeometry()
    {
      this.slaveGeometryIndex = 1;
      AngledConnectorsGeometry.PrepareInstance(this);
      this.InitializeComponent();
      this.DataContextChanged += new DependencyPropertyChangedEventHandler(this.OnDataContextChanged);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void Initialize(bool continous)
    {
      // Only visibility changes, and both slave views keep the same data, so switching modes keeps
      // the bound values.
      if (continous)
      {
        this.SlaveGeometry.Visibility = Visibility.Collapsed;
        this.SlaveContGeometry.Visibility = Visibility.Visible;
      }
      else
      {
        this.SlaveContGeometry.Visibility = Visibility.Collapsed;
        this.SlaveGeometry.Visibility = Visibility.Visible;
      }
    }

    public int MasterGeometryIndex
    {
      [MethodImpl(MethodImplOptions.NoInlining)] get
      {
        return this.masterGeometryIndex;
      }
      [MethodImpl(MethodImplOptions.NoInlining)] set
      {
        this.masterGeometryIndex = value;
      }
    }

    public int SlaveGeometryIndex
    {
      [MethodImpl(MethodImplOptions.NoInlining)] get
      {
        return this.slaveGeometryIndex;
      }
      [MethodImpl(MethodImplOptions.NoInlining)] set
      {
        this.slaveGeometryIndex = value;
      }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private void OnDataContextChanged(object sender, DependencyPropertyChangedEventArgs e)
    {
      ConnectionData data = this.DataContext as ConnectionData;
      if (data == null)
      {
        this.MasterGeometry.DataContext = null;
        this.SlaveGeometry.DataContext = null;
        this.SlaveContGeometry.DataContext = null;
      }
      else
      {
        // Indices are not range-checked, so the list needs more entries than the larger index; the
        // defaults need at least two.
        this.MasterGeometry.DataContext = data.ConnectionGeometry[this.MasterGeometryIndex];
        this.SlaveGeometry.DataContext = data.ConnectionGeometry[this.SlaveGeometryIndex];
        this.SlaveContGeometry.DataContext = data.ConnectionGeometry[this.SlaveGeometryIndex];
      }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal void SetSelection(string selection)
    {
      this.MasterGeometry.CouplerNameChanged(selection);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal void SetSlaveSelection(string selection)
    {
      // Both slave views get the selection and are disabled, so whichever one is visible shows it.
      this.SlaveGeometry.SetMemberName(selection);
      this.SlaveGeometry.DisableControl(true);
      this.SlaveContGeometry.RenderLabels(selection);
      this.SlaveContGeometry.DisableControl(true);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal void RefreshValues()
    {
      this.SlaveGeometry.Revalidate();
      this.SlaveContGeometry.RefreshValidation();
      this.MasterGeometry.UpdateFromDataContext();
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal void SetSlaveState(bool state)
    {
      // Only the regular slave view is affected; the continuous view ignores this state.
      this.SlaveGeometry.SetA3Collapsed(state);
    }
  }
}
