/*
 * Declares UpdateCall, a delegate type for parameterless callbacks returning nothing.
 */
using System.Windows.Forms;
using FeatureTools;
using ExCommon;

namespace BaseConnectionModule.Protection
{
    public delegate void UpdateCall();
}
