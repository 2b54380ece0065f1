/*
 * Sealed subclass of XFormation.LMX_FEATURE_INFO that adds no members, placed in FeatureTools.
 */
using FeatureTools;

namespace FeatureTools
{
    public sealed class LMX_FEATURE_INFO : XFormation.LMX_FEATURE_INFO
    {
        public LMX_FEATURE_INFO()
        {
        }
    }
}
