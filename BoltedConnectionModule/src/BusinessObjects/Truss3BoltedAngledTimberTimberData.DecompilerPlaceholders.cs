using BaseConnectionModule.BusinessObjects;
using BaseConnectionModule.BusinessObjects.Connectors;
using BaseConnectionModule.BusinessObjects.Results;
using System;
using System.Runtime.Serialization;
using System.Runtime.CompilerServices;
using BoltedConnectionModule.BusinessObjects.Calculations.Truss;
using AngledTimberTimberConnectionModule.BusinessObjects.Elements;
using AngledTimberTimberConnectionModule.Enums;
using TrussConnectionModule.Enums;
using TrussConnectionModule.BusinessObjects.Calculations;

namespace BoltedConnectionModule.BusinessObjects
{
    [Serializable]
    public partial class Truss3BoltedAngledTimberTimberData : BoltedAngledTimberTimberData
    {
        #region Properties

        /// <summary>
        /// Side of the truss on which this member is placed.
        /// </summary>
        public SideEnum Side
        {
            // Side decides how geometry is kept in step: Left and Right derive the second
            // connector from the first, and Center defers to the base class.
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                side = value;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return side;
            }
        }

        /// <summary>
        /// Connection data of the center element.
        /// </summary>
        public ConnectionData CenterElement
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                centerElement = value;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return centerElement;
            }
        }

        #endregion

        #region Serialization/Deserialization

        /// <summary>
        /// TrussTimberData serialization.
        /// </summary>
        /// <param name="info">Object in which information will be stored.</param>
        /// <param name="context">Purpose of serialization.</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            base.GetObjectData(info, context);
            // Side is written after the base data under its own key, and reading it back needs
            // that same key. Truss4 relies on this override to keep Side.
            info.AddValue("<string 7220>", Side);
        }

        #endregion

        /// <summary>
        /// Gets the component type of this connection.
        /// </summary>
        /// <returns>The angled component type.</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override AngledTypeEnum GetComponentType()
        {
            return AngledTypeEnum.Truss3;
        }

        /// <summary>
        /// Following event handlers will be called when a certain change is made in the results:
        /// </summary>
        /// <param name="sender">Modified result element</param>
        /// <param name="propertyName">Name of the changed property</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void Results_OnResultElementModified(object sender, string propertyName)
        {
            // Senders that are not ElementResults skip recalculation but still raise the
            // notification at the end.
            ElementResults elementResults = sender as ElementResults;
            if (elementResults != null)
            {
                try
                {
                    string text = propertyName;
                    // The first property name recalculates only when UserDefinedAn is set, and the
                    // second only when it is clear, so one change triggers at most one
                    // recalculation.
                    if (text == "<string 7244>")
                    {
                        if (elementResults.UserDefinedAn)
                        {
                            // Only this Index value selects the second element. Any other value,
                            // including null, recalculates the first.
                            if (elementResults.Index == "<string 7282>")
                            {
                                calculations.CalculateEl2Results(this);
                            }
                            else
                            {
                                calculations.CalculateEl1Results(this);
                            }
                        }
                    }
                    else if (text == "<string 7252>")
                    {
                        if (!elementResults.UserDefinedAn)
                        {
                            if (elementResults.Index == "<string 7288>")
                            {
                                calculations.CalculateEl2Results(this);
                            }
                            else
                            {
                                calculations.CalculateEl1Results(this);
                            }
                        }
                    }
                }
                catch (Exception)
                {
                }
            }
            // Raised on every call, even when the sender was not ElementResults or the
            // recalculation threw.
            NotifyOnResultElementModified(sender, ConnectionIdentifier);
        }

        /// <summary>
        /// Synchronize geometry values of bolted member with ConectionGeometry Result elements
        /// </summary>
        /// <param name="sender">RangeResult element that has been changed</param>
        /// <param name="propertyName">Changed property of the RangeResult element</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void SynchronizeGeometryWithOtherGeometryTabs(ConnectorGeometry sender, string propertyName)
        {
            // Left and Right ignore sender and propertyName: any change rewrites both offsets of
            // the second connector from the first.
            SideEnum side = Side;
            switch (side)
            {
                case SideEnum.Left:
                case SideEnum.Right:
                    {
                        new InternalBoltedCuttedElementCalculationsUtil();
                        ConnectorGeometry connectorGeometry = ConnectionGeometry[0];
                        ConnectorGeometry connectorGeometry2 = ConnectionGeometry[1];
                        AngledElementGeneral angledElementGeneral = base.GeneralElementInformation as AngledElementGeneral;
                        new FourElementsTrussGeometryUtil();
                        var secondElement = base.Elements[1];
                        // The offsets swap roles through the member angle, which Math.Sin takes in
                        // radians. For example, an angle of π/6 gives sin 0.5, so a first A2 of 40
                        // gives a second A1 of 80, and a first A1 of 60 gives a second A2 of 30.
                        // An angle of 0 makes A1 infinite, or NaN when A2 is also 0.
                        connectorGeometry2.A1.Value = connectorGeometry.A2.Value / Math.Sin(angledElementGeneral.ElementAngle);
                        connectorGeometry2.A2.Value = connectorGeometry.A1.Value * Math.Sin(angledElementGeneral.ElementAngle);
                        break;
                    }
                // Any Side not listed leaves the geometry unchanged.
                case SideEnum.Center:
                    base.SynchronizeGeometryWithOtherGeometryTabs(sender, propertyName);
                    break;
            }
        }

        /// <summary>
        /// Synchronizes the master geometry; only the center element passes it on to the base implementation.
        /// </summary>
        /// <param name="sender">ConnectorGeometry element that has been changed</param>
        /// <param name="propertyName">Changed property of the ConnectorGeometry element</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void SynchronizeMasterGeometry(ConnectorGeometry sender, string propertyName)
        {
            // Left and Right members never pass master geometry on, so their second connector
            // changes only through the derivation above.
            SideEnum side = Side;
            switch (side)
            {
                case SideEnum.Center:
                    base.SynchronizeMasterGeometry(sender, propertyName);
                    break;
            }
        }
    }
}
