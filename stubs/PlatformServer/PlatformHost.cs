// Stand-in for the cloud project platform: starts the SOAP service (BasicHttp) and the blob
// store on the address PlatformProxy reads (BIM.PlatformAccessLayer setting PlatformAddress),
// which points at this machine.
using System;
using System.ServiceModel;

namespace PlatformServer
{
    public class PlatformHost : IDisposable
    {
        private readonly ServiceHost _host;
        private readonly BlobStore _blobs;

        public PlatformHost(string address, params string[] projectNames)
        {
            var uri = new Uri(address);
            _blobs = new BlobStore(uri.GetLeftPart(UriPartial.Authority) + "/");
            _host = new ServiceHost(new PlatformService(_blobs, projectNames));
            var binding = new BasicHttpBinding { MaxReceivedMessageSize = int.MaxValue, HostNameComparisonMode = HostNameComparisonMode.Exact };
            _host.AddServiceEndpoint(typeof(IPlatformService), binding, uri);
            _host.Description.Behaviors.Find<System.ServiceModel.Description.ServiceDebugBehavior>().IncludeExceptionDetailInFaults = true;
            _host.Open();
        }

        public void Dispose()
        {
            _host.Close();
            _blobs.Dispose();
        }

        private static void Main(string[] args)
        {
            var address = args.Length > 0 ? args[0] : BIM.PlatformAccessLayer.Properties.Settings.Default.PlatformAddress;
            using (new PlatformHost(address, "Project"))
            {
                Console.WriteLine("Platform stand-in listening on {0}. Press Enter to stop.", address);
                Console.ReadLine();
            }
        }
    }
}
