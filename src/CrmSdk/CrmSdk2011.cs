namespace CRM2011UserSettings.CrmSdk {
    using System.Runtime.Serialization;
    using System;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="AccessRights", Namespace="http://schemas.microsoft.com/crm/2011/Contracts")]
    [System.FlagsAttribute()]
    public enum AccessRights : int {
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        None = 0,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        ReadAccess = 1,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        WriteAccess = 2,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        AppendAccess = 4,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        AppendToAccess = 16,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        CreateAccess = 32,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        DeleteAccess = 65536,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        ShareAccess = 262144,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        AssignAccess = 524288,
    }
}

namespace CRM2011UserSettings.CrmSdk {
    using System.Runtime.Serialization;
    using System;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="AssociatedMenuBehavior", Namespace="http://schemas.microsoft.com/xrm/2011/Metadata")]
    public enum AssociatedMenuBehavior : int {
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        UseCollectionName = 0,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        UseLabel = 1,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        DoNotDisplay = 2,
    }
}

namespace CRM2011UserSettings.CrmSdk {
    using System.Runtime.Serialization;
    using System;
    
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="AliasedValue", Namespace="http://schemas.microsoft.com/xrm/2011/Contracts")]
    public partial class AliasedValue : object {
        
        private string AttributeLogicalNameField;
        
        private string EntityLogicalNameField;
        
        private object ValueField;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string AttributeLogicalName {
            get {
                return this.AttributeLogicalNameField;
            }
            set {
                this.AttributeLogicalNameField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string EntityLogicalName {
            get {
                return this.EntityLogicalNameField;
            }
            set {
                this.EntityLogicalNameField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public object Value {
            get {
                return this.ValueField;
            }
            set {
                this.ValueField = value;
            }
        }
    }
}

namespace CRM2011UserSettings.CrmSdk {
    using System.Runtime.Serialization;
    using System;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.CollectionDataContractAttribute(Name="AttributeCollection", Namespace="http://schemas.microsoft.com/xrm/2011/Contracts", ItemName="KeyValuePairOfstringanyType")]
    public class AttributeCollection : System.Collections.ObjectModel.ObservableCollection<CRM2011UserSettings.CrmSdk.KeyValuePair<string, object>> {
    }
}

namespace CRM2011UserSettings.CrmSdk {
    using System.Runtime.Serialization;
    using System;
    
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="ColumnSet", Namespace="http://schemas.microsoft.com/xrm/2011/Contracts")]
    public partial class ColumnSet : object {
        
        private System.Collections.ObjectModel.ObservableCollection<string> ColumnsField;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Collections.ObjectModel.ObservableCollection<string> Columns {
            get {
                return this.ColumnsField;
            }
            set {
                this.ColumnsField = value;
            }
        }
    }
}

namespace CRM2011UserSettings.CrmSdk {
    using System.Runtime.Serialization;
    using System;
    
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="Entity", Namespace="http://schemas.microsoft.com/xrm/2011/Contracts")]
    public partial class Entity : object {
        
        private CRM2011UserSettings.CrmSdk.AttributeCollection AttributesField;
        
        private CRM2011UserSettings.CrmSdk.FormattedValueCollection FormattedValuesField;
        
        private System.Guid IdField;
        
        private string LogicalNameField;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public CRM2011UserSettings.CrmSdk.AttributeCollection Attributes {
            get {
                return this.AttributesField;
            }
            set {
                this.AttributesField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public CRM2011UserSettings.CrmSdk.FormattedValueCollection FormattedValues {
            get {
                return this.FormattedValuesField;
            }
            set {
                this.FormattedValuesField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Guid Id {
            get {
                return this.IdField;
            }
            set {
                this.IdField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string LogicalName {
            get {
                return this.LogicalNameField;
            }
            set {
                this.LogicalNameField = value;
            }
        }
    }
}

namespace CRM2011UserSettings.CrmSdk {
    using System.Runtime.Serialization;
    using System;
    
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="EntityCollection", Namespace="http://schemas.microsoft.com/xrm/2011/Contracts")]
    public partial class EntityCollection : object {
        
        private System.Collections.ObjectModel.ObservableCollection<CRM2011UserSettings.CrmSdk.Entity> EntitiesField;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Collections.ObjectModel.ObservableCollection<CRM2011UserSettings.CrmSdk.Entity> Entities {
            get {
                return this.EntitiesField;
            }
            set {
                this.EntitiesField = value;
            }
        }
    }
}

namespace CRM2011UserSettings.CrmSdk {
    using System.Runtime.Serialization;
    using System;
    
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="EntityReference", Namespace="http://schemas.microsoft.com/xrm/2011/Contracts")]
    public partial class EntityReference : object {
        
        private System.Guid IdField;
        
        private string LogicalNameField;
        
        private string NameField;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Guid Id {
            get {
                return this.IdField;
            }
            set {
                this.IdField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string LogicalName {
            get {
                return this.LogicalNameField;
            }
            set {
                this.LogicalNameField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Name {
            get {
                return this.NameField;
            }
            set {
                this.NameField = value;
            }
        }
    }
}

namespace CRM2011UserSettings.CrmSdk {
    using System.Runtime.Serialization;
    using System;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.CollectionDataContractAttribute(Name="FormattedValueCollection", Namespace="http://schemas.microsoft.com/xrm/2011/Contracts", ItemName="KeyValuePairOfstringstring")]
    public class FormattedValueCollection : System.Collections.ObjectModel.ObservableCollection<CRM2011UserSettings.CrmSdk.KeyValuePair<string, string>> {
    }
}

namespace CRM2011UserSettings.CrmSdk {
    using System.Runtime.Serialization;
    using System;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="JoinOperator", Namespace="http://schemas.microsoft.com/xrm/2011/Contracts")]
    public enum JoinOperator : int {
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Inner = 0,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        LeftOuter = 1,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Natural = 2,
    }
}

namespace CRM2011UserSettings.CrmSdk {
    using System.Runtime.Serialization;
    using System;
    
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="KeyValuePairOf{0}{1}", Namespace="http://schemas.datacontract.org/2004/07/System.Collections.Generic")]
    public partial class KeyValuePair<TKey, TValue> : object {
        
        private TKey keyField;
        
        private TValue valueField;
        
        [System.Runtime.Serialization.DataMemberAttribute(Name="key")]
        public TKey Key {
            get {
                return this.keyField;
            }
            set {
                this.keyField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Name="value")]
        public TValue Value {
            get {
                return this.valueField;
            }
            set {
                this.valueField = value;
            }
        }
    }
}

