using System;

namespace BaseConnectionModule.BusinessObjects
{
    /// <summary>
    /// Label under which a result value is shown in output.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property)]
    public class LabelAttribute : Attribute
    {
        public LabelAttribute(string label)
        {
            Label = label;
        }

        public string Label { get; private set; }
    }

    /// <summary>
    /// Marks a result value that is not labelled in output.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property)]
    public class NotLabelAttribute : Attribute
    {
    }
}
