/*
 * Serves localized strings from the Labels resource manager by key through an indexer, so a
 * binding or code can write Labels["Key"]. Every ResourceProvider instance returns the one static
 * Manager.
 */
using System.Text;
using System.Resources;

namespace Platform.Assets.Resources
{
    public class ResourceProvider
    {
        #region Public Interface
        public Manager Labels
        {
            get
            {
                return LabelsInstance;
            }
        }
        #endregion

        #region static fields
        public static Manager LabelsInstance = new Manager(global::Platform.Assets.Resources.Labels.ResourceManager);
        #endregion

        public class Manager
        {
            private ResourceManager ResourceManager
            {
                get;
                set;
            }

            public Manager(ResourceManager manager)
            {
                this.ResourceManager = manager;
            }

            #region Indexer
            public string this[string name]
            {
                get
                {
                    // ResourceManager.GetString looks the key up for the current UI culture and
                    // returns null for an unknown key.
                    return ResourceManager.GetString(name);
                }
            }
            #endregion
        }
    }
}
