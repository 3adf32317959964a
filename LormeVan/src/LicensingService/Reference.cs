namespace LormeVan.LicensingService {
    using System.Runtime.Serialization;
    using System;
    
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="DataLicensing", Namespace="http://schemas.datacontract.org/2004/07/WcfLicensing1")]
    [System.SerializableAttribute()]
    public class DataLicensing : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string APIKeyField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private decimal BalanceField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int ClientIDField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int CountField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string DeviceIDField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string EmailField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string GUIDField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int HeroLevelField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int IDField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int LicenseTypeField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int LicensesField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string NameField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string NoteField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int PartnerIDField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string PartnerLoginField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string PartnerNameField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string PartnerPasswordField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string ResponseField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private LormeVan.LicensingService.EResponseCode ResponseCodeField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string ResponseLicenseCodeField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int StatusField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int UpdateLicensesField;
        
        [global::System.ComponentModel.BrowsableAttribute(false)]
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string APIKey {
            get {
                return this.APIKeyField;
            }
            set {
                if ((object.ReferenceEquals(this.APIKeyField, value) != true)) {
                    this.APIKeyField = value;
                    this.RaisePropertyChanged("APIKey");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public decimal Balance {
            get {
                return this.BalanceField;
            }
            set {
                if ((this.BalanceField.Equals(value) != true)) {
                    this.BalanceField = value;
                    this.RaisePropertyChanged("Balance");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int ClientID {
            get {
                return this.ClientIDField;
            }
            set {
                if ((this.ClientIDField.Equals(value) != true)) {
                    this.ClientIDField = value;
                    this.RaisePropertyChanged("ClientID");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int Count {
            get {
                return this.CountField;
            }
            set {
                if ((this.CountField.Equals(value) != true)) {
                    this.CountField = value;
                    this.RaisePropertyChanged("Count");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string DeviceID {
            get {
                return this.DeviceIDField;
            }
            set {
                if ((object.ReferenceEquals(this.DeviceIDField, value) != true)) {
                    this.DeviceIDField = value;
                    this.RaisePropertyChanged("DeviceID");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Email {
            get {
                return this.EmailField;
            }
            set {
                if ((object.ReferenceEquals(this.EmailField, value) != true)) {
                    this.EmailField = value;
                    this.RaisePropertyChanged("Email");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string GUID {
            get {
                return this.GUIDField;
            }
            set {
                if ((object.ReferenceEquals(this.GUIDField, value) != true)) {
                    this.GUIDField = value;
                    this.RaisePropertyChanged("GUID");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int HeroLevel {
            get {
                return this.HeroLevelField;
            }
            set {
                if ((this.HeroLevelField.Equals(value) != true)) {
                    this.HeroLevelField = value;
                    this.RaisePropertyChanged("HeroLevel");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int ID {
            get {
                return this.IDField;
            }
            set {
                if ((this.IDField.Equals(value) != true)) {
                    this.IDField = value;
                    this.RaisePropertyChanged("ID");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int LicenseType {
            get {
                return this.LicenseTypeField;
            }
            set {
                if ((this.LicenseTypeField.Equals(value) != true)) {
                    this.LicenseTypeField = value;
                    this.RaisePropertyChanged("LicenseType");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int Licenses {
            get {
                return this.LicensesField;
            }
            set {
                if ((this.LicensesField.Equals(value) != true)) {
                    this.LicensesField = value;
                    this.RaisePropertyChanged("Licenses");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Name {
            get {
                return this.NameField;
            }
            set {
                if ((object.ReferenceEquals(this.NameField, value) != true)) {
                    this.NameField = value;
                    this.RaisePropertyChanged("Name");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Note {
            get {
                return this.NoteField;
            }
            set {
                if ((object.ReferenceEquals(this.NoteField, value) != true)) {
                    this.NoteField = value;
                    this.RaisePropertyChanged("Note");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int PartnerID {
            get {
                return this.PartnerIDField;
            }
            set {
                if ((this.PartnerIDField.Equals(value) != true)) {
                    this.PartnerIDField = value;
                    this.RaisePropertyChanged("PartnerID");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string PartnerLogin {
            get {
                return this.PartnerLoginField;
            }
            set {
                if ((object.ReferenceEquals(this.PartnerLoginField, value) != true)) {
                    this.PartnerLoginField = value;
                    this.RaisePropertyChanged("PartnerLogin");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string PartnerName {
            get {
                return this.PartnerNameField;
            }
            set {
                if ((object.ReferenceEquals(this.PartnerNameField, value) != true)) {
                    this.PartnerNameField = value;
                    this.RaisePropertyChanged("PartnerName");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string PartnerPassword {
            get {
                return this.PartnerPasswordField;
            }
            set {
                if ((object.ReferenceEquals(this.PartnerPasswordField, value) != true)) {
                    this.PartnerPasswordField = value;
                    this.RaisePropertyChanged("PartnerPassword");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Response {
            get {
                return this.ResponseField;
            }
            set {
                if ((object.ReferenceEquals(this.ResponseField, value) != true)) {
                    this.ResponseField = value;
                    this.RaisePropertyChanged("Response");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public LormeVan.LicensingService.EResponseCode ResponseCode {
            get {
                return this.ResponseCodeField;
            }
            set {
                if ((this.ResponseCodeField.Equals(value) != true)) {
                    this.ResponseCodeField = value;
                    this.RaisePropertyChanged("ResponseCode");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string ResponseLicenseCode {
            get {
                return this.ResponseLicenseCodeField;
            }
            set {
                if ((object.ReferenceEquals(this.ResponseLicenseCodeField, value) != true)) {
                    this.ResponseLicenseCodeField = value;
                    this.RaisePropertyChanged("ResponseLicenseCode");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int Status {
            get {
                return this.StatusField;
            }
            set {
                if ((this.StatusField.Equals(value) != true)) {
                    this.StatusField = value;
                    this.RaisePropertyChanged("Status");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int UpdateLicenses {
            get {
                return this.UpdateLicensesField;
            }
            set {
                if ((this.UpdateLicensesField.Equals(value) != true)) {
                    this.UpdateLicensesField = value;
                    this.RaisePropertyChanged("UpdateLicenses");
                }
            }
        }
        
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        
        protected void RaisePropertyChanged(string propertyName) {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="EResponseCode", Namespace="http://schemas.datacontract.org/2004/07/WcfLicensing1")]
    public enum EResponseCode : int {
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        NotError = 0,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        PartnerNotFound = 1,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        NotCorrectAPIKey = 2,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        CommonError = 3,
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetPartnerSpecialResponse", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public class GetPartnerSpecialResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public bool GetPartnerSpecialResult;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=1)]
        public LormeVan.LicensingService.DataLicensing dl;
        
        public GetPartnerSpecialResponse() {
        }
        
        public GetPartnerSpecialResponse(bool GetPartnerSpecialResult, LormeVan.LicensingService.DataLicensing dl) {
            this.GetPartnerSpecialResult = GetPartnerSpecialResult;
            this.dl = dl;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetClientSpecialResponse", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public class GetClientSpecialResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public bool GetClientSpecialResult;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=1)]
        public LormeVan.LicensingService.DataLicensing dl;
        
        public GetClientSpecialResponse() {
        }
        
        public GetClientSpecialResponse(bool GetClientSpecialResult, LormeVan.LicensingService.DataLicensing dl) {
            this.GetClientSpecialResult = GetClientSpecialResult;
            this.dl = dl;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="AddPartnerResponse", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public class AddPartnerResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public bool AddPartnerResult;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=1)]
        public LormeVan.LicensingService.DataLicensing dl;
        
        public AddPartnerResponse() {
        }
        
        public AddPartnerResponse(bool AddPartnerResult, LormeVan.LicensingService.DataLicensing dl) {
            this.AddPartnerResult = AddPartnerResult;
            this.dl = dl;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="ChangeClientNameResponse", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public class ChangeClientNameResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public bool ChangeClientNameResult;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=1)]
        public LormeVan.LicensingService.DataLicensing dl;
        
        public ChangeClientNameResponse() {
        }
        
        public ChangeClientNameResponse(bool ChangeClientNameResult, LormeVan.LicensingService.DataLicensing dl) {
            this.ChangeClientNameResult = ChangeClientNameResult;
            this.dl = dl;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="ChangePartnerNameResponse", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public class ChangePartnerNameResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public bool ChangePartnerNameResult;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=1)]
        public LormeVan.LicensingService.DataLicensing dl;
        
        public ChangePartnerNameResponse() {
        }
        
        public ChangePartnerNameResponse(bool ChangePartnerNameResult, LormeVan.LicensingService.DataLicensing dl) {
            this.ChangePartnerNameResult = ChangePartnerNameResult;
            this.dl = dl;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="ChangePartnerPasswordResponse", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public class ChangePartnerPasswordResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public bool ChangePartnerPasswordResult;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=1)]
        public LormeVan.LicensingService.DataLicensing dl;
        
        public ChangePartnerPasswordResponse() {
        }
        
        public ChangePartnerPasswordResponse(bool ChangePartnerPasswordResult, LormeVan.LicensingService.DataLicensing dl) {
            this.ChangePartnerPasswordResult = ChangePartnerPasswordResult;
            this.dl = dl;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public class LicServiceClient : System.ServiceModel.ClientBase<LormeVan.LicensingService.LicService>, LormeVan.LicensingService.LicService {
        
        public LicServiceClient() {
        }
        
        public LicServiceClient(string endpointConfigurationName) : 
                base(endpointConfigurationName) {
        }
        
        public LicServiceClient(string endpointConfigurationName, string remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public LicServiceClient(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public LicServiceClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress) {
        }
        
        public LormeVan.LicensingService.DataLicensing[] GetClient(string Email, string APIKey) {
            return base.Channel.GetClient(Email, APIKey);
        }
        
        public System.Threading.Tasks.Task<LormeVan.LicensingService.DataLicensing[]> GetClientAsync(string Email, string APIKey) {
            return base.Channel.GetClientAsync(Email, APIKey);
        }
        
        public LormeVan.LicensingService.DataLicensing[] GetLicense(string DeviceID, string APIKey) {
            return base.Channel.GetLicense(DeviceID, APIKey);
        }
        
        public System.Threading.Tasks.Task<LormeVan.LicensingService.DataLicensing[]> GetLicenseAsync(string DeviceID, string APIKey) {
            return base.Channel.GetLicenseAsync(DeviceID, APIKey);
        }
        
        public int AddLicense(LormeVan.LicensingService.DataLicensing DataLicensing, string APIKey, int ClientID) {
            return base.Channel.AddLicense(DataLicensing, APIKey, ClientID);
        }
        
        public System.Threading.Tasks.Task<int> AddLicenseAsync(LormeVan.LicensingService.DataLicensing DataLicensing, string APIKey, int ClientID) {
            return base.Channel.AddLicenseAsync(DataLicensing, APIKey, ClientID);
        }
        
        public LormeVan.LicensingService.DataLicensing GetPartner(LormeVan.LicensingService.DataLicensing DataLicensing) {
            return base.Channel.GetPartner(DataLicensing);
        }
        
        public System.Threading.Tasks.Task<LormeVan.LicensingService.DataLicensing> GetPartnerAsync(LormeVan.LicensingService.DataLicensing DataLicensing) {
            return base.Channel.GetPartnerAsync(DataLicensing);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        LormeVan.LicensingService.GetPartnerSpecialResponse LormeVan.LicensingService.LicService.GetPartnerSpecial(LormeVan.LicensingService.GetPartnerSpecialRequest request) {
            return base.Channel.GetPartnerSpecial(request);
        }
        
        public bool GetPartnerSpecial(ref LormeVan.LicensingService.DataLicensing dl) {
            LormeVan.LicensingService.GetPartnerSpecialRequest inValue = new LormeVan.LicensingService.GetPartnerSpecialRequest();
            inValue.dl = dl;
            LormeVan.LicensingService.GetPartnerSpecialResponse retVal = ((LormeVan.LicensingService.LicService)(this)).GetPartnerSpecial(inValue);
            dl = retVal.dl;
            return retVal.GetPartnerSpecialResult;
        }
        
        public System.Threading.Tasks.Task<LormeVan.LicensingService.GetPartnerSpecialResponse> GetPartnerSpecialAsync(LormeVan.LicensingService.GetPartnerSpecialRequest request) {
            return base.Channel.GetPartnerSpecialAsync(request);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        LormeVan.LicensingService.GetClientSpecialResponse LormeVan.LicensingService.LicService.GetClientSpecial(LormeVan.LicensingService.GetClientSpecialRequest request) {
            return base.Channel.GetClientSpecial(request);
        }
        
        public bool GetClientSpecial(ref LormeVan.LicensingService.DataLicensing dl) {
            LormeVan.LicensingService.GetClientSpecialRequest inValue = new LormeVan.LicensingService.GetClientSpecialRequest();
            inValue.dl = dl;
            LormeVan.LicensingService.GetClientSpecialResponse retVal = ((LormeVan.LicensingService.LicService)(this)).GetClientSpecial(inValue);
            dl = retVal.dl;
            return retVal.GetClientSpecialResult;
        }
        
        public System.Threading.Tasks.Task<LormeVan.LicensingService.GetClientSpecialResponse> GetClientSpecialAsync(LormeVan.LicensingService.GetClientSpecialRequest request) {
            return base.Channel.GetClientSpecialAsync(request);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        LormeVan.LicensingService.AddPartnerResponse LormeVan.LicensingService.LicService.AddPartner(LormeVan.LicensingService.AddPartnerRequest request) {
            return base.Channel.AddPartner(request);
        }
        
        public bool AddPartner(ref LormeVan.LicensingService.DataLicensing dl) {
            LormeVan.LicensingService.AddPartnerRequest inValue = new LormeVan.LicensingService.AddPartnerRequest();
            inValue.dl = dl;
            LormeVan.LicensingService.AddPartnerResponse retVal = ((LormeVan.LicensingService.LicService)(this)).AddPartner(inValue);
            dl = retVal.dl;
            return retVal.AddPartnerResult;
        }
        
        public System.Threading.Tasks.Task<LormeVan.LicensingService.AddPartnerResponse> AddPartnerAsync(LormeVan.LicensingService.AddPartnerRequest request) {
            return base.Channel.AddPartnerAsync(request);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        LormeVan.LicensingService.ChangeClientNameResponse LormeVan.LicensingService.LicService.ChangeClientName(LormeVan.LicensingService.ChangeClientNameRequest request) {
            return base.Channel.ChangeClientName(request);
        }
        
        public bool ChangeClientName(ref LormeVan.LicensingService.DataLicensing dl) {
            LormeVan.LicensingService.ChangeClientNameRequest inValue = new LormeVan.LicensingService.ChangeClientNameRequest();
            inValue.dl = dl;
            LormeVan.LicensingService.ChangeClientNameResponse retVal = ((LormeVan.LicensingService.LicService)(this)).ChangeClientName(inValue);
            dl = retVal.dl;
            return retVal.ChangeClientNameResult;
        }
        
        public System.Threading.Tasks.Task<LormeVan.LicensingService.ChangeClientNameResponse> ChangeClientNameAsync(LormeVan.LicensingService.ChangeClientNameRequest request) {
            return base.Channel.ChangeClientNameAsync(request);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        LormeVan.LicensingService.ChangePartnerNameResponse LormeVan.LicensingService.LicService.ChangePartnerName(LormeVan.LicensingService.ChangePartnerNameRequest request) {
            return base.Channel.ChangePartnerName(request);
        }
        
        public bool ChangePartnerName(ref LormeVan.LicensingService.DataLicensing dl) {
            LormeVan.LicensingService.ChangePartnerNameRequest inValue = new LormeVan.LicensingService.ChangePartnerNameRequest();
            inValue.dl = dl;
            LormeVan.LicensingService.ChangePartnerNameResponse retVal = ((LormeVan.LicensingService.LicService)(this)).ChangePartnerName(inValue);
            dl = retVal.dl;
            return retVal.ChangePartnerNameResult;
        }
        
        public System.Threading.Tasks.Task<LormeVan.LicensingService.ChangePartnerNameResponse> ChangePartnerNameAsync(LormeVan.LicensingService.ChangePartnerNameRequest request) {
            return base.Channel.ChangePartnerNameAsync(request);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        LormeVan.LicensingService.ChangePartnerPasswordResponse LormeVan.LicensingService.LicService.ChangePartnerPassword(LormeVan.LicensingService.ChangePartnerPasswordRequest request) {
            return base.Channel.ChangePartnerPassword(request);
        }
        
        public bool ChangePartnerPassword(ref LormeVan.LicensingService.DataLicensing dl) {
            LormeVan.LicensingService.ChangePartnerPasswordRequest inValue = new LormeVan.LicensingService.ChangePartnerPasswordRequest();
            inValue.dl = dl;
            LormeVan.LicensingService.ChangePartnerPasswordResponse retVal = ((LormeVan.LicensingService.LicService)(this)).ChangePartnerPassword(inValue);
            dl = retVal.dl;
            return retVal.ChangePartnerPasswordResult;
        }
        
        public System.Threading.Tasks.Task<LormeVan.LicensingService.ChangePartnerPasswordResponse> ChangePartnerPasswordAsync(LormeVan.LicensingService.ChangePartnerPasswordRequest request) {
            return base.Channel.ChangePartnerPasswordAsync(request);
        }
        
        public LormeVan.LicensingService.DataLicensing GetCurrentLicense(LormeVan.LicensingService.DataLicensing DataLicensing, bool IsAgreeUpdate) {
            return base.Channel.GetCurrentLicense(DataLicensing, IsAgreeUpdate);
        }
        
        public System.Threading.Tasks.Task<LormeVan.LicensingService.DataLicensing> GetCurrentLicenseAsync(LormeVan.LicensingService.DataLicensing DataLicensing, bool IsAgreeUpdate) {
            return base.Channel.GetCurrentLicenseAsync(DataLicensing, IsAgreeUpdate);
        }
        
        public bool ChangeBalance(string APIKey, string PartnerEmail, decimal PaySum, int Sign, string Note, bool IsService) {
            return base.Channel.ChangeBalance(APIKey, PartnerEmail, PaySum, Sign, Note, IsService);
        }
        
        public System.Threading.Tasks.Task<bool> ChangeBalanceAsync(string APIKey, string PartnerEmail, decimal PaySum, int Sign, string Note, bool IsService) {
            return base.Channel.ChangeBalanceAsync(APIKey, PartnerEmail, PaySum, Sign, Note, IsService);
        }
    }
}
