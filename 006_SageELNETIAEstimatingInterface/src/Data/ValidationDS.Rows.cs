/*
 * Typed row classes, row-change event arguments and handler delegates, all nested in ValidationDS.
 * The row classes cast their owning Table once in the constructor and keep it, so every property
 * indexes the row through that table's typed column objects. Getters cast the cell to the column's
 * CLR type. An empty cell holds DBNull, fails that cast and comes back as StrongTypingException,
 * so callers test the matching IsXNull method first. SetXNull methods write DBNull. Each event
 * argument class pairs one row with the DataRowAction applied to it, and each delegate gives the
 * handler signature for one of them.
 */
namespace Sage.ELNETIA.EstimatingInterface.Data {

    public partial class ValidationDS : global::System.Data.DataSet {

        /// <summary>
        ///Head of JCM_MASTER_COST_CODERow; the rest is in ValidationDS.2.Designer.cs.
        ///</summary>
        public partial class JCM_MASTER_COST_CODERow : global::System.Data.DataRow {

            /// <summary>
            /// Owning table, kept typed so accessors reach its column properties without casting
            /// Table on every call; it is set once in the constructor and not reassigned here.
            /// </summary>
            private JCM_MASTER_COST_CODEDataTable tableJCM_MASTER_COST_CODE;

            /// <summary>
            /// Only a DataTable creates a DataRowBuilder when it makes a row, so code elsewhere
            /// cannot build rows of this type directly; internal also keeps other assemblies from
            /// calling this constructor.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal JCM_MASTER_COST_CODERow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                // Throws InvalidCastException if the row belongs to any other DataTable type;
                // every accessor below relies on this field being set.
                this.tableJCM_MASTER_COST_CODE = ((JCM_MASTER_COST_CODEDataTable)(this.Table));
            }

