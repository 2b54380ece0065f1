namespace BaseConnectionModule.CommonControls.ForcesControls
{
    using BaseConnectionModule.BusinessObjects;
    using BaseConnectionModule.BusinessObjects.Forces;
    using BaseConnectionModule.BusinessObjects.Validators;

    /// <summary>
    /// A class that provides validation logic on forces.
    /// </summary>
    public class ForcesValidationLogic
    {
        public ForcesValidationLogic()
            : base()
        {
        }

        /// <summary>
        /// Sets up the logic.
        /// </summary>
        /// <param name="NForceValidator">Validator for the tension force.</param>
        /// <param name="VzForceValidator">Validator for the lateral force.</param>
        /// <param name="MyForceValidator">Validator for the moment.</param>
        /// <param name="forcesObj">The source on which the logic is applied.</param>
        public static void SetUpLogic(ForcesValidatorRule NForceValidator,
            ForcesValidatorRule VzForceValidator, ForcesValidatorRule MyForceValidator, object forcesObj)
        {
            // A null or non-InternalForces source leaves the validators untouched, with no
            // exclusions and no forces set.
            if (forcesObj != null)
            {
                var iForces = forcesObj as InternalForces;

                if (iForces != null)
                {
                    // The exclusions are assigned before any validator receives the forces, so
                    // each one already knows what to skip when it gets them.
                    MyForceValidator.ExcludeProperty = "Mmin";
                    // The shear and axial validators both skip entry zero as well as their named
                    // property, while the moment validator only skips Mmin.
                    VzForceValidator.ExcludeIndex = 0;
                    VzForceValidator.ExcludeProperty = "VzExcludedProperty";
                    NForceValidator.ExcludeIndex = 0;
                    NForceValidator.ExcludeProperty = "Nmax";
                    // All three validators share the same InternalForces instance.
                    MyForceValidator.SetInternalForces(iForces);

                    VzForceValidator.SetInternalForces(iForces);
                    NForceValidator.SetInternalForces(iForces);
                }
            }
        }
    }
}
