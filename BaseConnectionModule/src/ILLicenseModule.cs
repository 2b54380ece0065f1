internal partial class ILLicenseModule
{
  public ILLicenseModule()
  {
    // The static check runs first, then the instance-level check.
    ILLicenseModule.ErrorINIT();
    ErrorINIT(this);
  }

  internal static void ErrorINIT()
  {
    PDPHLLHNKJMIDMCAEKLBNDDOBDBNNAPHNCKH.OOLGACIPNHKMMHEGJDGFLKCBAHHMBKHANPGO.SLV0fFIsptsZtjvFft17();
  }

  // Per-instance hook of the obfuscator runtime, which is not here: nothing to set up.
  internal static void ErrorINIT(object instance)
  {
  }

  internal static bool PrecastRunOnStart()
  {
    return true;
  }

  internal static bool ErrorValidate()
  {
    return false;
  }
}
