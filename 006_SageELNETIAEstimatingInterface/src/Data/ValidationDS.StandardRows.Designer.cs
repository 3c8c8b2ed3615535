namespace Sage.ELNETIA.EstimatingInterface.Data {
    /// <summary>
    ///Represents a strongly typed in-memory cache of data.
    ///</summary>
    public partial class ValidationDS : global::System.Data.DataSet {
        public partial class JCM_MASTER_STANDARD_COST_CODERow : global::System.Data.DataRow {

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string SPCAT6 {
                get {
                    try {
                        return ((string)(this[this.tableJCM_MASTER_STANDARD_COST_CODE.SPCAT6Column]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'SPCAT6\' in table \'JCM_MASTER_STANDARD_COST_CODE\' is DBNull." +
                                "", e);
                    }
                }
                set {
                    this[this.tableJCM_MASTER_STANDARD_COST_CODE.SPCAT6Column] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string SPUD6 {
                get {
                    try {
                        return ((string)(this[this.tableJCM_MASTER_STANDARD_COST_CODE.SPUD6Column]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'SPUD6\' in table \'JCM_MASTER_STANDARD_COST_CODE\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableJCM_MASTER_STANDARD_COST_CODE.SPUD6Column] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string SPCAT7 {
                get {
                    try {
                        return ((string)(this[this.tableJCM_MASTER_STANDARD_COST_CODE.SPCAT7Column]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'SPCAT7\' in table \'JCM_MASTER_STANDARD_COST_CODE\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableJCM_MASTER_STANDARD_COST_CODE.SPCAT7Column] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string SPUD7 {
                get {
                    try {
                        return ((string)(this[this.tableJCM_MASTER_STANDARD_COST_CODE.SPUD7Column]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'SPUD7\' in table \'JCM_MASTER_STANDARD_COST_CODE\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableJCM_MASTER_STANDARD_COST_CODE.SPUD7Column] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string SPCAT8 {
                get {
                    try {
                        return ((string)(this[this.tableJCM_MASTER_STANDARD_COST_CODE.SPCAT8Column]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'SPCAT8\' in table \'JCM_MASTER_STANDARD_COST_CODE\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableJCM_MASTER_STANDARD_COST_CODE.SPCAT8Column] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string SPUD8 {
                get {
                    try {
                        return ((string)(this[this.tableJCM_MASTER_STANDARD_COST_CODE.SPUD8Column]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'SPUD8\' in table \'JCM_MASTER_STANDARD_COST_CODE\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableJCM_MASTER_STANDARD_COST_CODE.SPUD8Column] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string SPCAT9 {
                get {
                    try {
                        return ((string)(this[this.tableJCM_MASTER_STANDARD_COST_CODE.SPCAT9Column]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'SPCAT9\' in table \'JCM_MASTER_STANDARD_COST_CODE\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableJCM_MASTER_STANDARD_COST_CODE.SPCAT9Column] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string SPUD9 {
                get {
                    try {
                        return ((string)(this[this.tableJCM_MASTER_STANDARD_COST_CODE.SPUD9Column]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'SPUD9\' in table \'JCM_MASTER_STANDARD_COST_CODE\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableJCM_MASTER_STANDARD_COST_CODE.SPUD9Column] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string SPCAT10 {
                get {
                    try {
                        return ((string)(this[this.tableJCM_MASTER_STANDARD_COST_CODE.SPCAT10Column]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'SPCAT10\' in table \'JCM_MASTER_STANDARD_COST_CODE\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableJCM_MASTER_STANDARD_COST_CODE.SPCAT10Column] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string SPUD10 {
                get {
                    try {
                        return ((string)(this[this.tableJCM_MASTER_STANDARD_COST_CODE.SPUD10Column]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'SPUD10\' in table \'JCM_MASTER_STANDARD_COST_CODE\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableJCM_MASTER_STANDARD_COST_CODE.SPUD10Column] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string SPCAT11 {
                get {
                    try {
                        return ((string)(this[this.tableJCM_MASTER_STANDARD_COST_CODE.SPCAT11Column]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'SPCAT11\' in table \'JCM_MASTER_STANDARD_COST_CODE\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableJCM_MASTER_STANDARD_COST_CODE.SPCAT11Column] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string SPUD11 {
                get {
                    try {
                        return ((string)(this[this.tableJCM_MASTER_STANDARD_COST_CODE.SPUD11Column]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'SPUD11\' in table \'JCM_MASTER_STANDARD_COST_CODE\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableJCM_MASTER_STANDARD_COST_CODE.SPUD11Column] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string SPCAT12 {
                get {
                    try {
                        return ((string)(this[this.tableJCM_MASTER_STANDARD_COST_CODE.SPCAT12Column]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'SPCAT12\' in table \'JCM_MASTER_STANDARD_COST_CODE\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableJCM_MASTER_STANDARD_COST_CODE.SPCAT12Column] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string SPUD12 {
                get {
                    try {
                        return ((string)(this[this.tableJCM_MASTER_STANDARD_COST_CODE.SPUD12Column]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'SPUD12\' in table \'JCM_MASTER_STANDARD_COST_CODE\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableJCM_MASTER_STANDARD_COST_CODE.SPUD12Column] = value;
                }
            }
            
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsSPHASENull() {
                return this.IsNull(this.tableJCM_MASTER_STANDARD_COST_CODE.SPHASEColumn);
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetSPHASENull() {
                this[this.tableJCM_MASTER_STANDARD_COST_CODE.SPHASEColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsSPDESCNull() {
                return this.IsNull(this.tableJCM_MASTER_STANDARD_COST_CODE.SPDESCColumn);
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetSPDESCNull() {
                this[this.tableJCM_MASTER_STANDARD_COST_CODE.SPDESCColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsSPGPHASNull() {
                return this.IsNull(this.tableJCM_MASTER_STANDARD_COST_CODE.SPGPHASColumn);
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetSPGPHASNull() {
                this[this.tableJCM_MASTER_STANDARD_COST_CODE.SPGPHASColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsSPCTYPENull() {
                return this.IsNull(this.tableJCM_MASTER_STANDARD_COST_CODE.SPCTYPEColumn);
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetSPCTYPENull() {
                this[this.tableJCM_MASTER_STANDARD_COST_CODE.SPCTYPEColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsSPCACCANull() {
                return this.IsNull(this.tableJCM_MASTER_STANDARD_COST_CODE.SPCACCAColumn);
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetSPCACCANull() {
                this[this.tableJCM_MASTER_STANDARD_COST_CODE.SPCACCAColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsSPCACCBNull() {
                return this.IsNull(this.tableJCM_MASTER_STANDARD_COST_CODE.SPCACCBColumn);
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetSPCACCBNull() {
                this[this.tableJCM_MASTER_STANDARD_COST_CODE.SPCACCBColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsSPCACCCNull() {
                return this.IsNull(this.tableJCM_MASTER_STANDARD_COST_CODE.SPCACCCColumn);
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetSPCACCCNull() {
                this[this.tableJCM_MASTER_STANDARD_COST_CODE.SPCACCCColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsSPOVRHTNull() {
                return this.IsNull(this.tableJCM_MASTER_STANDARD_COST_CODE.SPOVRHTColumn);
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetSPOVRHTNull() {
                this[this.tableJCM_MASTER_STANDARD_COST_CODE.SPOVRHTColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsSPUDESCNull() {
                return this.IsNull(this.tableJCM_MASTER_STANDARD_COST_CODE.SPUDESCColumn);
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetSPUDESCNull() {
                this[this.tableJCM_MASTER_STANDARD_COST_CODE.SPUDESCColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsSPCUDSCNull() {
                return this.IsNull(this.tableJCM_MASTER_STANDARD_COST_CODE.SPCUDSCColumn);
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetSPCUDSCNull() {
                this[this.tableJCM_MASTER_STANDARD_COST_CODE.SPCUDSCColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsSPSNDBLNull() {
                return this.IsNull(this.tableJCM_MASTER_STANDARD_COST_CODE.SPSNDBLColumn);
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetSPSNDBLNull() {
                this[this.tableJCM_MASTER_STANDARD_COST_CODE.SPSNDBLColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsSPUEWSLNull() {
                return this.IsNull(this.tableJCM_MASTER_STANDARD_COST_CODE.SPUEWSLColumn);
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetSPUEWSLNull() {
                this[this.tableJCM_MASTER_STANDARD_COST_CODE.SPUEWSLColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsSPTAXEXNull() {
                return this.IsNull(this.tableJCM_MASTER_STANDARD_COST_CODE.SPTAXEXColumn);
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetSPTAXEXNull() {
                this[this.tableJCM_MASTER_STANDARD_COST_CODE.SPTAXEXColumn] = global::System.Convert.DBNull;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsSPCAT1Null() {
                return this.IsNull(this.tableJCM_MASTER_STANDARD_COST_CODE.SPCAT1Column);
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetSPCAT1Null() {
                this[this.tableJCM_MASTER_STANDARD_COST_CODE.SPCAT1Column] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsSPUD1Null() {
                return this.IsNull(this.tableJCM_MASTER_STANDARD_COST_CODE.SPUD1Column);
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetSPUD1Null() {
                this[this.tableJCM_MASTER_STANDARD_COST_CODE.SPUD1Column] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsSPCAT2Null() {
                return this.IsNull(this.tableJCM_MASTER_STANDARD_COST_CODE.SPCAT2Column);
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetSPCAT2Null() {
                this[this.tableJCM_MASTER_STANDARD_COST_CODE.SPCAT2Column] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsSPUD2Null() {
                return this.IsNull(this.tableJCM_MASTER_STANDARD_COST_CODE.SPUD2Column);
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetSPUD2Null() {
                this[this.tableJCM_MASTER_STANDARD_COST_CODE.SPUD2Column] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsSPCAT3Null() {
                return this.IsNull(this.tableJCM_MASTER_STANDARD_COST_CODE.SPCAT3Column);
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetSPCAT3Null() {
                this[this.tableJCM_MASTER_STANDARD_COST_CODE.SPCAT3Column] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsSPUD3Null() {
                return this.IsNull(this.tableJCM_MASTER_STANDARD_COST_CODE.SPUD3Column);
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetSPUD3Null() {
                this[this.tableJCM_MASTER_STANDARD_COST_CODE.SPUD3Column] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsSPCAT4Null() {
                return this.IsNull(this.tableJCM_MASTER_STANDARD_COST_CODE.SPCAT4Column);
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetSPCAT4Null() {
                this[this.tableJCM_MASTER_STANDARD_COST_CODE.SPCAT4Column] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsSPUD4Null() {
                return this.IsNull(this.tableJCM_MASTER_STANDARD_COST_CODE.SPUD4Column);
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetSPUD4Null() {
                this[this.tableJCM_MASTER_STANDARD_COST_CODE.SPUD4Column] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsSPCAT5Null() {
                return this.IsNull(this.tableJCM_MASTER_STANDARD_COST_CODE.SPCAT5Column);
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetSPCAT5Null() {
                this[this.tableJCM_MASTER_STANDARD_COST_CODE.SPCAT5Column] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsSPUD5Null() {
                return this.IsNull(this.tableJCM_MASTER_STANDARD_COST_CODE.SPUD5Column);
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetSPUD5Null() {
                this[this.tableJCM_MASTER_STANDARD_COST_CODE.SPUD5Column] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsSPCAT6Null() {
                return this.IsNull(this.tableJCM_MASTER_STANDARD_COST_CODE.SPCAT6Column);
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetSPCAT6Null() {
                this[this.tableJCM_MASTER_STANDARD_COST_CODE.SPCAT6Column] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsSPUD6Null() {
                return this.IsNull(this.tableJCM_MASTER_STANDARD_COST_CODE.SPUD6Column);
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetSPUD6Null() {
                this[this.tableJCM_MASTER_STANDARD_COST_CODE.SPUD6Column] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsSPCAT7Null() {
                return this.IsNull(this.tableJCM_MASTER_STANDARD_COST_CODE.SPCAT7Column);
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetSPCAT7Null() {
                this[this.tableJCM_MASTER_STANDARD_COST_CODE.SPCAT7Column] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsSPUD7Null() {
                return this.IsNull(this.tableJCM_MASTER_STANDARD_COST_CODE.SPUD7Column);
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetSPUD7Null() {
                this[this.tableJCM_MASTER_STANDARD_COST_CODE.SPUD7Column] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsSPCAT8Null() {
                return this.IsNull(this.tableJCM_MASTER_STANDARD_COST_CODE.SPCAT8Column);
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetSPCAT8Null() {
                this[this.tableJCM_MASTER_STANDARD_COST_CODE.SPCAT8Column] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsSPUD8Null() {
                return this.IsNull(this.tableJCM_MASTER_STANDARD_COST_CODE.SPUD8Column);
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetSPUD8Null() {
                this[this.tableJCM_MASTER_STANDARD_COST_CODE.SPUD8Column] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsSPCAT9Null() {
                return this.IsNull(this.tableJCM_MASTER_STANDARD_COST_CODE.SPCAT9Column);
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetSPCAT9Null() {
                this[this.tableJCM_MASTER_STANDARD_COST_CODE.SPCAT9Column] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsSPUD9Null() {
                return this.IsNull(this.tableJCM_MASTER_STANDARD_COST_CODE.SPUD9Column);
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetSPUD9Null() {
                this[this.tableJCM_MASTER_STANDARD_COST_CODE.SPUD9Column] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsSPCAT10Null() {
                return this.IsNull(this.tableJCM_MASTER_STANDARD_COST_CODE.SPCAT10Column);
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetSPCAT10Null() {
                this[this.tableJCM_MASTER_STANDARD_COST_CODE.SPCAT10Column] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsSPUD10Null() {
                return this.IsNull(this.tableJCM_MASTER_STANDARD_COST_CODE.SPUD10Column);
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetSPUD10Null() {
                this[this.tableJCM_MASTER_STANDARD_COST_CODE.SPUD10Column] = global::System.Convert.DBNull;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsSPCAT11Null() {
                return this.IsNull(this.tableJCM_MASTER_STANDARD_COST_CODE.SPCAT11Column);
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetSPCAT11Null() {
                this[this.tableJCM_MASTER_STANDARD_COST_CODE.SPCAT11Column] = global::System.Convert.DBNull;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsSPUD11Null() {
                return this.IsNull(this.tableJCM_MASTER_STANDARD_COST_CODE.SPUD11Column);
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetSPUD11Null() {
                this[this.tableJCM_MASTER_STANDARD_COST_CODE.SPUD11Column] = global::System.Convert.DBNull;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsSPCAT12Null() {
                return this.IsNull(this.tableJCM_MASTER_STANDARD_COST_CODE.SPCAT12Column);
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetSPCAT12Null() {
                this[this.tableJCM_MASTER_STANDARD_COST_CODE.SPCAT12Column] = global::System.Convert.DBNull;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsSPUD12Null() {
                return this.IsNull(this.tableJCM_MASTER_STANDARD_COST_CODE.SPUD12Column);
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetSPUD12Null() {
                this[this.tableJCM_MASTER_STANDARD_COST_CODE.SPUD12Column] = global::System.Convert.DBNull;
            }
        }
        
        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public partial class JCM_MASTER_STANDARD_CATEGORYRow : global::System.Data.DataRow {
            
            private JCM_MASTER_STANDARD_CATEGORYDataTable tableJCM_MASTER_STANDARD_CATEGORY;

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal JCM_MASTER_STANDARD_CATEGORYRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                this.tableJCM_MASTER_STANDARD_CATEGORY = ((JCM_MASTER_STANDARD_CATEGORYDataTable)(this.Table));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string SCAT {
                get {
                    try {
                        return ((string)(this[this.tableJCM_MASTER_STANDARD_CATEGORY.SCATColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'SCAT\' in table \'JCM_MASTER_STANDARD_CATEGORY\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableJCM_MASTER_STANDARD_CATEGORY.SCATColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string SCDESC {
                get {
                    try {
                        return ((string)(this[this.tableJCM_MASTER_STANDARD_CATEGORY.SCDESCColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'SCDESC\' in table \'JCM_MASTER_STANDARD_CATEGORY\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableJCM_MASTER_STANDARD_CATEGORY.SCDESCColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public short SCCTYPE {
                get {
                    try {
                        return ((short)(this[this.tableJCM_MASTER_STANDARD_CATEGORY.SCCTYPEColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'SCCTYPE\' in table \'JCM_MASTER_STANDARD_CATEGORY\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableJCM_MASTER_STANDARD_CATEGORY.SCCTYPEColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string SCCACCA {
                get {
                    try {
                        return ((string)(this[this.tableJCM_MASTER_STANDARD_CATEGORY.SCCACCAColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'SCCACCA\' in table \'JCM_MASTER_STANDARD_CATEGORY\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableJCM_MASTER_STANDARD_CATEGORY.SCCACCAColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string SCCACCB {
                get {
                    try {
                        return ((string)(this[this.tableJCM_MASTER_STANDARD_CATEGORY.SCCACCBColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'SCCACCB\' in table \'JCM_MASTER_STANDARD_CATEGORY\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableJCM_MASTER_STANDARD_CATEGORY.SCCACCBColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string SCCACCC {
                get {
                    try {
                        return ((string)(this[this.tableJCM_MASTER_STANDARD_CATEGORY.SCCACCCColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'SCCACCC\' in table \'JCM_MASTER_STANDARD_CATEGORY\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableJCM_MASTER_STANDARD_CATEGORY.SCCACCCColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string SCUDESC {
                get {
                    try {
                        return ((string)(this[this.tableJCM_MASTER_STANDARD_CATEGORY.SCUDESCColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'SCUDESC\' in table \'JCM_MASTER_STANDARD_CATEGORY\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableJCM_MASTER_STANDARD_CATEGORY.SCUDESCColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string SCTAXEX {
                get {
                    try {
                        return ((string)(this[this.tableJCM_MASTER_STANDARD_CATEGORY.SCTAXEXColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'SCTAXEX\' in table \'JCM_MASTER_STANDARD_CATEGORY\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableJCM_MASTER_STANDARD_CATEGORY.SCTAXEXColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsSCATNull() {
                return this.IsNull(this.tableJCM_MASTER_STANDARD_CATEGORY.SCATColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetSCATNull() {
                this[this.tableJCM_MASTER_STANDARD_CATEGORY.SCATColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsSCDESCNull() {
                return this.IsNull(this.tableJCM_MASTER_STANDARD_CATEGORY.SCDESCColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetSCDESCNull() {
                this[this.tableJCM_MASTER_STANDARD_CATEGORY.SCDESCColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsSCCTYPENull() {
                return this.IsNull(this.tableJCM_MASTER_STANDARD_CATEGORY.SCCTYPEColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetSCCTYPENull() {
                this[this.tableJCM_MASTER_STANDARD_CATEGORY.SCCTYPEColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsSCCACCANull() {
                return this.IsNull(this.tableJCM_MASTER_STANDARD_CATEGORY.SCCACCAColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetSCCACCANull() {
                this[this.tableJCM_MASTER_STANDARD_CATEGORY.SCCACCAColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsSCCACCBNull() {
                return this.IsNull(this.tableJCM_MASTER_STANDARD_CATEGORY.SCCACCBColumn);
            }
        }
    }
}

#pragma warning restore 1591
