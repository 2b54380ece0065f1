/*
 * Gives the four-element truss variant of the bolted angled timber connection by reusing the
 * three-element truss data and changing only its reported component type and its own result-change
 * handling. When an element result changes, the handler picks element-2 or element-1 recalculation
 * from the changed property name, the result's UserDefinedAn flag and its Index, then always
 * notifies listeners with the connection identifier. Serialization writes nothing beyond what the
 * base writes.
 */
using BaseConnectionModule;
using BaseConnectionModule.BusinessObjects.Results;
using System;
using System.Runtime.Serialization;
using System.Runtime.CompilerServices;
using AngledTimberTimberConnectionModule.Enums;

namespace BoltedConnectionModule.BusinessObjects
{
    /// <summary>
    /// Side, CenterElement and both geometry synchronization overrides come unchanged from the
    /// three-element base.
    /// </summary>
    [Serializable]
    public class Truss4BoltedAngledTimberTimberData : Truss3BoltedAngledTimberTimberData
    {
        #region Constructor

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="parentConnection">connection</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public Truss4BoltedAngledTimberTimberData(BaseConnection parentConnection) : base(parentConnection)
        {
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
            // Adds no fields, so the stream holds only the base values, Side included.
            base.GetObjectData(info, context);
        }

        #endregion

        /// <summary>
        /// Gets the component type of this connection.
        /// </summary>
        /// <returns>The angled component type.</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override AngledTypeEnum GetComponentType()
        {
            // Differs from the base, which reports Truss3.
            return AngledTypeEnum.Truss4;
        }

        /// <summary>
        /// Following event handlers will be called when a certain change is made in the results:
        /// </summary>
        /// <param name="sender">Modified result element</param>
        /// <param name="propertyName">Name of the changed property</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void Results_OnResultElementModified(object sender, string propertyName)
        {
            // When sender is not an ElementResults, recalculation is skipped but the notification
            // below still runs.
            ElementResults elementResults = sender as ElementResults;
            if (elementResults != null)
            {
                // Exceptions from either calculation are caught and discarded, so control always
                // reaches the notification.
                try
                {
                    string text = propertyName;
                    if (text == "<string 7294>")
                    {
                        // This property name recalculates only for a user-defined result; the
                        // second name below does so only when UserDefinedAn is false.
                        if (elementResults.UserDefinedAn)
                        {
                            // A matching Index selects element 2; any other Index, null included,
                            // selects element 1.
                            if (elementResults.Index == "<string 7332>")
                            {
                                calculations.CalculateEl2Results(this);
                            }
                            else
                            {
                                calculations.CalculateEl1Results(this);
                            }
                        }
                    }
                    else if (text == "<string 7302>")
                    {
                        if (!elementResults.UserDefinedAn)
                        {
                            if (elementResults.Index == "<string 7338>")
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
            // Runs on every call, whether recalculation happened, was skipped or threw.
            NotifyOnResultElementModified(sender, ConnectionIdentifier);
        }
    }
}
