/*
 * Declares an empty subclass of TimberTimberConnection in the pinned module, so all of its members
 * and state come from TimberTimberConnection. No constructor is declared, so C# supplies a public
 * parameterless one that calls the base class's parameterless constructor, and
 * TimberTimberConnection must provide one.
 */
using System.Windows;
using System.Windows.Interop;
using System.Windows.Media.Media3D;
using System.Windows.Controls;
using System.Windows.Markup;

using BaseConnectionModule;
using BaseConnectionModule.Enums;
using BaseConnectionModule.Events;
using BaseConnectionModule.View;
using BaseConnectionModule.ViewModel;
using BaseConnectionModule.BusinessObjects.Components;
using BaseConnectionModule.BusinessObjects.Components.Plates;
using BaseConnectionModule.BusinessObjects.Components.Nuts;
using BaseConnectionModule.BusinessObjects.Components.Holes;
using BaseConnectionModule.BusinessObjects.Components.Holes.Templates;
using BaseConnectionModule.BusinessObjects.Components.Plates.Templates.ValueTypes;
using BaseConnectionModule.BusinessObjects.Components.Plates.Templates.Points;

using BaseConnectionModule.BusinessObjects.Components.Screws;

using BaseConnectionModule.BusinessObjects;
using BaseConnectionModule.BusinessObjects.Components.Plates.Templates.Lines;
using BaseConnectionModule.Utils;
using BaseConnectionModule.BusinessObjects.SGObjectFactories;
using Point = System.Windows.Point;
using Line = System.Windows.Media.Media3D.LineGeometry3D;

namespace PinnedConnectionModule
{
    /// <summary>
    /// The deck-timber variant passes a group and a norm to its base, but this class passes
    /// nothing. Any group or norm an instance holds is whatever the base parameterless constructor
    /// sets.
    /// </summary>
    public class PinnedTimberTimberConnectionConnection : TimberTimberConnection
    {
    }
}
