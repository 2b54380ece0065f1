using BaseConnectionModule;
using BaseConnectionModule.BusinessObjects;
using BaseConnectionModule.Enums;
using ScrewedConnectionModule.Resources;

namespace ScrewedConnectionModule
{
    /// <summary>
    /// The main connection class of the connection
    /// </summary>
    public class ScrewedSteelTimberConnectionConnection : SteelTimberConnection
    {
        public ScrewedSteelTimberConnectionConnection(Norm norm)
            : base(ConnectionGroup.Screwed, norm)
        {
        }


        /// <summary>
        /// The method that should set the image of the connection
        /// </summary>
        /// <param name="enabled">Is the image enabled  or disabled?</param>
        public override void SetImage(bool enabled)
        {
            // The logo stored here is the picture the host shows for the steel to timber joint in
            // its connection menu; it is taken from the shared image resources.
            _connectionLogo = ImagesSources.DisabledStraightST; 
        }
    }
}
