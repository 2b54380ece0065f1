// Stand-in for the licence web service that 014's ProtTools calls (contract NorvaRo.Licensing.
// IService1, BasicHttp). It listens on the address of the setting NorvaRo.Properties.Settings.
// LicenseServiceUrl (127.0.0.1) and answers every call as not authorised: no licence, no trial,
// no network seat.
using System;
using System.ServiceModel;
using NorvaRo.Licensing;
using WCFServiceWebRole1;

namespace LicenseService
{
    [ServiceBehavior(InstanceContextMode = InstanceContextMode.Single)]
    public class LicenseServiceStandIn : IService1
    {
        /// <summary>Hosts the stand-in on the given address; the caller closes the host.</summary>
        public static ServiceHost Start(string address, LicenseServiceStandIn service)
        {
            ServiceHost host = new ServiceHost(service);
            host.AddServiceEndpoint(typeof(IService1), new BasicHttpBinding(), address);
            host.Open();
            return host;
        }

        /// <summary>mono LicenseService.exe [address]; the default address is the setting's.</summary>
        public static void Main(string[] args)
        {
            string address = args.Length > 0 ? args[0] : NorvaRo.Properties.Settings.Default.LicenseServiceUrl;
            ServiceHost host = Start(address, new LicenseServiceStandIn());
            Console.WriteLine("Licence service stand-in on " + address + " (every call: NotAutorized). Enter stops it.");
            Console.ReadLine();
            host.Close();
        }

        private ErrorsCodes Refuse()
        {
            return ErrorsCodes.NotAutorized;
        }

        public ErrorsCodes Activate(string prodCode, string userCode, string compCode, string key, string hardwareId, string check) { return Refuse(); }

        public ErrorsCodes Deactivate(string prodCode, string userCode, string compCode, string key, string hardwareId, string check) { return Refuse(); }

        public ErrorsCodes CleanLicense(string prodCode, string userCode, string compCode, string key, string hardwareId, string check) { return Refuse(); }

        public ErrorsCodes StartTrial(string prodCode, string compCode, string email, string key, string compCode2, string check) { return Refuse(); }

        public ErrorsCodes GetNetworkLicense(string prodCode, string userCode, string compCode, string key, string hardwareId, string check) { return Refuse(); }

        public ErrorsCodes RetNetworkLicense(string prodCode, string userCode, string compCode, string key, string hardwareId, string check) { return Refuse(); }

        public ErrorsCodes UpdNetworkLicense(string prodCode, string userCode, string compCode, string key, string hardwareId, string check) { return Refuse(); }

        public LicenseInfo GetLicenseInfo(string prodCode, string userCode, string compCode, string key, string hardwareId, string check)
        {
            return new LicenseInfo { LicenseInfoErrorsCode = Refuse() };
        }

        public LicenseTypInfo GetLicenseType(string prodCode, string userCode, string key, string hardwareId, string check)
        {
            return new LicenseTypInfo { LicenseInfoErrorsCode = Refuse() };
        }

        public ModuleInfo GetModuleStatus(string prodCode, string userCode, string modCode, string compCode, string key, string hardwareId, string check)
        {
            return new ModuleInfo { ModuleInfoErrorsCode = Refuse() };
        }
    }
}
