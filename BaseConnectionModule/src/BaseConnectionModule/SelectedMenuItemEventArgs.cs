using System;
using BaseConnectionModule.Enums;

namespace BaseConnectionModule
{
  /// <summary>
  /// Event arguments, send to the thread that has to catch the menu creation process
  /// </summary>
  public class SelectedMenuItemEventArgs : EventArgs
  {
    /// <summary>
    /// Identifies the current selection
    /// </summary>
    public SelectionTypes CurrentSelection
    {
      // Created with the default constructor, this returns the default SelectionTypes value, since
      // nothing else assigns the field.
      get
      {
        return selectedItem;
      }
    }

    private SelectionTypes selectedItem;

    /// <summary>
    /// Default constructor
    /// </summary>
    public SelectedMenuItemEventArgs()
      : base()
    {
    }

    /// <summary>
    /// This constructor is used to for conditional showing menus for lists
    /// </summary>
    /// <param name="selecionType">the selected item type</param>
    public SelectedMenuItemEventArgs(SelectionTypes selecionType)
      : base()
    {
      // Set only here, so the selection stays fixed for the lifetime of the event arguments.
      this.selectedItem = selecionType;
    }
  }
}
