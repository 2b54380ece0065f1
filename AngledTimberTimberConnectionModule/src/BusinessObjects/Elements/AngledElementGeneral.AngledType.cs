/*
 * Adds a selectable angled connection type to the general element data. It defaults to SIMPLE and
 * raises a property-changed notification whenever it is assigned.
 */
using BaseConnectionModule.BusinessObjects;
using AngledTimberTimberConnectionModule.Enums;
using BaseConnectionModule.BusinessObjects.Connectors;
using BaseConnectionModule.BusinessObjects.Elements;
using BaseConnectionModule.Enums;

namespace AngledTimberTimberConnectionModule.BusinessObjects.Elements
{
    public class AngledElementGeneral : ElementGeneral
    {
        protected AngledTypeEnum AngledTypeEnum = AngledTypeEnum.SIMPLE;

        public AngledTypeEnum AngledType
        {
            get => AngledTypeEnum;
            set
            {
                AngledTypeEnum = value;
                // Raised on every assignment, even when the value is unchanged.
                NotifyPropertyChanged();
            }
        }

        public AngledElementGeneral() : base()
        {
        }

        public override string ToString()
        {
            return base.ToString();
        }
    }
}