namespace CRM2011UserSettings.CrmSdk {
    using System.Runtime.Serialization;
    using System;
    
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="LinkEntity", Namespace="http://schemas.microsoft.com/xrm/2011/Contracts")]
    public partial class LinkEntity : object {
        
        private CRM2011UserSettings.CrmSdk.ColumnSet ColumnsField;
        
        private string EntityAliasField;
        
        private CRM2011UserSettings.CrmSdk.JoinOperator JoinOperatorField;
        
        private string LinkFromAttributeNameField;
        
        private string LinkFromEntityNameField;
        
        private string LinkToAttributeNameField;
        
        private string LinkToEntityNameField;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public CRM2011UserSettings.CrmSdk.ColumnSet Columns {
            get {
                return this.ColumnsField;
            }
            set {
                this.ColumnsField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string EntityAlias {
            get {
                return this.EntityAliasField;
            }
            set {
                this.EntityAliasField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public CRM2011UserSettings.CrmSdk.JoinOperator JoinOperator {
            get {
                return this.JoinOperatorField;
            }
            set {
                this.JoinOperatorField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string LinkFromAttributeName {
            get {
                return this.LinkFromAttributeNameField;
            }
            set {
                this.LinkFromAttributeNameField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string LinkFromEntityName {
            get {
                return this.LinkFromEntityNameField;
            }
            set {
                this.LinkFromEntityNameField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string LinkToAttributeName {
            get {
                return this.LinkToAttributeNameField;
            }
            set {
                this.LinkToAttributeNameField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string LinkToEntityName {
            get {
                return this.LinkToEntityNameField;
            }
            set {
                this.LinkToEntityNameField = value;
            }
        }
    }
}

namespace CRM2011UserSettings.CrmSdk {
    using System.Runtime.Serialization;
    using System;
    
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="OptionSetValue", Namespace="http://schemas.microsoft.com/xrm/2011/Contracts")]
    public partial class OptionSetValue : object {
        
        private int ValueField;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int Value {
            get {
                return this.ValueField;
            }
            set {
                this.ValueField = value;
            }
        }
    }
}

namespace CRM2011UserSettings.CrmSdk {
    using System.Runtime.Serialization;
    using System;
    
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="OrganizationRequest", Namespace="http://schemas.microsoft.com/xrm/2011/Contracts")]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(CRM2011UserSettings.CrmSdk.AliasedValue))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(CRM2011UserSettings.CrmSdk.Entity))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(CRM2011UserSettings.CrmSdk.EntityCollection))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(CRM2011UserSettings.CrmSdk.EntityReference))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(CRM2011UserSettings.CrmSdk.OptionSetValue))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(CRM2011UserSettings.CrmSdk.QueryExpression))]
    public partial class OrganizationRequest : object {
        
        private CRM2011UserSettings.CrmSdk.ParameterCollection ParametersField = new CRM2011UserSettings.CrmSdk.ParameterCollection();
        
        private string RequestNameField;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public CRM2011UserSettings.CrmSdk.ParameterCollection Parameters {
            get {
                return this.ParametersField;
            }
            set {
                this.ParametersField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string RequestName {
            get {
                return this.RequestNameField;
            }
            set {
                this.RequestNameField = value;
            }
        }
    }
}

namespace CRM2011UserSettings.CrmSdk {
    using System.Runtime.Serialization;
    using System;
    
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="OrganizationResponse", Namespace="http://schemas.microsoft.com/xrm/2011/Contracts")]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(CRM2011UserSettings.CrmSdk.AliasedValue))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(CRM2011UserSettings.CrmSdk.Entity))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(CRM2011UserSettings.CrmSdk.EntityCollection))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(CRM2011UserSettings.CrmSdk.EntityReference))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(CRM2011UserSettings.CrmSdk.OptionSetValue))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(CRM2011UserSettings.CrmSdk.QueryExpression))]
    public partial class OrganizationResponse : object {
        
        private string ResponseNameField;
        
        private CRM2011UserSettings.CrmSdk.ParameterCollection ResultsField = new CRM2011UserSettings.CrmSdk.ParameterCollection();
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string ResponseName {
            get {
                return this.ResponseNameField;
            }
            set {
                this.ResponseNameField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public CRM2011UserSettings.CrmSdk.ParameterCollection Results {
            get {
                return this.ResultsField;
            }
            set {
                this.ResultsField = value;
            }
        }
    }
}

namespace CRM2011UserSettings.CrmSdk {
    using System.Runtime.Serialization;
    using System;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.CollectionDataContractAttribute(Name="ParameterCollection", Namespace="http://schemas.microsoft.com/xrm/2011/Contracts", ItemName="KeyValuePairOfstringanyType")]
    public class ParameterCollection : System.Collections.ObjectModel.ObservableCollection<CRM2011UserSettings.CrmSdk.KeyValuePair<string, object>> {
    }
}

