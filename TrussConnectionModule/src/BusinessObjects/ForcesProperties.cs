using BaseConnectionModule.BusinessObjects;

namespace TrussConnectionModule.BusinessObjects
{
    /// <summary>
    /// Names of the force changes that the truss node listens to on its members.
    /// </summary>
    public class ForcesProperties : CommonProperties
    {
        public const string N_Forces = "N_Forces";
    }
}