            /// <summary>
            /// Reads and writes pass the column object to the indexer, so no lookup by column name
            /// happens on each access.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string PJOB {
                get {
                    // A null cell holds DBNull.Value, and casting that to string throws
                    // InvalidCastException; the catch turns it into a StrongTypingException that
                    // names the column and keeps the original as inner exception.
                    try {
                        return ((string)(this[this.tableJCM_MASTER_COST_CODE.PJOBColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'PJOB\' in table \'JCM_MASTER_COST_CODE\' is DBNull.", e);
                    }
                }
                set {
                    // Assigning a cell raises the table's column-change events and, outside an
                    // explicit BeginEdit, marks an Unchanged row as Modified.
                    this[this.tableJCM_MASTER_COST_CODE.PJOBColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string PEXTRA {
                get {
                    try {
                        // On a row that is deleted but not yet accepted, the indexer throws
                        // DeletedRowInaccessibleException, which this catch does not handle.
                        return ((string)(this[this.tableJCM_MASTER_COST_CODE.PEXTRAColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        // The message is fixed per column, so the exception alone tells which cell
                        // was empty; the failed cast stays available as InnerException.
                        throw new global::System.Data.StrongTypingException("The value for column \'PEXTRA\' in table \'JCM_MASTER_COST_CODE\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableJCM_MASTER_COST_CODE.PEXTRAColumn] = value;
                }
            }

            /// <summary>
            /// The getter gives back the stored string as it is, with no trimming or padding.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string PHASE {
                get {
                    try {
                        return ((string)(this[this.tableJCM_MASTER_COST_CODE.PHASEColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        // Whether this case can happen at all depends on the column's AllowDBNull
                        // setting in the table; the getter code is the same either way.
                        throw new global::System.Data.StrongTypingException("The value for column \'PHASE\' in table \'JCM_MASTER_COST_CODE\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableJCM_MASTER_COST_CODE.PHASEColumn] = value;
                }
            }

            /// <summary>
            /// Code that shows this value should check IsPDESCNull first, because an empty cell
            /// throws here instead of reading as an empty string.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string PDESC {
                get {
                    try {
                        return ((string)(this[this.tableJCM_MASTER_COST_CODE.PDESCColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'PDESC\' in table \'JCM_MASTER_COST_CODE\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableJCM_MASTER_COST_CODE.PDESCColumn] = value;
                }
            }

            /// <summary>
            /// A bool column has no false default for an empty cell: reading it throws, so
            /// IsPGPHASENull is what tells null apart from false.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool PGPHASE {
                get {
                    try {
                        // Unboxing to bool needs the cell to hold a boxed Boolean; DBNull fails
                        // that and goes to the catch.
                        return ((bool)(this[this.tableJCM_MASTER_COST_CODE.PGPHASEColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'PGPHASE\' in table \'JCM_MASTER_COST_CODE\' is DBNull.", e);
                    }
                }
                set {
                    // A bool value cannot be null, so this setter never clears the cell;
                    // SetPGPHASENull does that.
                    this[this.tableJCM_MASTER_COST_CODE.PGPHASEColumn] = value;
                }
            }

            /// <summary>
            /// The cast is an unboxing, so it succeeds only when the cell holds a boxed Int16; for
            /// example a cell holding DBNull throws, and a cell holding the short 3 returns 3.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public short PCTYPE {
                get {
                    try {
                        return ((short)(this[this.tableJCM_MASTER_COST_CODE.PCTYPEColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'PCTYPE\' in table \'JCM_MASTER_COST_CODE\' is DBNull.", e);
                    }
                }
                set {
                    // The value arrives as a short, so this setter can never store DBNull;
                    // clearing the cell takes SetPCTYPENull.
                    this[this.tableJCM_MASTER_COST_CODE.PCTYPEColumn] = value;
                }
            }

            /// <summary>
            /// String column; an empty string and DBNull are different states here, and only DBNull
            /// makes the getter throw.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string PCSTACC {
                get {
                    try {
                        return ((string)(this[this.tableJCM_MASTER_COST_CODE.PCSTACCColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'PCSTACC\' in table \'JCM_MASTER_COST_CODE\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableJCM_MASTER_COST_CODE.PCSTACCColumn] = value;
                }
            }

            /// <summary>
            /// Returned as stored; no conversion or default is applied to the string.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string POVRHT {
                get {
                    try {
                        return ((string)(this[this.tableJCM_MASTER_COST_CODE.POVRHTColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'POVRHT\' in table \'JCM_MASTER_COST_CODE\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableJCM_MASTER_COST_CODE.POVRHTColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string PPUDESC {
                // While an edit started with BeginEdit is open, the indexer returns the proposed
                // value, so this getter shows unsaved edits until EndEdit or CancelEdit.
                get {
                    try {
                        return ((string)(this[this.tableJCM_MASTER_COST_CODE.PPUDESCColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'PPUDESC\' in table \'JCM_MASTER_COST_CODE\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableJCM_MASTER_COST_CODE.PPUDESCColumn] = value;
                }
            }

            /// <summary>
            /// A separate column from PPUDESC, with its own column object and its own null state.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string PUDESC {
                get {
                    try {
                        return ((string)(this[this.tableJCM_MASTER_COST_CODE.PUDESCColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'PUDESC\' in table \'JCM_MASTER_COST_CODE\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableJCM_MASTER_COST_CODE.PUDESCColumn] = value;
                }
            }

            /// <summary>
            /// A new row whose cell was never assigned holds the column's DefaultValue, which is
            /// DBNull unless the table sets another, so reading this on such a row throws
            /// StrongTypingException.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public short PSNDBL {
                get {
                    try {
                        return ((short)(this[this.tableJCM_MASTER_COST_CODE.PSNDBLColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'PSNDBL\' in table \'JCM_MASTER_COST_CODE\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableJCM_MASTER_COST_CODE.PSNDBLColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public short PUEWSL {
                // Returns the stored Int16 unchanged; what its values mean is left to callers.
                get {
                    try {
                        return ((short)(this[this.tableJCM_MASTER_COST_CODE.PUEWSLColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'PUEWSL\' in table \'JCM_MASTER_COST_CODE\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableJCM_MASTER_COST_CODE.PUEWSLColumn] = value;
                }
            }

            /// <summary>
            /// Kept as a string, not a bool or number; any parsing of it is left to callers.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string PTAXEX {
                get {
                    try {
                        return ((string)(this[this.tableJCM_MASTER_COST_CODE.PTAXEXColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'PTAXEX\' in table \'JCM_MASTER_COST_CODE\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableJCM_MASTER_COST_CODE.PTAXEXColumn] = value;
                }
            }

            /// <summary>
            /// The getter returns the raw short with no mapping to named states.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public short PSTATUS {
                get {
                    try {
                        return ((short)(this[this.tableJCM_MASTER_COST_CODE.PSTATUSColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'PSTATUS\' in table \'JCM_MASTER_COST_CODE\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableJCM_MASTER_COST_CODE.PSTATUSColumn] = value;
                }
            }

            /// <summary>
            /// DataRow.IsNull is true only for DBNull, so a cell holding an empty string gives
            /// false here.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsPJOBNull() {
                return this.IsNull(this.tableJCM_MASTER_COST_CODE.PJOBColumn);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetPJOBNull() {
                // Convert.DBNull is DBNull.Value. Writing it takes the same setter path as any
                // value, so column-change events still fire, and a column with AllowDBNull set to
                // false rejects it with NoNullAllowedException.
                this[this.tableJCM_MASTER_COST_CODE.PJOBColumn] = global::System.Convert.DBNull;
            }

            /// <summary>
            /// Reads no typed value, so it does not throw on an empty cell the way the PEXTRA
            /// getter does.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsPEXTRANull() {
                return this.IsNull(this.tableJCM_MASTER_COST_CODE.PEXTRAColumn);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetPEXTRANull() {
                this[this.tableJCM_MASTER_COST_CODE.PEXTRAColumn] = global::System.Convert.DBNull;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsPHASENull() {
                return this.IsNull(this.tableJCM_MASTER_COST_CODE.PHASEColumn);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetPHASENull() {
                this[this.tableJCM_MASTER_COST_CODE.PHASEColumn] = global::System.Convert.DBNull;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsPDESCNull() {
                return this.IsNull(this.tableJCM_MASTER_COST_CODE.PDESCColumn);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetPDESCNull() {
                this[this.tableJCM_MASTER_COST_CODE.PDESCColumn] = global::System.Convert.DBNull;
            }

            /// <summary>
            /// Lets a caller get a three-way answer of true, false or null by testing this before
            /// reading PGPHASE.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsPGPHASENull() {
                return this.IsNull(this.tableJCM_MASTER_COST_CODE.PGPHASEColumn);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetPGPHASENull() {
                this[this.tableJCM_MASTER_COST_CODE.PGPHASEColumn] = global::System.Convert.DBNull;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsPCTYPENull() {
                return this.IsNull(this.tableJCM_MASTER_COST_CODE.PCTYPEColumn);
            }

            /// <summary>
            /// After this call IsPCTYPENull returns true, and PCTYPE throws until a short is
            /// assigned again.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetPCTYPENull() {
                this[this.tableJCM_MASTER_COST_CODE.PCTYPEColumn] = global::System.Convert.DBNull;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsPCSTACCNull() {
                return this.IsNull(this.tableJCM_MASTER_COST_CODE.PCSTACCColumn);
            }
        }

        /// <summary>
        ///Tail of JCM_MASTER_STANDARD_CATEGORYRow; the head is in ValidationDS.3.Designer.cs.
        ///</summary>
        public partial class JCM_MASTER_STANDARD_CATEGORYRow {

            /// <summary>
            /// These members use the table field of the same partial row class: the Is methods test
            /// a column for DBNull and the Set methods write DBNull into it.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetSCCACCBNull() {
                this[this.tableJCM_MASTER_STANDARD_CATEGORY.SCCACCBColumn] = global::System.Convert.DBNull;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsSCCACCCNull() {
                return this.IsNull(this.tableJCM_MASTER_STANDARD_CATEGORY.SCCACCCColumn);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetSCCACCCNull() {
                this[this.tableJCM_MASTER_STANDARD_CATEGORY.SCCACCCColumn] = global::System.Convert.DBNull;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsSCUDESCNull() {
                return this.IsNull(this.tableJCM_MASTER_STANDARD_CATEGORY.SCUDESCColumn);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetSCUDESCNull() {
                this[this.tableJCM_MASTER_STANDARD_CATEGORY.SCUDESCColumn] = global::System.Convert.DBNull;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsSCTAXEXNull() {
                return this.IsNull(this.tableJCM_MASTER_STANDARD_CATEGORY.SCTAXEXColumn);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetSCTAXEXNull() {
                this[this.tableJCM_MASTER_STANDARD_CATEGORY.SCTAXEXColumn] = global::System.Convert.DBNull;
            }
        }

        ///<summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public class ValidationErrorRow : global::System.Data.DataRow {

            /// <summary>
            /// Cached typed table, set once by the constructor; its four columns back the string
            /// properties below.
            /// </summary>
            private ValidationErrorDataTable tableValidationError;

            /// <summary>
            /// Built only from the DataRowBuilder its table supplies; the cast below fails for any
            /// table that is not a ValidationErrorDataTable.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal ValidationErrorRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                this.tableValidationError = ((ValidationErrorDataTable)(this.Table));
            }

            /// <summary>
            /// All four properties of this row are strings with the same rule: reading an empty
            /// cell throws. For example, a row with only Problem and Resolution assigned must be
            /// read with IsPhase_ItemNull and IsCostCode_CategoryNull checks before Phase_Item or
            /// CostCode_Category.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string Phase_Item {
                get {
                    try {
                        return ((string)(this[this.tableValidationError.Phase_ItemColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'Phase_Item\' in table \'ValidationError\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableValidationError.Phase_ItemColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string CostCode_Category {
                get {
                    try {
                        return ((string)(this[this.tableValidationError.CostCode_CategoryColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'CostCode_Category\' in table \'ValidationError\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableValidationError.CostCode_CategoryColumn] = value;
                }
            }

            /// <summary>
            /// Plain text cells; nothing in this class limits their length or content beyond what
            /// the column itself allows.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string Problem {
                get {
                    try {
                        return ((string)(this[this.tableValidationError.ProblemColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'Problem\' in table \'ValidationError\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableValidationError.ProblemColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string Resolution {
                get {
                    try {
                        return ((string)(this[this.tableValidationError.ResolutionColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'Resolution\' in table \'ValidationError\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableValidationError.ResolutionColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsPhase_ItemNull() {
                return this.IsNull(this.tableValidationError.Phase_ItemColumn);
            }

            /// <summary>
            /// Puts DBNull back into the cell; after that Phase_Item throws until a value is
            /// assigned again.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetPhase_ItemNull() {
                this[this.tableValidationError.Phase_ItemColumn] = global::System.Convert.DBNull;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsCostCode_CategoryNull() {
                return this.IsNull(this.tableValidationError.CostCode_CategoryColumn);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetCostCode_CategoryNull() {
                this[this.tableValidationError.CostCode_CategoryColumn] = global::System.Convert.DBNull;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsProblemNull() {
                return this.IsNull(this.tableValidationError.ProblemColumn);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetProblemNull() {
                this[this.tableValidationError.ProblemColumn] = global::System.Convert.DBNull;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsResolutionNull() {
                return this.IsNull(this.tableValidationError.ResolutionColumn);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetResolutionNull() {
                this[this.tableValidationError.ResolutionColumn] = global::System.Convert.DBNull;
            }
        }

        ///<summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public class JCM_MASTER_JC_COST_CONTROLSRow : global::System.Data.DataRow {

            /// <summary>
            /// Typed table of this row, set once by the constructor and used by its one property
            /// and its null methods.
            /// </summary>
            private JCM_MASTER_JC_COST_CONTROLSDataTable tableJCM_MASTER_JC_COST_CONTROLS;

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal JCM_MASTER_JC_COST_CONTROLSRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                this.tableJCM_MASTER_JC_COST_CONTROLS = ((JCM_MASTER_JC_COST_CONTROLSDataTable)(this.Table));
            }

            /// <summary>
            /// The row's one typed property, a short read by unboxing, so only a boxed Int16 passes
            /// the cast.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public short CCATUSG {
                get {
                    try {
                        return ((short)(this[this.tableJCM_MASTER_JC_COST_CONTROLS.CCATUSGColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'CCATUSG\' in table \'JCM_MASTER_JC_COST_CONTROLS\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableJCM_MASTER_JC_COST_CONTROLS.CCATUSGColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsCCATUSGNull() {
                return this.IsNull(this.tableJCM_MASTER_JC_COST_CONTROLS.CCATUSGColumn);
            }

            /// <summary>
            /// Clearing this leaves the row with no value readable through its typed property until
            /// CCATUSG is set again.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetCCATUSGNull() {
                this[this.tableJCM_MASTER_JC_COST_CONTROLS.CCATUSGColumn] = global::System.Convert.DBNull;
            }
        }

        /// <summary>
        /// Handler signature for events that report a ValidationErrorRow together with the action
        /// applied to it.
        /// </summary>
        public delegate void ValidationErrorRowChangeEventHandler(object sender, ValidationErrorRowChangeEvent e);

        /// <summary>
        /// These delegates differ only in their event argument type, so each handler is tied to one
        /// row type.
        /// </summary>
        public delegate void JCM_MASTER_JC_COST_CONTROLSRowChangeEventHandler(object sender, JCM_MASTER_JC_COST_CONTROLSRowChangeEvent e);

        public delegate void JCM_MASTER_COST_CODERowChangeEventHandler(object sender, JCM_MASTER_COST_CODERowChangeEvent e);

        public delegate void JCM_MASTER_STANDARD_COST_CODERowChangeEventHandler(object sender, JCM_MASTER_STANDARD_COST_CODERowChangeEvent e);

        public delegate void JCM_MASTER_CATEGORYRowChangeEventHandler(object sender, JCM_MASTER_CATEGORYRowChangeEvent e);

        public delegate void JCM_MASTER_EXTRARowChangeEventHandler(object sender, JCM_MASTER_EXTRARowChangeEvent e);

        public delegate void JCM_MASTER_STANDARD_CATEGORYRowChangeEventHandler(object sender, JCM_MASTER_STANDARD_CATEGORYRowChangeEvent e);

        ///<summary>
        ///Row event argument class
        ///</summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public class ValidationErrorRowChangeEvent : global::System.EventArgs {

            /// <summary>
            /// Row and action are set once in the constructor and exposed only through getters; no
            /// member here changes them later, so handlers that share one instance all see the same
            /// values.
            /// </summary>
            private ValidationErrorRow eventRow;

            private global::System.Data.DataRowAction eventAction;

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public ValidationErrorRowChangeEvent(ValidationErrorRow row, global::System.Data.DataRowAction action) {
                this.eventRow = row;
                this.eventAction = action;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public ValidationErrorRow Row {
                get {
                    return this.eventRow;
                }
            }

            /// <summary>
            /// Tells what happened to Row. For example, a row added to its table and then accepted
            /// is reported first with Add and later with Commit.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataRowAction Action {
                get {
                    return this.eventAction;
                }
            }
        }

        ///<summary>
        ///Row event argument class
        ///</summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public class JCM_MASTER_JC_COST_CONTROLSRowChangeEvent : global::System.EventArgs {

            private JCM_MASTER_JC_COST_CONTROLSRow eventRow;

            private global::System.Data.DataRowAction eventAction;

            /// <summary>
            /// Takes any DataRowAction value, including Nothing, without checking it against the
            /// row's state.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public JCM_MASTER_JC_COST_CONTROLSRowChangeEvent(JCM_MASTER_JC_COST_CONTROLSRow row, global::System.Data.DataRowAction action) {
                this.eventRow = row;
                this.eventAction = action;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public JCM_MASTER_JC_COST_CONTROLSRow Row {
                get {
                    return this.eventRow;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataRowAction Action {
                get {
                    return this.eventAction;
                }
            }
        }

        ///<summary>
        ///Row event argument class
        ///</summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public class JCM_MASTER_COST_CODERowChangeEvent : global::System.EventArgs {

            private JCM_MASTER_COST_CODERow eventRow;

            private global::System.Data.DataRowAction eventAction;

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public JCM_MASTER_COST_CODERowChangeEvent(JCM_MASTER_COST_CODERow row, global::System.Data.DataRowAction action) {
                this.eventRow = row;
                this.eventAction = action;
            }

            /// <summary>
            /// Typed, so handlers can call PJOB, IsPJOBNull and the other members of this row
            /// without casting.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public JCM_MASTER_COST_CODERow Row {
                get {
                    return this.eventRow;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataRowAction Action {
                get {
                    return this.eventAction;
                }
            }
        }

        ///<summary>
        ///Row event argument class
        ///</summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public class JCM_MASTER_STANDARD_COST_CODERowChangeEvent : global::System.EventArgs {

            private JCM_MASTER_STANDARD_COST_CODERow eventRow;

            private global::System.Data.DataRowAction eventAction;

            /// <summary>
            /// Row is null if the caller passed null; this constructor does no checks.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public JCM_MASTER_STANDARD_COST_CODERowChangeEvent(JCM_MASTER_STANDARD_COST_CODERow row, global::System.Data.DataRowAction action) {
                this.eventRow = row;
                this.eventAction = action;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public JCM_MASTER_STANDARD_COST_CODERow Row {
                get {
                    return this.eventRow;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataRowAction Action {
                get {
                    return this.eventAction;
                }
            }
        }

        ///<summary>
        ///Row event argument class
        ///</summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public class JCM_MASTER_CATEGORYRowChangeEvent : global::System.EventArgs {

            private JCM_MASTER_CATEGORYRow eventRow;

            private global::System.Data.DataRowAction eventAction;

            /// <summary>
            /// Both values are required up front, since this class has no parameterless constructor
            /// and no setters.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public JCM_MASTER_CATEGORYRowChangeEvent(JCM_MASTER_CATEGORYRow row, global::System.Data.DataRowAction action) {
                this.eventRow = row;
                this.eventAction = action;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public JCM_MASTER_CATEGORYRow Row {
                get {
                    return this.eventRow;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataRowAction Action {
                get {
                    return this.eventAction;
                }
            }
        }

        ///<summary>
        ///Row event argument class
        ///</summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public class JCM_MASTER_EXTRARowChangeEvent : global::System.EventArgs {

            private JCM_MASTER_EXTRARow eventRow;

            private global::System.Data.DataRowAction eventAction;

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public JCM_MASTER_EXTRARowChangeEvent(JCM_MASTER_EXTRARow row, global::System.Data.DataRowAction action) {
                this.eventRow = row;
                this.eventAction = action;
            }

            /// <summary>
            /// The getters on a row read its current version, so in a handler that runs after a
            /// delete, reading Row's properties can throw DeletedRowInaccessibleException.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public JCM_MASTER_EXTRARow Row {
                get {
                    return this.eventRow;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataRowAction Action {
                get {
                    return this.eventAction;
                }
            }
        }

        ///<summary>
        ///Row event argument class
        ///</summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public class JCM_MASTER_STANDARD_CATEGORYRowChangeEvent : global::System.EventArgs {

            private JCM_MASTER_STANDARD_CATEGORYRow eventRow;

            private global::System.Data.DataRowAction eventAction;

            /// <summary>
            /// Handlers receive a JCM_MASTER_STANDARD_CATEGORYRow, whose SetSCCACCBNull,
            /// SetSCCACCCNull, SetSCUDESCNull and SetSCTAXEXNull clear cells through its cached
            /// table field.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public JCM_MASTER_STANDARD_CATEGORYRowChangeEvent(JCM_MASTER_STANDARD_CATEGORYRow row, global::System.Data.DataRowAction action) {
                this.eventRow = row;
                this.eventAction = action;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public JCM_MASTER_STANDARD_CATEGORYRow Row {
                get {
                    return this.eventRow;
                }
            }

            /// <summary>
            /// Commit reports AcceptChanges and Rollback reports RejectChanges on the row; Change,
            /// Add and Delete report edits.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataRowAction Action {
                get {
                    return this.eventAction;
                }
            }
        }
    }
}
