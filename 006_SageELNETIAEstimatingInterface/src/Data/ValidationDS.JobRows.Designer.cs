namespace Sage.ELNETIA.EstimatingInterface.Data {
    
    
    /// <summary>
    ///Represents a strongly typed in-memory cache of data.
    ///</summary>
    public partial class ValidationDS : global::System.Data.DataSet {
        public partial class JCM_MASTER_COST_CODERow : global::System.Data.DataRow {
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetPCSTACCNull() {
                this[this.tableJCM_MASTER_COST_CODE.PCSTACCColumn] = global::System.Convert.DBNull;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsPOVRHTNull() {
                return this.IsNull(this.tableJCM_MASTER_COST_CODE.POVRHTColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetPOVRHTNull() {
                this[this.tableJCM_MASTER_COST_CODE.POVRHTColumn] = global::System.Convert.DBNull;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsPPUDESCNull() {
                return this.IsNull(this.tableJCM_MASTER_COST_CODE.PPUDESCColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetPPUDESCNull() {
                this[this.tableJCM_MASTER_COST_CODE.PPUDESCColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsPUDESCNull() {
                return this.IsNull(this.tableJCM_MASTER_COST_CODE.PUDESCColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetPUDESCNull() {
                this[this.tableJCM_MASTER_COST_CODE.PUDESCColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsPSNDBLNull() {
                return this.IsNull(this.tableJCM_MASTER_COST_CODE.PSNDBLColumn);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetPSNDBLNull() {
                this[this.tableJCM_MASTER_COST_CODE.PSNDBLColumn] = global::System.Convert.DBNull;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsPUEWSLNull() {
                return this.IsNull(this.tableJCM_MASTER_COST_CODE.PUEWSLColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetPUEWSLNull() {
                this[this.tableJCM_MASTER_COST_CODE.PUEWSLColumn] = global::System.Convert.DBNull;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsPTAXEXNull() {
                return this.IsNull(this.tableJCM_MASTER_COST_CODE.PTAXEXColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetPTAXEXNull() {
                this[this.tableJCM_MASTER_COST_CODE.PTAXEXColumn] = global::System.Convert.DBNull;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsPSTATUSNull() {
                return this.IsNull(this.tableJCM_MASTER_COST_CODE.PSTATUSColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetPSTATUSNull() {
                this[this.tableJCM_MASTER_COST_CODE.PSTATUSColumn] = global::System.Convert.DBNull;
            }
        }


        ///<summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public class JCM_MASTER_CATEGORYRow : global::System.Data.DataRow {
            
            private JCM_MASTER_CATEGORYDataTable tableJCM_MASTER_CATEGORY;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal JCM_MASTER_CATEGORYRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                this.tableJCM_MASTER_CATEGORY = ((JCM_MASTER_CATEGORYDataTable)(this.Table));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string CJOB {
                get {
                    try {
                        return ((string)(this[this.tableJCM_MASTER_CATEGORY.CJOBColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'CJOB\' in table \'JCM_MASTER_CATEGORY\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableJCM_MASTER_CATEGORY.CJOBColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string CEXTRA {
                get {
                    try {
                        return ((string)(this[this.tableJCM_MASTER_CATEGORY.CEXTRAColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'CEXTRA\' in table \'JCM_MASTER_CATEGORY\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableJCM_MASTER_CATEGORY.CEXTRAColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string CPHASE {
                get {
                    try {
                        return ((string)(this[this.tableJCM_MASTER_CATEGORY.CPHASEColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'CPHASE\' in table \'JCM_MASTER_CATEGORY\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableJCM_MASTER_CATEGORY.CPHASEColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string CAT {
                get {
                    try {
                        return ((string)(this[this.tableJCM_MASTER_CATEGORY.CATColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'CAT\' in table \'JCM_MASTER_CATEGORY\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableJCM_MASTER_CATEGORY.CATColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string CDESC {
                get {
                    try {
                        return ((string)(this[this.tableJCM_MASTER_CATEGORY.CDESCColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'CDESC\' in table \'JCM_MASTER_CATEGORY\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableJCM_MASTER_CATEGORY.CDESCColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public short CCTYPE {
                get {
                    try {
                        return ((short)(this[this.tableJCM_MASTER_CATEGORY.CCTYPEColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'CCTYPE\' in table \'JCM_MASTER_CATEGORY\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableJCM_MASTER_CATEGORY.CCTYPEColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string CCSTACC {
                get {
                    try {
                        return ((string)(this[this.tableJCM_MASTER_CATEGORY.CCSTACCColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'CCSTACC\' in table \'JCM_MASTER_CATEGORY\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableJCM_MASTER_CATEGORY.CCSTACCColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string CUDESC {
                get {
                    try {
                        return ((string)(this[this.tableJCM_MASTER_CATEGORY.CUDESCColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'CUDESC\' in table \'JCM_MASTER_CATEGORY\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableJCM_MASTER_CATEGORY.CUDESCColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string CTAXEX {
                get {
                    try {
                        return ((string)(this[this.tableJCM_MASTER_CATEGORY.CTAXEXColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'CTAXEX\' in table \'JCM_MASTER_CATEGORY\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableJCM_MASTER_CATEGORY.CTAXEXColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public short CSTATUS {
                get {
                    try {
                        return ((short)(this[this.tableJCM_MASTER_CATEGORY.CSTATUSColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'CSTATUS\' in table \'JCM_MASTER_CATEGORY\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableJCM_MASTER_CATEGORY.CSTATUSColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsCJOBNull() {
                return this.IsNull(this.tableJCM_MASTER_CATEGORY.CJOBColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetCJOBNull() {
                this[this.tableJCM_MASTER_CATEGORY.CJOBColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsCEXTRANull() {
                return this.IsNull(this.tableJCM_MASTER_CATEGORY.CEXTRAColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetCEXTRANull() {
                this[this.tableJCM_MASTER_CATEGORY.CEXTRAColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsCPHASENull() {
                return this.IsNull(this.tableJCM_MASTER_CATEGORY.CPHASEColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetCPHASENull() {
                this[this.tableJCM_MASTER_CATEGORY.CPHASEColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsCATNull() {
                return this.IsNull(this.tableJCM_MASTER_CATEGORY.CATColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetCATNull() {
                this[this.tableJCM_MASTER_CATEGORY.CATColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsCDESCNull() {
                return this.IsNull(this.tableJCM_MASTER_CATEGORY.CDESCColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetCDESCNull() {
                this[this.tableJCM_MASTER_CATEGORY.CDESCColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsCCTYPENull() {
                return this.IsNull(this.tableJCM_MASTER_CATEGORY.CCTYPEColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetCCTYPENull() {
                this[this.tableJCM_MASTER_CATEGORY.CCTYPEColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsCCSTACCNull() {
                return this.IsNull(this.tableJCM_MASTER_CATEGORY.CCSTACCColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetCCSTACCNull() {
                this[this.tableJCM_MASTER_CATEGORY.CCSTACCColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsCUDESCNull() {
                return this.IsNull(this.tableJCM_MASTER_CATEGORY.CUDESCColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetCUDESCNull() {
                this[this.tableJCM_MASTER_CATEGORY.CUDESCColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsCTAXEXNull() {
                return this.IsNull(this.tableJCM_MASTER_CATEGORY.CTAXEXColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetCTAXEXNull() {
                this[this.tableJCM_MASTER_CATEGORY.CTAXEXColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsCSTATUSNull() {
                return this.IsNull(this.tableJCM_MASTER_CATEGORY.CSTATUSColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetCSTATUSNull() {
                this[this.tableJCM_MASTER_CATEGORY.CSTATUSColumn] = global::System.Convert.DBNull;
            }
        }
        
        ///<summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public class JCM_MASTER_EXTRARow : global::System.Data.DataRow {
            
            private JCM_MASTER_EXTRADataTable tableJCM_MASTER_EXTRA;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal JCM_MASTER_EXTRARow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                this.tableJCM_MASTER_EXTRA = ((JCM_MASTER_EXTRADataTable)(this.Table));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string XJOB {
                get {
                    try {
                        return ((string)(this[this.tableJCM_MASTER_EXTRA.XJOBColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'XJOB\' in table \'JCM_MASTER_EXTRA\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableJCM_MASTER_EXTRA.XJOBColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string EXTRA {
                get {
                    try {
                        return ((string)(this[this.tableJCM_MASTER_EXTRA.EXTRAColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'EXTRA\' in table \'JCM_MASTER_EXTRA\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableJCM_MASTER_EXTRA.EXTRAColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string XDESC {
                get {
                    try {
                        return ((string)(this[this.tableJCM_MASTER_EXTRA.XDESCColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'XDESC\' in table \'JCM_MASTER_EXTRA\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableJCM_MASTER_EXTRA.XDESCColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public short XSTATUS {
                get {
                    try {
                        return ((short)(this[this.tableJCM_MASTER_EXTRA.XSTATUSColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'XSTATUS\' in table \'JCM_MASTER_EXTRA\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableJCM_MASTER_EXTRA.XSTATUSColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsXJOBNull() {
                return this.IsNull(this.tableJCM_MASTER_EXTRA.XJOBColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetXJOBNull() {
                this[this.tableJCM_MASTER_EXTRA.XJOBColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsEXTRANull() {
                return this.IsNull(this.tableJCM_MASTER_EXTRA.EXTRAColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetEXTRANull() {
                this[this.tableJCM_MASTER_EXTRA.EXTRAColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsXDESCNull() {
                return this.IsNull(this.tableJCM_MASTER_EXTRA.XDESCColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetXDESCNull() {
                this[this.tableJCM_MASTER_EXTRA.XDESCColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsXSTATUSNull() {
                return this.IsNull(this.tableJCM_MASTER_EXTRA.XSTATUSColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetXSTATUSNull() {
                this[this.tableJCM_MASTER_EXTRA.XSTATUSColumn] = global::System.Convert.DBNull;
            }
        }
        
        ///<summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public partial class JCM_MASTER_STANDARD_COST_CODERow : global::System.Data.DataRow {
            
            private JCM_MASTER_STANDARD_COST_CODEDataTable tableJCM_MASTER_STANDARD_COST_CODE;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal JCM_MASTER_STANDARD_COST_CODERow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                this.tableJCM_MASTER_STANDARD_COST_CODE = ((JCM_MASTER_STANDARD_COST_CODEDataTable)(this.Table));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string SPHASE {
                get {
                    try {
                        return ((string)(this[this.tableJCM_MASTER_STANDARD_COST_CODE.SPHASEColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'SPHASE\' in table \'JCM_MASTER_STANDARD_COST_CODE\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableJCM_MASTER_STANDARD_COST_CODE.SPHASEColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string SPDESC {
                get {
                    try {
                        return ((string)(this[this.tableJCM_MASTER_STANDARD_COST_CODE.SPDESCColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'SPDESC\' in table \'JCM_MASTER_STANDARD_COST_CODE\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableJCM_MASTER_STANDARD_COST_CODE.SPDESCColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool SPGPHAS {
                get {
                    try {
                        return ((bool)(this[this.tableJCM_MASTER_STANDARD_COST_CODE.SPGPHASColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'SPGPHAS\' in table \'JCM_MASTER_STANDARD_COST_CODE\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableJCM_MASTER_STANDARD_COST_CODE.SPGPHASColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public short SPCTYPE {
                get {
                    try {
                        return ((short)(this[this.tableJCM_MASTER_STANDARD_COST_CODE.SPCTYPEColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'SPCTYPE\' in table \'JCM_MASTER_STANDARD_COST_CODE\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableJCM_MASTER_STANDARD_COST_CODE.SPCTYPEColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string SPCACCA {
                get {
                    try {
                        return ((string)(this[this.tableJCM_MASTER_STANDARD_COST_CODE.SPCACCAColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'SPCACCA\' in table \'JCM_MASTER_STANDARD_COST_CODE\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableJCM_MASTER_STANDARD_COST_CODE.SPCACCAColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string SPCACCB {
                get {
                    try {
                        return ((string)(this[this.tableJCM_MASTER_STANDARD_COST_CODE.SPCACCBColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'SPCACCB\' in table \'JCM_MASTER_STANDARD_COST_CODE\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableJCM_MASTER_STANDARD_COST_CODE.SPCACCBColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string SPCACCC {
                get {
                    try {
                        return ((string)(this[this.tableJCM_MASTER_STANDARD_COST_CODE.SPCACCCColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'SPCACCC\' in table \'JCM_MASTER_STANDARD_COST_CODE\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableJCM_MASTER_STANDARD_COST_CODE.SPCACCCColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string SPOVRHT {
                get {
                    try {
                        return ((string)(this[this.tableJCM_MASTER_STANDARD_COST_CODE.SPOVRHTColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'SPOVRHT\' in table \'JCM_MASTER_STANDARD_COST_CODE\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableJCM_MASTER_STANDARD_COST_CODE.SPOVRHTColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string SPUDESC {
                get {
                    try {
                        return ((string)(this[this.tableJCM_MASTER_STANDARD_COST_CODE.SPUDESCColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'SPUDESC\' in table \'JCM_MASTER_STANDARD_COST_CODE\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableJCM_MASTER_STANDARD_COST_CODE.SPUDESCColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string SPCUDSC {
                get {
                    try {
                        return ((string)(this[this.tableJCM_MASTER_STANDARD_COST_CODE.SPCUDSCColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'SPCUDSC\' in table \'JCM_MASTER_STANDARD_COST_CODE\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableJCM_MASTER_STANDARD_COST_CODE.SPCUDSCColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public short SPSNDBL {
                get {
                    try {
                        return ((short)(this[this.tableJCM_MASTER_STANDARD_COST_CODE.SPSNDBLColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'SPSNDBL\' in table \'JCM_MASTER_STANDARD_COST_CODE\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableJCM_MASTER_STANDARD_COST_CODE.SPSNDBLColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public short SPUEWSL {
                get {
                    try {
                        return ((short)(this[this.tableJCM_MASTER_STANDARD_COST_CODE.SPUEWSLColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'SPUEWSL\' in table \'JCM_MASTER_STANDARD_COST_CODE\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableJCM_MASTER_STANDARD_COST_CODE.SPUEWSLColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string SPTAXEX {
                get {
                    try {
                        return ((string)(this[this.tableJCM_MASTER_STANDARD_COST_CODE.SPTAXEXColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'SPTAXEX\' in table \'JCM_MASTER_STANDARD_COST_CODE\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableJCM_MASTER_STANDARD_COST_CODE.SPTAXEXColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string SPCAT1 {
                get {
                    try {
                        return ((string)(this[this.tableJCM_MASTER_STANDARD_COST_CODE.SPCAT1Column]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'SPCAT1\' in table \'JCM_MASTER_STANDARD_COST_CODE\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableJCM_MASTER_STANDARD_COST_CODE.SPCAT1Column] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string SPUD1 {
                get {
                    try {
                        return ((string)(this[this.tableJCM_MASTER_STANDARD_COST_CODE.SPUD1Column]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'SPUD1\' in table \'JCM_MASTER_STANDARD_COST_CODE\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableJCM_MASTER_STANDARD_COST_CODE.SPUD1Column] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string SPCAT2 {
                get {
                    try {
                        return ((string)(this[this.tableJCM_MASTER_STANDARD_COST_CODE.SPCAT2Column]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'SPCAT2\' in table \'JCM_MASTER_STANDARD_COST_CODE\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableJCM_MASTER_STANDARD_COST_CODE.SPCAT2Column] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string SPUD2 {
                get {
                    try {
                        return ((string)(this[this.tableJCM_MASTER_STANDARD_COST_CODE.SPUD2Column]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'SPUD2\' in table \'JCM_MASTER_STANDARD_COST_CODE\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableJCM_MASTER_STANDARD_COST_CODE.SPUD2Column] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string SPCAT3 {
                get {
                    try {
                        return ((string)(this[this.tableJCM_MASTER_STANDARD_COST_CODE.SPCAT3Column]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'SPCAT3\' in table \'JCM_MASTER_STANDARD_COST_CODE\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableJCM_MASTER_STANDARD_COST_CODE.SPCAT3Column] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string SPUD3 {
                get {
                    try {
                        return ((string)(this[this.tableJCM_MASTER_STANDARD_COST_CODE.SPUD3Column]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'SPUD3\' in table \'JCM_MASTER_STANDARD_COST_CODE\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableJCM_MASTER_STANDARD_COST_CODE.SPUD3Column] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string SPCAT4 {
                get {
                    try {
                        return ((string)(this[this.tableJCM_MASTER_STANDARD_COST_CODE.SPCAT4Column]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'SPCAT4\' in table \'JCM_MASTER_STANDARD_COST_CODE\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableJCM_MASTER_STANDARD_COST_CODE.SPCAT4Column] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string SPUD4 {
                get {
                    try {
                        return ((string)(this[this.tableJCM_MASTER_STANDARD_COST_CODE.SPUD4Column]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'SPUD4\' in table \'JCM_MASTER_STANDARD_COST_CODE\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableJCM_MASTER_STANDARD_COST_CODE.SPUD4Column] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string SPCAT5 {
                get {
                    try {
                        return ((string)(this[this.tableJCM_MASTER_STANDARD_COST_CODE.SPCAT5Column]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'SPCAT5\' in table \'JCM_MASTER_STANDARD_COST_CODE\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableJCM_MASTER_STANDARD_COST_CODE.SPCAT5Column] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string SPUD5 {
                get {
                    try {
                        return ((string)(this[this.tableJCM_MASTER_STANDARD_COST_CODE.SPUD5Column]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'SPUD5\' in table \'JCM_MASTER_STANDARD_COST_CODE\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableJCM_MASTER_STANDARD_COST_CODE.SPUD5Column] = value;
                }
            }
        }
    }
}

#pragma warning restore 1591
