// The client for the product registration service that Registration.cs is the data contract of: the
// service contract and a ClientBase over it, as a service reference would have generated them. The
// endpoint is read from the <system.serviceModel> client section of App.config.
namespace BridgeTool.PL.BridgeToolService {
    
    
    [System.ServiceModel.ServiceContractAttribute(ConfigurationName="BridgeToolService.IService")]
    public interface IService {
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IService/RegisterProduct", ReplyAction="http://tempuri.org/IService/RegisterProductResponse")]
        Registration RegisterProduct(Registration reg);
    }
    
    public partial class ServiceClient : System.ServiceModel.ClientBase<IService>, IService {
        
        public ServiceClient() {
        }
        
        public Registration RegisterProduct(Registration reg) {
            return base.Channel.RegisterProduct(reg);
        }
    }
}
