namespace AngledTimberTimberConnectionModule.BusinessObjects
{
    /// <summary>
    /// Holds property keys for angled joints.
    /// </summary>
    public class AngledProperties
    {
        public AngledProperties()
        {
        }

        /// <summary>
        /// Second elemenet property name
        /// </summary>
        public const string SecondElementType = "SecondElementType";
    }
}
