// Stand-in for the product registration server that the desktop tool's ProductReg screen calls
// through BridgeToolService.ServiceClient. A licence server is not rebuilt: this one answers every
// request with a refusal and issues no key. Start: mono BridgeToolService.exe [address]
using System;
using System.Runtime.Serialization;
using System.ServiceModel;

namespace BridgeToolService
{
    [DataContract(Name = "Registration", Namespace = "http://schemas.datacontract.org/2004/07/")]
    public class Registration : IExtensibleDataObject
    {
        [DataMember]
        public int ErrorCode { get; set; }

        [DataMember]
        public string ErrorDesc { get; set; }

        public ExtensionDataObject ExtensionData { get; set; }
    }

    [ServiceContract]
    public interface IService
    {
        [OperationContract]
        Registration RegisterProduct(Registration reg);
    }

    public class Service : IService
    {
        public Registration RegisterProduct(Registration reg)
        {
            return new Registration { ErrorCode = 1, ErrorDesc = "Registration refused: this registration service is a stand-in and issues no key." };
        }
    }

    static class Program
    {
        static void Main(string[] args)
        {
            string address = args.Length > 0 ? args[0] : "http://127.0.0.1:8733/BridgeToolService";
            using (ServiceHost host = new ServiceHost(typeof(Service), new Uri(address)))
            {
                host.AddServiceEndpoint(typeof(IService), new BasicHttpBinding(), "");
                host.Open();
                Console.WriteLine("Registration stand-in refusing every request at " + address + "; Enter stops it.");
                Console.ReadLine();
            }
        }
    }
}
