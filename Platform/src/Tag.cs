namespace Platform
{
    /// <summary>
    /// Model for Tag
    /// </summary>
    public class Tag
    {
        /// <summary>
        /// Is some custom shortcuts for Tag 
        /// </summary>
        public bool IsUsed { get; set; }

        /// <summary>
        /// Getting Name of tag
        /// </summary>
        public string TagName { get; set; }

        /// <summary>
        /// Constructor of class Tag without params
        /// </summary>
        public Tag()
        {
        }

        /// <summary>
        /// Constructor of class Tag with params tag name and custom tag bool value
        /// </summary>
        /// <param name="tagName">name of tag</param>
        /// <param name="isUsed">bool value for custom shortcut to tag</param>
        public Tag(string tagName, bool isUsed = true)
        {
            // isUsed defaults to true, so Tag(name) marks the tag used. The parameterless
            // constructor leaves IsUsed false and TagName null.
            TagName = tagName;
            IsUsed = isUsed;
        }
    }
}
