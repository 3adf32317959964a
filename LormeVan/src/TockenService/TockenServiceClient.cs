namespace LormeVan.TockenService
{
    using System.ServiceModel;
    using System.Threading.Tasks;
    
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public class TockenServiceClient : System.ServiceModel.ClientBase<ITockenService>, ITockenService {
        
        public TockenServiceClient() {
        }
        
        public TockenServiceClient(string endpointConfigurationName) : 
                base(endpointConfigurationName) {
        }
        
        public TockenServiceClient(string endpointConfigurationName, string remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public TockenServiceClient(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public TockenServiceClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress) {
        }
        
        public string GetTocken(string UN, string Pass) {
            return base.Channel.GetTocken(UN, Pass);
        }
        
        public System.Threading.Tasks.Task<string> GetTockenAsync(string UN, string Pass) {
            return base.Channel.GetTockenAsync(UN, Pass);
        }
    }
}