namespace CRM2011UserSettings.CrmSdk {
    using System.Runtime.Serialization;
    using System;
    
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="QueryExpression", Namespace="http://schemas.microsoft.com/xrm/2011/Contracts")]
    public partial class QueryExpression : object {
        
        private CRM2011UserSettings.CrmSdk.ColumnSet ColumnSetField;
        
        private string EntityNameField;
        
        private System.Collections.ObjectModel.ObservableCollection<CRM2011UserSettings.CrmSdk.LinkEntity> LinkEntitiesField = new System.Collections.ObjectModel.ObservableCollection<CRM2011UserSettings.CrmSdk.LinkEntity>();
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public CRM2011UserSettings.CrmSdk.ColumnSet ColumnSet {
            get {
                return this.ColumnSetField;
            }
            set {
                this.ColumnSetField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string EntityName {
            get {
                return this.EntityNameField;
            }
            set {
                this.EntityNameField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Collections.ObjectModel.ObservableCollection<CRM2011UserSettings.CrmSdk.LinkEntity> LinkEntities {
            get {
                return this.LinkEntitiesField;
            }
            set {
                this.LinkEntitiesField = value;
            }
        }
    }
}

namespace CRM2011UserSettings.CrmSdk {
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(Namespace="http://schemas.microsoft.com/xrm/2011/Contracts/Services", ConfigurationName="CrmSdk.IOrganizationService")]
    public interface IOrganizationService {
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://schemas.microsoft.com/xrm/2011/Contracts/Services/IOrganizationService/Execute", ReplyAction="http://schemas.microsoft.com/xrm/2011/Contracts/Services/IOrganizationService/ExecuteResponse")]
        System.IAsyncResult BeginExecute(CRM2011UserSettings.CrmSdk.OrganizationRequest request, System.AsyncCallback callback, object asyncState);
        
        CRM2011UserSettings.CrmSdk.OrganizationResponse EndExecute(System.IAsyncResult result);
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public partial class OrganizationServiceClient : System.ServiceModel.ClientBase<CRM2011UserSettings.CrmSdk.IOrganizationService>, CRM2011UserSettings.CrmSdk.IOrganizationService {
        
        public OrganizationServiceClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress) {
        }
        
        System.IAsyncResult CRM2011UserSettings.CrmSdk.IOrganizationService.BeginExecute(CRM2011UserSettings.CrmSdk.OrganizationRequest request, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginExecute(request, callback, asyncState);
        }
        
        CRM2011UserSettings.CrmSdk.OrganizationResponse CRM2011UserSettings.CrmSdk.IOrganizationService.EndExecute(System.IAsyncResult result) {
            return base.Channel.EndExecute(result);
        }
    }
}
