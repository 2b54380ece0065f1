/*
 * Geometry for plate-deck bolted connectors. It adds two Range values, A32 and A42, to the base
 * ConnectorGeometry. Each setter stores the value, then raises change notification under its
 * property name.
 */
using System;
using BaseConnectionModule.BusinessObjects;
using BaseConnectionModule.BusinessObjects.Connectors;

namespace BoltedConnectionModule.BusinessObjects.Connectors
{
  public class PlateDeckConnectorGeometry : ConnectorGeometry
  {
    private Range a32;
    private Range a42;

    public Range A32
    {
      get 
      {
        return a32;
      }
      set 
      {
        a32 = value;
        // Notification is raised on every assignment, even when the same Range is assigned again.
        NotifyPropertyChanged("A32");
      }
    }

    public Range A42
    {
      get 
      {
        return a42;
      }
      set 
      {
        a42 = value;
        NotifyPropertyChanged("A42");
      }
    }
  }
}
