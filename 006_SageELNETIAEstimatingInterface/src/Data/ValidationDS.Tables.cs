/*
 * Holds the schemas of several typed DataTable classes nested in ValidationDS: cost codes,
 * standard cost codes, categories, standard categories, extras, a single cost-control column, and
 * a ValidationError table whose four string columns hold a phase or item, a cost code or category,
 * a problem and a resolution. Each table's constructor sets its name and then runs InitClass
 * between BeginInit and EndInit; InitClass creates the columns in a fixed order and caches them in
 * private fields. NewRowFromBuilder and GetRowType make the table produce its own typed row class,
 * which is why the indexers and NewXRow methods can cast safely. After base.Clone, which builds
 * the copy through CreateInstance, InitVars binds the copy's column fields by name. The OnRow
 * overrides pass each DataTable change notification on to a matching typed event.
 */
namespace Sage.ELNETIA.EstimatingInterface.Data {

    public partial class ValidationDS : global::System.Data.DataSet {

        /// <summary>
        ///Head of the JCM_MASTER_COST_CODE table; the rest is in ValidationDS.Designer.cs.
        ///</summary>
        public partial class JCM_MASTER_COST_CODEDataTable {

            /// <summary>
            /// Each columnX field below caches one DataColumn of this table, so that typed code can
            /// read row[column] without a lookup by name on every access. The matching XColumn
            /// property returns the cached field as it stands, so it returns null until the field
            /// has been assigned.
            /// </summary>
            private global::System.Data.DataColumn columnPJOB;

            private global::System.Data.DataColumn columnPEXTRA;

            private global::System.Data.DataColumn columnPHASE;

            private global::System.Data.DataColumn columnPDESC;

            private global::System.Data.DataColumn columnPGPHASE;

            private global::System.Data.DataColumn columnPCTYPE;

            private global::System.Data.DataColumn columnPCSTACC;

            private global::System.Data.DataColumn columnPOVRHT;

            private global::System.Data.DataColumn columnPPUDESC;

            private global::System.Data.DataColumn columnPUDESC;

            private global::System.Data.DataColumn columnPSNDBL;

            private global::System.Data.DataColumn columnPUEWSL;

            private global::System.Data.DataColumn columnPTAXEX;

            private global::System.Data.DataColumn columnPSTATUS;

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public JCM_MASTER_COST_CODEDataTable() {
                // The name is fixed before any column exists. Code that finds this table in a
                // DataSet by name, such as Tables["JCM_MASTER_COST_CODE"], depends on this exact
                // string.
                this.TableName = "JCM_MASTER_COST_CODE";
                // BeginInit and EndInit are DataTable's ISupportInitialize pair. Keeping InitClass
                // between them lets the table finish its setup once, after all columns are in
                // place, rather than after each addition.
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }

            /// <summary>
            /// Returns the cached PJOB column. Passing this object to a row indexer avoids the
            /// by-name search that row["PJOB"] performs.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn PJOBColumn {
                get {
                    return this.columnPJOB;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn PEXTRAColumn {
                get {
                    return this.columnPEXTRA;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn PHASEColumn {
                get {
                    return this.columnPHASE;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn PDESCColumn {
                get {
                    return this.columnPDESC;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn PGPHASEColumn {
                get {
                    return this.columnPGPHASE;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn PCTYPEColumn {
                get {
                    return this.columnPCTYPE;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn PCSTACCColumn {
                get {
                    return this.columnPCSTACC;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn POVRHTColumn {
                get {
                    return this.columnPOVRHT;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn PPUDESCColumn {
                get {
                    return this.columnPPUDESC;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn PUDESCColumn {
                get {
                    return this.columnPUDESC;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn PSNDBLColumn {
                get {
                    return this.columnPSNDBL;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn PUEWSLColumn {
                get {
                    return this.columnPUEWSL;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn PTAXEXColumn {
                get {
                    return this.columnPTAXEX;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn PSTATUSColumn {
                get {
                    return this.columnPSTATUS;
                }
            }

            /// <summary>
            /// Counts every entry in Rows, including rows whose RowState is Deleted, because those
            /// rows stay in the collection until AcceptChanges runs. A loop that must skip deleted
            /// rows has to test RowState itself. Browsable(false) keeps this property out of
            /// designer property grids.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.ComponentModel.Browsable(false)]
            public int Count {
                get {
                    return this.Rows.Count;
                }
            }

            /// <summary>
            /// Indexes into Rows by position and casts the result to the typed row. An index below
            /// zero or at or above Count throws from the underlying DataRowCollection. The cast
            /// succeeds because the rows this table creates are built as typed rows.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public JCM_MASTER_COST_CODERow this[int index] {
                get {
                    return ((JCM_MASTER_COST_CODERow)(this.Rows[index]));
                }
            }

            /// <summary>
            /// Private delegate that stores the handlers subscribed to
            /// JCM_MASTER_COST_CODERowChanging through the explicit accessors below. It is null
            /// while no handler is attached.
            /// </summary>
            private JCM_MASTER_COST_CODERowChangeEventHandler j;

            /// <summary>
            /// The accessors use delegate combination on the field j. Subscribing the same handler
            /// twice adds it twice, so it runs twice. Removing a handler drops its last occurrence,
            /// and removing one that was never added leaves the field unchanged.
            /// </summary>
            public event JCM_MASTER_COST_CODERowChangeEventHandler JCM_MASTER_COST_CODERowChanging {
                add { this.j += value; }
                remove { this.j -= value; }
            }

            /// <summary>
            /// Stores the handlers for JCM_MASTER_COST_CODERowChanged, using the same combine and
            /// remove behaviour as j above.
            /// </summary>
            private JCM_MASTER_COST_CODERowChangeEventHandler k;

            public event JCM_MASTER_COST_CODERowChangeEventHandler JCM_MASTER_COST_CODERowChanged {
                add { this.k += value; }
                remove { this.k -= value; }
            }

            /// <summary>
            /// Stores the handlers for JCM_MASTER_COST_CODERowDeleting, using the same combine and
            /// remove behaviour as j above.
            /// </summary>
            private JCM_MASTER_COST_CODERowChangeEventHandler l;

            public event JCM_MASTER_COST_CODERowChangeEventHandler JCM_MASTER_COST_CODERowDeleting {
                add { this.l += value; }
                remove { this.l -= value; }
            }

            /// <summary>
            /// Stores the handlers for JCM_MASTER_COST_CODERowDeleted, using the same combine and
            /// remove behaviour as j above.
            /// </summary>
            private JCM_MASTER_COST_CODERowChangeEventHandler m;

            public event JCM_MASTER_COST_CODERowChangeEventHandler JCM_MASTER_COST_CODERowDeleted {
                add { this.m += value; }
                remove { this.m -= value; }
            }

            /// <summary>
            /// Attaches a detached row, usually one created by this table's NewRow.
            /// DataRowCollection.Add rejects, with an exception, a row that is already in a table
            /// or that belongs to a different table.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void AddJCM_MASTER_COST_CODERow(JCM_MASTER_COST_CODERow row) {
                this.Rows.Add(row);
            }

            /// <summary>
            /// Enumerates the same Rows collection that Count and the indexer use. Items come back
            /// as object, and deleted rows are included, so callers cast to JCM_MASTER_COST_CODERow
            /// and check RowState where that matters.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public virtual global::System.Collections.IEnumerator GetEnumerator() {
                return this.Rows.GetEnumerator();
            }

            /// <summary>
            /// base.Clone copies the schema but no rows. It returns the object built by
            /// CreateInstance, so the cast to the typed table holds. InitVars must then run so the
            /// clone's column fields refer to the clone's own columns; without it the typed XColumn
            /// properties of the copy would not match its Columns collection.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public override global::System.Data.DataTable Clone() {
                JCM_MASTER_COST_CODEDataTable cln = ((JCM_MASTER_COST_CODEDataTable)(base.Clone()));
                cln.InitVars();
                return cln;
            }
        }

        /// <summary>
        ///InitClass and row members of the JCM_MASTER_STANDARD_COST_CODE table.
        ///</summary>
        public partial class JCM_MASTER_STANDARD_COST_CODEDataTable {

            /// <summary>
            /// Builds the 37 columns of the standard cost code table in order. Each column's
            /// position in this sequence becomes its ordinal, so ItemArray contents and positional
            /// access such as row[0] depend on it. Adding, removing or reordering lines here shifts
            /// the ordinals of every later column, and InitVars must use the same names.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            private void InitClass() {
                // Each constructor call passes the name, the CLR type, a null expression (so the
                // column stores values rather than computing them) and MappingType.Element, which
                // writes the column as a child element when the data set is saved as XML.
                this.columnSPHASE = new global::System.Data.DataColumn("SPHASE", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnSPHASE);
                this.columnSPDESC = new global::System.Data.DataColumn("SPDESC", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnSPDESC);
                // SPGPHAS is the only bool column in this table. Values assigned to it are stored
                // as bool, and DBNull marks an unset value.
                this.columnSPGPHAS = new global::System.Data.DataColumn("SPGPHAS", typeof(bool), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnSPGPHAS);
                // SPCTYPE holds a short. Values outside the range -32768 to 32767 cannot be stored
                // in it.
                this.columnSPCTYPE = new global::System.Data.DataColumn("SPCTYPE", typeof(short), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnSPCTYPE);
                this.columnSPCACCA = new global::System.Data.DataColumn("SPCACCA", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnSPCACCA);
                this.columnSPCACCB = new global::System.Data.DataColumn("SPCACCB", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnSPCACCB);
                this.columnSPCACCC = new global::System.Data.DataColumn("SPCACCC", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnSPCACCC);
                this.columnSPOVRHT = new global::System.Data.DataColumn("SPOVRHT", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnSPOVRHT);
                this.columnSPUDESC = new global::System.Data.DataColumn("SPUDESC", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnSPUDESC);
                this.columnSPCUDSC = new global::System.Data.DataColumn("SPCUDSC", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnSPCUDSC);
                // SPSNDBL and SPUEWSL are also short columns, unlike the string columns around
                // them. Code that reads them must unbox to short, not to int.
                this.columnSPSNDBL = new global::System.Data.DataColumn("SPSNDBL", typeof(short), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnSPSNDBL);
                this.columnSPUEWSL = new global::System.Data.DataColumn("SPUEWSL", typeof(short), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnSPUEWSL);
                this.columnSPTAXEX = new global::System.Data.DataColumn("SPTAXEX", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnSPTAXEX);
                // Twelve SPCATn and SPUDn string pairs follow, in alternating order. The first 13
                // columns take ordinals 0 to 12, so SPCATn sits at ordinal 11 + 2n and SPUDn at 12
                // + 2n. For example, SPCAT1 is at 13, SPUD1 at 14, and SPUD12 at 36, the last
                // column.
                this.columnSPCAT1 = new global::System.Data.DataColumn("SPCAT1", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnSPCAT1);
                this.columnSPUD1 = new global::System.Data.DataColumn("SPUD1", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnSPUD1);
                this.columnSPCAT2 = new global::System.Data.DataColumn("SPCAT2", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnSPCAT2);
                this.columnSPUD2 = new global::System.Data.DataColumn("SPUD2", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnSPUD2);
                this.columnSPCAT3 = new global::System.Data.DataColumn("SPCAT3", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnSPCAT3);
                this.columnSPUD3 = new global::System.Data.DataColumn("SPUD3", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnSPUD3);
                this.columnSPCAT4 = new global::System.Data.DataColumn("SPCAT4", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnSPCAT4);
                this.columnSPUD4 = new global::System.Data.DataColumn("SPUD4", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnSPUD4);
                this.columnSPCAT5 = new global::System.Data.DataColumn("SPCAT5", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnSPCAT5);
                this.columnSPUD5 = new global::System.Data.DataColumn("SPUD5", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnSPUD5);
                this.columnSPCAT6 = new global::System.Data.DataColumn("SPCAT6", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnSPCAT6);
                this.columnSPUD6 = new global::System.Data.DataColumn("SPUD6", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnSPUD6);
                this.columnSPCAT7 = new global::System.Data.DataColumn("SPCAT7", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnSPCAT7);
                this.columnSPUD7 = new global::System.Data.DataColumn("SPUD7", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnSPUD7);
                this.columnSPCAT8 = new global::System.Data.DataColumn("SPCAT8", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnSPCAT8);
                this.columnSPUD8 = new global::System.Data.DataColumn("SPUD8", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnSPUD8);
                this.columnSPCAT9 = new global::System.Data.DataColumn("SPCAT9", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnSPCAT9);
                this.columnSPUD9 = new global::System.Data.DataColumn("SPUD9", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnSPUD9);
                this.columnSPCAT10 = new global::System.Data.DataColumn("SPCAT10", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnSPCAT10);
                this.columnSPUD10 = new global::System.Data.DataColumn("SPUD10", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnSPUD10);
                this.columnSPCAT11 = new global::System.Data.DataColumn("SPCAT11", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnSPCAT11);
                this.columnSPUD11 = new global::System.Data.DataColumn("SPUD11", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnSPUD11);
                this.columnSPCAT12 = new global::System.Data.DataColumn("SPCAT12", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnSPCAT12);
                this.columnSPUD12 = new global::System.Data.DataColumn("SPUD12", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnSPUD12);
            }

            /// <summary>
            /// Returns a detached typed row that already has this table's schema, with its columns
            /// at their defaults (DBNull, since no DefaultValue is set). The row is not in Rows
            /// until it is passed to an Add method, so Count does not change here.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public JCM_MASTER_STANDARD_COST_CODERow NewJCM_MASTER_STANDARD_COST_CODERow() {
                return ((JCM_MASTER_STANDARD_COST_CODERow)(this.NewRow()));
            }

            /// <summary>
            /// DataTable calls this factory whenever it makes a row, for example through NewRow or
            /// while loading data. Returning the typed row here is what allows the casts in
            /// NewJCM_MASTER_STANDARD_COST_CODERow and in event forwarding.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override global::System.Data.DataRow NewRowFromBuilder(global::System.Data.DataRowBuilder builder) {
                return new JCM_MASTER_STANDARD_COST_CODERow(builder);
            }

            /// <summary>
            /// Tells DataTable which row class to use when it allocates row arrays, so that arrays
            /// returned by methods such as Select hold this typed row class.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override global::System.Type GetRowType() {
                return typeof(JCM_MASTER_STANDARD_COST_CODERow);
            }

            /// <summary>
            /// The base call runs first, so handlers attached to the plain DataTable.RowChanged
            /// event see the change before handlers of the typed event. The null check skips
            /// building the event object when nobody is subscribed. e.Action reports whether the
            /// change was an add, change, commit or rollback.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override void OnRowChanged(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowChanged(e);
                if ((this.JCM_MASTER_STANDARD_COST_CODERowChanged != null)) {
                    this.JCM_MASTER_STANDARD_COST_CODERowChanged(this, new JCM_MASTER_STANDARD_COST_CODERowChangeEvent(((JCM_MASTER_STANDARD_COST_CODERow)(e.Row)), e.Action));
                }
            }

            /// <summary>
            /// RowChanging is raised before the change is applied. An exception thrown by a typed
            /// handler propagates out of the call that started the change, so the change is not
            /// completed.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override void OnRowChanging(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowChanging(e);
                if ((this.JCM_MASTER_STANDARD_COST_CODERowChanging != null)) {
                    this.JCM_MASTER_STANDARD_COST_CODERowChanging(this, new JCM_MASTER_STANDARD_COST_CODERowChangeEvent(((JCM_MASTER_STANDARD_COST_CODERow)(e.Row)), e.Action));
                }
            }

            /// <summary>
            /// Raised after a row has been marked deleted. Reading its current column values at
            /// this point throws, so handlers that need the values should use the Original version
            /// or handle RowDeleting instead.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override void OnRowDeleted(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowDeleted(e);
                if ((this.JCM_MASTER_STANDARD_COST_CODERowDeleted != null)) {
                    this.JCM_MASTER_STANDARD_COST_CODERowDeleted(this, new JCM_MASTER_STANDARD_COST_CODERowChangeEvent(((JCM_MASTER_STANDARD_COST_CODERow)(e.Row)), e.Action));
                }
            }

            /// <summary>
            /// Raised before the deletion takes effect, while the row's current values can still be
            /// read.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override void OnRowDeleting(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowDeleting(e);
                if ((this.JCM_MASTER_STANDARD_COST_CODERowDeleting != null)) {
                    this.JCM_MASTER_STANDARD_COST_CODERowDeleting(this, new JCM_MASTER_STANDARD_COST_CODERowChangeEvent(((JCM_MASTER_STANDARD_COST_CODERow)(e.Row)), e.Action));
                }
            }

            /// <summary>
            /// Rows.Remove takes the row out of the collection outright, with the same effect as
            /// Delete followed by AcceptChanges. The row is therefore not kept in a Deleted state
            /// for any later update pass, and Count drops at once.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void RemoveJCM_MASTER_STANDARD_COST_CODERow(JCM_MASTER_STANDARD_COST_CODERow row) {
                this.Rows.Remove(row);
            }
        }

        /// <summary>
        ///Represents the strongly named DataTable class.
        ///</summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public class ValidationErrorDataTable : global::System.Data.DataTable, global::System.Collections.IEnumerable {

            /// <summary>
            /// The four column fields for the ValidationError table. All four columns are strings,
            /// in the order Phase_Item, CostCode_Category, Problem, Resolution.
            /// </summary>
            private global::System.Data.DataColumn columnPhase_Item;

            private global::System.Data.DataColumn columnCostCode_Category;

            private global::System.Data.DataColumn columnProblem;

            private global::System.Data.DataColumn columnResolution;

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public ValidationErrorDataTable() {
                // The table registers as "ValidationError", without the DataTable suffix of the
                // class name. Lookups by name must use that shorter string.
                this.TableName = "ValidationError";
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn Phase_ItemColumn {
                get {
                    return this.columnPhase_Item;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn CostCode_CategoryColumn {
                get {
                    return this.columnCostCode_Category;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn ProblemColumn {
                get {
                    return this.columnProblem;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn ResolutionColumn {
                get {
                    return this.columnResolution;
                }
            }

            /// <summary>
            /// Includes rows still in the Deleted state, as described for the cost code table.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.ComponentModel.Browsable(false)]
            public int Count {
                get {
                    return this.Rows.Count;
                }
            }

            /// <summary>
            /// Positional typed access. An index outside 0 to Count - 1 throws.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public ValidationErrorRow this[int index] {
                get {
                    return ((ValidationErrorRow)(this.Rows[index]));
                }
            }

            /// <summary>
            /// Field-like events. Unlike the cost code table's explicit accessors, the compiler
            /// supplies the add and remove logic and the backing storage.
            /// </summary>
            public event ValidationErrorRowChangeEventHandler ValidationErrorRowChanging;

            public event ValidationErrorRowChangeEventHandler ValidationErrorRowChanged;

            public event ValidationErrorRowChangeEventHandler ValidationErrorRowDeleting;

            public event ValidationErrorRowChangeEventHandler ValidationErrorRowDeleted;

            /// <summary>
            /// Adds a row that was prepared with NewValidationErrorRow. A row already attached to
            /// any table is rejected.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void AddValidationErrorRow(ValidationErrorRow row) {
                this.Rows.Add(row);
            }

            /// <summary>
            /// Creates, fills and attaches a row in one call. For example,
            /// AddValidationErrorRow("1000", "100", "Missing category", "Add it") yields a row with
            /// Phase_Item "1000", CostCode_Category "100", Problem "Missing category" and
            /// Resolution "Add it", appended last so Count rises by one.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public ValidationErrorRow AddValidationErrorRow(string Phase_Item, string CostCode_Category, string Problem, string Resolution) {
                ValidationErrorRow rowValidationError = ((ValidationErrorRow)(this.NewRow()));
                // The array order must match the column order set in InitClass, because ItemArray
                // assigns values by position and not by name.
                global::System.Object[] columnValuesArray = new object[] {
                        Phase_Item,
                        CostCode_Category,
                        Problem,
                        Resolution};
                // A null element leaves that column at its default, which is DBNull here, so
                // passing null for Resolution yields a row whose Resolution is DBNull rather than
                // an empty string.
                rowValidationError.ItemArray = columnValuesArray;
                // The values are set while the row is still detached, so when it joins the table
                // the Add notifications carry a fully filled row.
                this.Rows.Add(rowValidationError);
                return rowValidationError;
            }

            /// <summary>
            /// Yields the rows as object, in insertion order, including rows marked deleted.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public virtual global::System.Collections.IEnumerator GetEnumerator() {
                return this.Rows.GetEnumerator();
            }

            /// <summary>
            /// Schema-only copy with no rows. InitVars rebinds the clone's four column fields to
            /// the clone's own columns.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public override global::System.Data.DataTable Clone() {
                ValidationErrorDataTable cln = ((ValidationErrorDataTable)(base.Clone()));
                cln.InitVars();
                return cln;
            }

            /// <summary>
            /// Base Clone and Copy build their new table through this method, so copies stay
            /// ValidationErrorDataTable instances and the cast in Clone succeeds.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override global::System.Data.DataTable CreateInstance() {
                return new ValidationErrorDataTable();
            }

            /// <summary>
            /// Looks up each column by name in the current Columns collection. DataColumnCollection
            /// returns null for a missing name, so a column renamed in InitClass but not here would
            /// leave its field, and the matching XColumn property, null.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal void InitVars() {
                this.columnPhase_Item = base.Columns["Phase_Item"];
                this.columnCostCode_Category = base.Columns["CostCode_Category"];
                this.columnProblem = base.Columns["Problem"];
                this.columnResolution = base.Columns["Resolution"];
            }

            /// <summary>
            /// Creates the four string columns in the order that AddValidationErrorRow's value
            /// array relies on: Phase_Item at 0, CostCode_Category at 1, Problem at 2 and
            /// Resolution at 3.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            private void InitClass() {
                this.columnPhase_Item = new global::System.Data.DataColumn("Phase_Item", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnPhase_Item);
                this.columnCostCode_Category = new global::System.Data.DataColumn("CostCode_Category", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnCostCode_Category);
                this.columnProblem = new global::System.Data.DataColumn("Problem", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnProblem);
                this.columnResolution = new global::System.Data.DataColumn("Resolution", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnResolution);
            }

            /// <summary>
            /// Detached row with all four columns DBNull. It must be added before it counts toward
            /// Count or appears in the indexer.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public ValidationErrorRow NewValidationErrorRow() {
                return ((ValidationErrorRow)(this.NewRow()));
            }

            /// <summary>
            /// Makes rows built by this table ValidationErrorRow instances, which the indexer and
            /// the event forwarding depend on.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override global::System.Data.DataRow NewRowFromBuilder(global::System.Data.DataRowBuilder builder) {
                return new ValidationErrorRow(builder);
            }

            /// <summary>
            /// Row type used by DataTable when it allocates arrays of this table's rows.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override global::System.Type GetRowType() {
                return typeof(ValidationErrorRow);
            }

            /// <summary>
            /// Forwards to the typed event after the base notification, passing the row cast to
            /// ValidationErrorRow together with the change action.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override void OnRowChanged(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowChanged(e);
                if ((this.ValidationErrorRowChanged != null)) {
                    this.ValidationErrorRowChanged(this, new ValidationErrorRowChangeEvent(((ValidationErrorRow)(e.Row)), e.Action));
                }
            }

            /// <summary>
            /// Runs before the change is applied. A handler that throws stops the change from
            /// completing.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override void OnRowChanging(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowChanging(e);
                if ((this.ValidationErrorRowChanging != null)) {
                    this.ValidationErrorRowChanging(this, new ValidationErrorRowChangeEvent(((ValidationErrorRow)(e.Row)), e.Action));
                }
            }

            /// <summary>
            /// After deletion the row's current values can no longer be read, so handlers that need
            /// them must use the original version.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override void OnRowDeleted(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowDeleted(e);
                if ((this.ValidationErrorRowDeleted != null)) {
                    this.ValidationErrorRowDeleted(this, new ValidationErrorRowChangeEvent(((ValidationErrorRow)(e.Row)), e.Action));
                }
            }

            /// <summary>
            /// Fires while the row's values are still readable, before the delete takes effect.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override void OnRowDeleting(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowDeleting(e);
                if ((this.ValidationErrorRowDeleting != null)) {
                    this.ValidationErrorRowDeleting(this, new ValidationErrorRowChangeEvent(((ValidationErrorRow)(e.Row)), e.Action));
                }
            }

            /// <summary>
            /// Removes the row outright instead of marking it deleted, so it leaves Count and the
            /// enumeration at once.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void RemoveValidationErrorRow(ValidationErrorRow row) {
                this.Rows.Remove(row);
            }
        }

        /// <summary>
        ///Represents the strongly named DataTable class.
        ///</summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public class JCM_MASTER_JC_COST_CONTROLSDataTable : global::System.Data.DataTable, global::System.Collections.IEnumerable {

            /// <summary>
            /// This table has a single short column, CCATUSG. It therefore has one field, one
            /// column property and one entry each in InitVars and InitClass.
            /// </summary>
            private global::System.Data.DataColumn columnCCATUSG;

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public JCM_MASTER_JC_COST_CONTROLSDataTable() {
                // The table name must stay "JCM_MASTER_JC_COST_CONTROLS" for lookups by name in
                // the containing data set.
                this.TableName = "JCM_MASTER_JC_COST_CONTROLS";
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn CCATUSGColumn {
                get {
                    return this.columnCCATUSG;
                }
            }

            /// <summary>
            /// Counts the rows in Rows, including any that are marked deleted but not yet accepted.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.ComponentModel.Browsable(false)]
            public int Count {
                get {
                    return this.Rows.Count;
                }
            }

            /// <summary>
            /// Typed positional access. The cast relies on NewRowFromBuilder producing
            /// JCM_MASTER_JC_COST_CONTROLSRow objects.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public JCM_MASTER_JC_COST_CONTROLSRow this[int index] {
                get {
                    return ((JCM_MASTER_JC_COST_CONTROLSRow)(this.Rows[index]));
                }
            }

            public event JCM_MASTER_JC_COST_CONTROLSRowChangeEventHandler JCM_MASTER_JC_COST_CONTROLSRowChanging;

            public event JCM_MASTER_JC_COST_CONTROLSRowChangeEventHandler JCM_MASTER_JC_COST_CONTROLSRowChanged;

            public event JCM_MASTER_JC_COST_CONTROLSRowChangeEventHandler JCM_MASTER_JC_COST_CONTROLSRowDeleting;

            public event JCM_MASTER_JC_COST_CONTROLSRowChangeEventHandler JCM_MASTER_JC_COST_CONTROLSRowDeleted;

            /// <summary>
            /// Attaches a detached row from NewJCM_MASTER_JC_COST_CONTROLSRow. An exception is
            /// thrown if the row already belongs to a table.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void AddJCM_MASTER_JC_COST_CONTROLSRow(JCM_MASTER_JC_COST_CONTROLSRow row) {
                this.Rows.Add(row);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public virtual global::System.Collections.IEnumerator GetEnumerator() {
                return this.Rows.GetEnumerator();
            }

            /// <summary>
            /// The clone copies the one-column schema but no rows, and InitVars then binds
            /// columnCCATUSG to the clone's own column.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public override global::System.Data.DataTable Clone() {
                JCM_MASTER_JC_COST_CONTROLSDataTable cln = ((JCM_MASTER_JC_COST_CONTROLSDataTable)(base.Clone()));
                cln.InitVars();
                return cln;
            }

            /// <summary>
            /// Called by base Clone and Copy so that their results keep this typed class.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override global::System.Data.DataTable CreateInstance() {
                return new JCM_MASTER_JC_COST_CONTROLSDataTable();
            }

            /// <summary>
            /// Rebinds the single cached column by name. If CCATUSG were missing the field would
            /// become null.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal void InitVars() {
                this.columnCCATUSG = base.Columns["CCATUSG"];
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            private void InitClass() {
                // CCATUSG stores a short, so a value must fit the range -32768 to 32767 and is
                // read back as short.
                this.columnCCATUSG = new global::System.Data.DataColumn("CCATUSG", typeof(short), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnCCATUSG);
            }

            /// <summary>
            /// The new row starts with CCATUSG as DBNull and stays outside the table until it is
            /// added.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public JCM_MASTER_JC_COST_CONTROLSRow NewJCM_MASTER_JC_COST_CONTROLSRow() {
                return ((JCM_MASTER_JC_COST_CONTROLSRow)(this.NewRow()));
            }

            /// <summary>
            /// The typed row factory that makes the casts in this class valid.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override global::System.Data.DataRow NewRowFromBuilder(global::System.Data.DataRowBuilder builder) {
                return new JCM_MASTER_JC_COST_CONTROLSRow(builder);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override global::System.Type GetRowType() {
                return typeof(JCM_MASTER_JC_COST_CONTROLSRow);
            }

            /// <summary>
            /// The base notification runs first, then the typed event gets the row cast to
            /// JCM_MASTER_JC_COST_CONTROLSRow.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override void OnRowChanged(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowChanged(e);
                if ((this.JCM_MASTER_JC_COST_CONTROLSRowChanged != null)) {
                    this.JCM_MASTER_JC_COST_CONTROLSRowChanged(this, new JCM_MASTER_JC_COST_CONTROLSRowChangeEvent(((JCM_MASTER_JC_COST_CONTROLSRow)(e.Row)), e.Action));
                }
            }

            /// <summary>
            /// A handler that throws here propagates out of the operation that caused the change,
            /// so the change does not complete.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override void OnRowChanging(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowChanging(e);
                if ((this.JCM_MASTER_JC_COST_CONTROLSRowChanging != null)) {
                    this.JCM_MASTER_JC_COST_CONTROLSRowChanging(this, new JCM_MASTER_JC_COST_CONTROLSRowChangeEvent(((JCM_MASTER_JC_COST_CONTROLSRow)(e.Row)), e.Action));
                }
            }

            /// <summary>
            /// The row's current values are no longer readable once this fires.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override void OnRowDeleted(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowDeleted(e);
                if ((this.JCM_MASTER_JC_COST_CONTROLSRowDeleted != null)) {
                    this.JCM_MASTER_JC_COST_CONTROLSRowDeleted(this, new JCM_MASTER_JC_COST_CONTROLSRowChangeEvent(((JCM_MASTER_JC_COST_CONTROLSRow)(e.Row)), e.Action));
                }
            }

            /// <summary>
            /// Raised while the row can still be read, before the deletion is recorded.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override void OnRowDeleting(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowDeleting(e);
                if ((this.JCM_MASTER_JC_COST_CONTROLSRowDeleting != null)) {
                    this.JCM_MASTER_JC_COST_CONTROLSRowDeleting(this, new JCM_MASTER_JC_COST_CONTROLSRowChangeEvent(((JCM_MASTER_JC_COST_CONTROLSRow)(e.Row)), e.Action));
                }
            }

            /// <summary>
            /// Physically removes the row, without leaving a Deleted-state entry behind.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void RemoveJCM_MASTER_JC_COST_CONTROLSRow(JCM_MASTER_JC_COST_CONTROLSRow row) {
                this.Rows.Remove(row);
            }
        }

        /// <summary>
        ///Represents the strongly named DataTable class.
        ///</summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public class JCM_MASTER_CATEGORYDataTable : global::System.Data.DataTable, global::System.Collections.IEnumerable {

            /// <summary>
            /// Ten column fields for the category table. Eight of them are strings, and CCTYPE and
            /// CSTATUS are shorts.
            /// </summary>
            private global::System.Data.DataColumn columnCJOB;

            private global::System.Data.DataColumn columnCEXTRA;

            private global::System.Data.DataColumn columnCPHASE;

            private global::System.Data.DataColumn columnCAT;

            private global::System.Data.DataColumn columnCDESC;

            private global::System.Data.DataColumn columnCCTYPE;

            private global::System.Data.DataColumn columnCCSTACC;

            private global::System.Data.DataColumn columnCUDESC;

            private global::System.Data.DataColumn columnCTAXEX;

            private global::System.Data.DataColumn columnCSTATUS;

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public JCM_MASTER_CATEGORYDataTable() {
                // Fixed table name used when the data set looks the table up by name.
                this.TableName = "JCM_MASTER_CATEGORY";
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn CJOBColumn {
                get {
                    return this.columnCJOB;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn CEXTRAColumn {
                get {
                    return this.columnCEXTRA;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn CPHASEColumn {
                get {
                    return this.columnCPHASE;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn CATColumn {
                get {
                    return this.columnCAT;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn CDESCColumn {
                get {
                    return this.columnCDESC;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn CCTYPEColumn {
                get {
                    return this.columnCCTYPE;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn CCSTACCColumn {
                get {
                    return this.columnCCSTACC;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn CUDESCColumn {
                get {
                    return this.columnCUDESC;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn CTAXEXColumn {
                get {
                    return this.columnCTAXEX;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn CSTATUSColumn {
                get {
                    return this.columnCSTATUS;
                }
            }

            /// <summary>
            /// Counts the rows in Rows, deleted-but-unaccepted rows included.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.ComponentModel.Browsable(false)]
            public int Count {
                get {
                    return this.Rows.Count;
                }
            }

            /// <summary>
            /// The cast holds because the table builds its rows as JCM_MASTER_CATEGORYRow. An
            /// out-of-range index throws.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public JCM_MASTER_CATEGORYRow this[int index] {
                get {
                    return ((JCM_MASTER_CATEGORYRow)(this.Rows[index]));
                }
            }

            public event JCM_MASTER_CATEGORYRowChangeEventHandler JCM_MASTER_CATEGORYRowChanging;

            public event JCM_MASTER_CATEGORYRowChangeEventHandler JCM_MASTER_CATEGORYRowChanged;

            public event JCM_MASTER_CATEGORYRowChangeEventHandler JCM_MASTER_CATEGORYRowDeleting;

            public event JCM_MASTER_CATEGORYRowChangeEventHandler JCM_MASTER_CATEGORYRowDeleted;

            /// <summary>
            /// Adds a row created by NewJCM_MASTER_CATEGORYRow. A row attached elsewhere is
            /// rejected.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void AddJCM_MASTER_CATEGORYRow(JCM_MASTER_CATEGORYRow row) {
                this.Rows.Add(row);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public virtual global::System.Collections.IEnumerator GetEnumerator() {
                return this.Rows.GetEnumerator();
            }

            /// <summary>
            /// Schema-only copy, with InitVars run so the clone's ten column fields refer to the
            /// clone's columns.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public override global::System.Data.DataTable Clone() {
                JCM_MASTER_CATEGORYDataTable cln = ((JCM_MASTER_CATEGORYDataTable)(base.Clone()));
                cln.InitVars();
                return cln;
            }

            /// <summary>
            /// Keeps base Clone and Copy results typed as JCM_MASTER_CATEGORYDataTable.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override global::System.Data.DataTable CreateInstance() {
                return new JCM_MASTER_CATEGORYDataTable();
            }

            /// <summary>
            /// Binds all ten fields by column name. The names here must match those used in
            /// InitClass, or the field for any unmatched name becomes null.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal void InitVars() {
                this.columnCJOB = base.Columns["CJOB"];
                this.columnCEXTRA = base.Columns["CEXTRA"];
                this.columnCPHASE = base.Columns["CPHASE"];
                this.columnCAT = base.Columns["CAT"];
                this.columnCDESC = base.Columns["CDESC"];
                this.columnCCTYPE = base.Columns["CCTYPE"];
                this.columnCCSTACC = base.Columns["CCSTACC"];
                this.columnCUDESC = base.Columns["CUDESC"];
                this.columnCTAXEX = base.Columns["CTAXEX"];
                this.columnCSTATUS = base.Columns["CSTATUS"];
            }

            /// <summary>
            /// Adds the ten category columns. Their order fixes the ordinals, from CJOB at 0 to
            /// CSTATUS at 9.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            private void InitClass() {
                this.columnCJOB = new global::System.Data.DataColumn("CJOB", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnCJOB);
                this.columnCEXTRA = new global::System.Data.DataColumn("CEXTRA", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnCEXTRA);
                this.columnCPHASE = new global::System.Data.DataColumn("CPHASE", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnCPHASE);
                this.columnCAT = new global::System.Data.DataColumn("CAT", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnCAT);
                this.columnCDESC = new global::System.Data.DataColumn("CDESC", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnCDESC);
                // CCTYPE is a short, not a string, so readers must unbox it as short.
                this.columnCCTYPE = new global::System.Data.DataColumn("CCTYPE", typeof(short), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnCCTYPE);
                this.columnCCSTACC = new global::System.Data.DataColumn("CCSTACC", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnCCSTACC);
                this.columnCUDESC = new global::System.Data.DataColumn("CUDESC", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnCUDESC);
                this.columnCTAXEX = new global::System.Data.DataColumn("CTAXEX", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnCTAXEX);
                // CSTATUS, the last column at ordinal 9, is also a short.
                this.columnCSTATUS = new global::System.Data.DataColumn("CSTATUS", typeof(short), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnCSTATUS);
            }

            /// <summary>
            /// Returns a detached row with every column DBNull. Nothing enters Rows until an Add
            /// method is called.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public JCM_MASTER_CATEGORYRow NewJCM_MASTER_CATEGORYRow() {
                return ((JCM_MASTER_CATEGORYRow)(this.NewRow()));
            }

            /// <summary>
            /// Factory that makes this table's rows JCM_MASTER_CATEGORYRow instances.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override global::System.Data.DataRow NewRowFromBuilder(global::System.Data.DataRowBuilder builder) {
                return new JCM_MASTER_CATEGORYRow(builder);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override global::System.Type GetRowType() {
                return typeof(JCM_MASTER_CATEGORYRow);
            }

            /// <summary>
            /// Base handlers run first, then the typed RowChanged subscribers get the cast row and
            /// the action.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override void OnRowChanged(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowChanged(e);
                if ((this.JCM_MASTER_CATEGORYRowChanged != null)) {
                    this.JCM_MASTER_CATEGORYRowChanged(this, new JCM_MASTER_CATEGORYRowChangeEvent(((JCM_MASTER_CATEGORYRow)(e.Row)), e.Action));
                }
            }

            /// <summary>
            /// Raised before the change takes effect. A throwing handler aborts the operation that
            /// caused it.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override void OnRowChanging(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowChanging(e);
                if ((this.JCM_MASTER_CATEGORYRowChanging != null)) {
                    this.JCM_MASTER_CATEGORYRowChanging(this, new JCM_MASTER_CATEGORYRowChangeEvent(((JCM_MASTER_CATEGORYRow)(e.Row)), e.Action));
                }
            }

            /// <summary>
            /// The deleted row's current values cannot be read from here on.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override void OnRowDeleted(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowDeleted(e);
                if ((this.JCM_MASTER_CATEGORYRowDeleted != null)) {
                    this.JCM_MASTER_CATEGORYRowDeleted(this, new JCM_MASTER_CATEGORYRowChangeEvent(((JCM_MASTER_CATEGORYRow)(e.Row)), e.Action));
                }
            }

            /// <summary>
            /// Last point at which the row's current values are still readable before deletion.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override void OnRowDeleting(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowDeleting(e);
                if ((this.JCM_MASTER_CATEGORYRowDeleting != null)) {
                    this.JCM_MASTER_CATEGORYRowDeleting(this, new JCM_MASTER_CATEGORYRowChangeEvent(((JCM_MASTER_CATEGORYRow)(e.Row)), e.Action));
                }
            }

            /// <summary>
            /// Removes the row outright rather than marking it deleted.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void RemoveJCM_MASTER_CATEGORYRow(JCM_MASTER_CATEGORYRow row) {
                this.Rows.Remove(row);
            }
        }

        /// <summary>
        ///Represents the strongly named DataTable class.
        ///</summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public class JCM_MASTER_EXTRADataTable : global::System.Data.DataTable, global::System.Collections.IEnumerable {

            /// <summary>
            /// Four column fields for the extra table: XJOB, EXTRA and XDESC are strings, and
            /// XSTATUS is a short.
            /// </summary>
            private global::System.Data.DataColumn columnXJOB;

            private global::System.Data.DataColumn columnEXTRA;

            private global::System.Data.DataColumn columnXDESC;

            private global::System.Data.DataColumn columnXSTATUS;

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public JCM_MASTER_EXTRADataTable() {
                // The table name "JCM_MASTER_EXTRA" is the key for lookups by name.
                this.TableName = "JCM_MASTER_EXTRA";
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn XJOBColumn {
                get {
                    return this.columnXJOB;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn EXTRAColumn {
                get {
                    return this.columnEXTRA;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn XDESCColumn {
                get {
                    return this.columnXDESC;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn XSTATUSColumn {
                get {
                    return this.columnXSTATUS;
                }
            }

            /// <summary>
            /// Includes deleted rows that are not yet accepted.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.ComponentModel.Browsable(false)]
            public int Count {
                get {
                    return this.Rows.Count;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public JCM_MASTER_EXTRARow this[int index] {
                get {
                    return ((JCM_MASTER_EXTRARow)(this.Rows[index]));
                }
            }

            public event JCM_MASTER_EXTRARowChangeEventHandler JCM_MASTER_EXTRARowChanging;

            public event JCM_MASTER_EXTRARowChangeEventHandler JCM_MASTER_EXTRARowChanged;

            public event JCM_MASTER_EXTRARowChangeEventHandler JCM_MASTER_EXTRARowDeleting;

            public event JCM_MASTER_EXTRARowChangeEventHandler JCM_MASTER_EXTRARowDeleted;

            /// <summary>
            /// Adds a prepared detached row. A row already in a table throws.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void AddJCM_MASTER_EXTRARow(JCM_MASTER_EXTRARow row) {
                this.Rows.Add(row);
            }

            /// <summary>
            /// Builds and attaches a row in one step. For example, AddJCM_MASTER_EXTRARow("J1",
            /// "01", "Extra work", 1) stores XJOB "J1", EXTRA "01", XDESC "Extra work" and XSTATUS
            /// 1 at ordinals 0 to 3.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public JCM_MASTER_EXTRARow AddJCM_MASTER_EXTRARow(string XJOB, string EXTRA, string XDESC, short XSTATUS) {
                JCM_MASTER_EXTRARow rowJCM_MASTER_EXTRA = ((JCM_MASTER_EXTRARow)(this.NewRow()));
                // The array is positional and must follow the InitClass order. XSTATUS is boxed as
                // a short, which matches the short column type exactly.
                global::System.Object[] columnValuesArray = new object[] {
                        XJOB,
                        EXTRA,
                        XDESC,
                        XSTATUS};
                // Null string arguments leave their columns at DBNull. XSTATUS cannot be null
                // because its parameter is a short.
                rowJCM_MASTER_EXTRA.ItemArray = columnValuesArray;
                this.Rows.Add(rowJCM_MASTER_EXTRA);
                return rowJCM_MASTER_EXTRA;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public virtual global::System.Collections.IEnumerator GetEnumerator() {
                return this.Rows.GetEnumerator();
            }

            /// <summary>
            /// The copy has the schema but no rows. InitVars rebinds the four column fields to the
            /// copy's columns.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public override global::System.Data.DataTable Clone() {
                JCM_MASTER_EXTRADataTable cln = ((JCM_MASTER_EXTRADataTable)(base.Clone()));
                cln.InitVars();
                return cln;
            }

            /// <summary>
            /// Used by base Clone and Copy so that copies remain JCM_MASTER_EXTRADataTable
            /// instances.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override global::System.Data.DataTable CreateInstance() {
                return new JCM_MASTER_EXTRADataTable();
            }

            /// <summary>
            /// By-name binding. A name that does not match a column leaves its field null.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal void InitVars() {
                this.columnXJOB = base.Columns["XJOB"];
                this.columnEXTRA = base.Columns["EXTRA"];
                this.columnXDESC = base.Columns["XDESC"];
                this.columnXSTATUS = base.Columns["XSTATUS"];
            }

            /// <summary>
            /// Column order here (XJOB, EXTRA, XDESC, XSTATUS) is what the value array in the add
            /// method above relies on.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            private void InitClass() {
                this.columnXJOB = new global::System.Data.DataColumn("XJOB", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnXJOB);
                this.columnEXTRA = new global::System.Data.DataColumn("EXTRA", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnEXTRA);
                this.columnXDESC = new global::System.Data.DataColumn("XDESC", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnXDESC);
                this.columnXSTATUS = new global::System.Data.DataColumn("XSTATUS", typeof(short), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnXSTATUS);
            }

            /// <summary>
            /// Detached row with all columns DBNull, outside Rows until added.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public JCM_MASTER_EXTRARow NewJCM_MASTER_EXTRARow() {
                return ((JCM_MASTER_EXTRARow)(this.NewRow()));
            }

            /// <summary>
            /// Produces JCM_MASTER_EXTRARow instances, which the casts in this class require.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override global::System.Data.DataRow NewRowFromBuilder(global::System.Data.DataRowBuilder builder) {
                return new JCM_MASTER_EXTRARow(builder);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override global::System.Type GetRowType() {
                return typeof(JCM_MASTER_EXTRARow);
            }

            /// <summary>
            /// Typed RowChanged subscribers run after the base DataTable notification.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override void OnRowChanged(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowChanged(e);
                if ((this.JCM_MASTER_EXTRARowChanged != null)) {
                    this.JCM_MASTER_EXTRARowChanged(this, new JCM_MASTER_EXTRARowChangeEvent(((JCM_MASTER_EXTRARow)(e.Row)), e.Action));
                }
            }

            /// <summary>
            /// A throwing handler stops the change from completing.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override void OnRowChanging(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowChanging(e);
                if ((this.JCM_MASTER_EXTRARowChanging != null)) {
                    this.JCM_MASTER_EXTRARowChanging(this, new JCM_MASTER_EXTRARowChangeEvent(((JCM_MASTER_EXTRARow)(e.Row)), e.Action));
                }
            }

            /// <summary>
            /// After this fires, only the original version of the row's values can be read.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override void OnRowDeleted(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowDeleted(e);
                if ((this.JCM_MASTER_EXTRARowDeleted != null)) {
                    this.JCM_MASTER_EXTRARowDeleted(this, new JCM_MASTER_EXTRARowChangeEvent(((JCM_MASTER_EXTRARow)(e.Row)), e.Action));
                }
            }

            /// <summary>
            /// Fires before the deletion while the row's current values remain readable.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override void OnRowDeleting(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowDeleting(e);
                if ((this.JCM_MASTER_EXTRARowDeleting != null)) {
                    this.JCM_MASTER_EXTRARowDeleting(this, new JCM_MASTER_EXTRARowChangeEvent(((JCM_MASTER_EXTRARow)(e.Row)), e.Action));
                }
            }

            /// <summary>
            /// Removes the row immediately, as if it were deleted and then accepted.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void RemoveJCM_MASTER_EXTRARow(JCM_MASTER_EXTRARow row) {
                this.Rows.Remove(row);
            }
        }

        /// <summary>
        ///Represents the strongly named DataTable class.
        ///</summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public class JCM_MASTER_STANDARD_CATEGORYDataTable : global::System.Data.DataTable, global::System.Collections.IEnumerable {

            /// <summary>
            /// Eight column fields for the standard category table. SCCTYPE is a short and the rest
            /// are strings.
            /// </summary>
            private global::System.Data.DataColumn columnSCAT;

            private global::System.Data.DataColumn columnSCDESC;

            private global::System.Data.DataColumn columnSCCTYPE;

            private global::System.Data.DataColumn columnSCCACCA;

            private global::System.Data.DataColumn columnSCCACCB;

            private global::System.Data.DataColumn columnSCCACCC;

            private global::System.Data.DataColumn columnSCUDESC;

            private global::System.Data.DataColumn columnSCTAXEX;

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public JCM_MASTER_STANDARD_CATEGORYDataTable() {
                // Fixed name used to find this table in the data set.
                this.TableName = "JCM_MASTER_STANDARD_CATEGORY";
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn SCATColumn {
                get {
                    return this.columnSCAT;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn SCDESCColumn {
                get {
                    return this.columnSCDESC;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn SCCTYPEColumn {
                get {
                    return this.columnSCCTYPE;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn SCCACCAColumn {
                get {
                    return this.columnSCCACCA;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn SCCACCBColumn {
                get {
                    return this.columnSCCACCB;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn SCCACCCColumn {
                get {
                    return this.columnSCCACCC;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn SCUDESCColumn {
                get {
                    return this.columnSCUDESC;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn SCTAXEXColumn {
                get {
                    return this.columnSCTAXEX;
                }
            }

            /// <summary>
            /// Counts every entry in Rows, including rows still marked deleted.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.ComponentModel.Browsable(false)]
            public int Count {
                get {
                    return this.Rows.Count;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public JCM_MASTER_STANDARD_CATEGORYRow this[int index] {
                get {
                    return ((JCM_MASTER_STANDARD_CATEGORYRow)(this.Rows[index]));
                }
            }

            public event JCM_MASTER_STANDARD_CATEGORYRowChangeEventHandler JCM_MASTER_STANDARD_CATEGORYRowChanging;

            public event JCM_MASTER_STANDARD_CATEGORYRowChangeEventHandler JCM_MASTER_STANDARD_CATEGORYRowChanged;

            public event JCM_MASTER_STANDARD_CATEGORYRowChangeEventHandler JCM_MASTER_STANDARD_CATEGORYRowDeleting;

            public event JCM_MASTER_STANDARD_CATEGORYRowChangeEventHandler JCM_MASTER_STANDARD_CATEGORYRowDeleted;

            /// <summary>
            /// Adds a detached row. Rows already attached to a table are rejected.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void AddJCM_MASTER_STANDARD_CATEGORYRow(JCM_MASTER_STANDARD_CATEGORYRow row) {
                this.Rows.Add(row);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public virtual global::System.Collections.IEnumerator GetEnumerator() {
                return this.Rows.GetEnumerator();
            }

            /// <summary>
            /// Copies the schema without rows, then rebinds the column fields through InitVars.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public override global::System.Data.DataTable Clone() {
                JCM_MASTER_STANDARD_CATEGORYDataTable cln = ((JCM_MASTER_STANDARD_CATEGORYDataTable)(base.Clone()));
                cln.InitVars();
                return cln;
            }

            /// <summary>
            /// Ensures that base Clone and Copy return this typed class.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override global::System.Data.DataTable CreateInstance() {
                return new JCM_MASTER_STANDARD_CATEGORYDataTable();
            }

            /// <summary>
            /// Each lookup must use the same name as InitClass. A mismatch leaves that field null.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal void InitVars() {
                this.columnSCAT = base.Columns["SCAT"];
                this.columnSCDESC = base.Columns["SCDESC"];
                this.columnSCCTYPE = base.Columns["SCCTYPE"];
                this.columnSCCACCA = base.Columns["SCCACCA"];
                this.columnSCCACCB = base.Columns["SCCACCB"];
                this.columnSCCACCC = base.Columns["SCCACCC"];
                this.columnSCUDESC = base.Columns["SCUDESC"];
                this.columnSCTAXEX = base.Columns["SCTAXEX"];
            }

            /// <summary>
            /// Adds the eight standard category columns. SCAT takes ordinal 0, the three
            /// account-style strings SCCACCA to SCCACCC take 3 to 5, and SCTAXEX takes 7.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            private void InitClass() {
                this.columnSCAT = new global::System.Data.DataColumn("SCAT", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnSCAT);
                this.columnSCDESC = new global::System.Data.DataColumn("SCDESC", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnSCDESC);
                // SCCTYPE is the only short column in this table.
                this.columnSCCTYPE = new global::System.Data.DataColumn("SCCTYPE", typeof(short), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnSCCTYPE);
                this.columnSCCACCA = new global::System.Data.DataColumn("SCCACCA", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnSCCACCA);
                this.columnSCCACCB = new global::System.Data.DataColumn("SCCACCB", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnSCCACCB);
                this.columnSCCACCC = new global::System.Data.DataColumn("SCCACCC", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnSCCACCC);
                this.columnSCUDESC = new global::System.Data.DataColumn("SCUDESC", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnSCUDESC);
                this.columnSCTAXEX = new global::System.Data.DataColumn("SCTAXEX", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnSCTAXEX);
            }

            /// <summary>
            /// Returns a detached row with all columns DBNull, not counted until it is added.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public JCM_MASTER_STANDARD_CATEGORYRow NewJCM_MASTER_STANDARD_CATEGORYRow() {
                return ((JCM_MASTER_STANDARD_CATEGORYRow)(this.NewRow()));
            }

            /// <summary>
            /// Makes every row built by this table a JCM_MASTER_STANDARD_CATEGORYRow.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override global::System.Data.DataRow NewRowFromBuilder(global::System.Data.DataRowBuilder builder) {
                return new JCM_MASTER_STANDARD_CATEGORYRow(builder);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override global::System.Type GetRowType() {
                return typeof(JCM_MASTER_STANDARD_CATEGORYRow);
            }

            /// <summary>
            /// Base handlers first, then typed subscribers with the cast row and the change action.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override void OnRowChanged(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowChanged(e);
                if ((this.JCM_MASTER_STANDARD_CATEGORYRowChanged != null)) {
                    this.JCM_MASTER_STANDARD_CATEGORYRowChanged(this, new JCM_MASTER_STANDARD_CATEGORYRowChangeEvent(((JCM_MASTER_STANDARD_CATEGORYRow)(e.Row)), e.Action));
                }
            }

            /// <summary>
            /// Raised before the change applies. A handler exception propagates and the change does
            /// not complete.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override void OnRowChanging(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowChanging(e);
                if ((this.JCM_MASTER_STANDARD_CATEGORYRowChanging != null)) {
                    this.JCM_MASTER_STANDARD_CATEGORYRowChanging(this, new JCM_MASTER_STANDARD_CATEGORYRowChangeEvent(((JCM_MASTER_STANDARD_CATEGORYRow)(e.Row)), e.Action));
                }
            }

            /// <summary>
            /// The row's current values are unreadable once it has been deleted.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override void OnRowDeleted(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowDeleted(e);
                if ((this.JCM_MASTER_STANDARD_CATEGORYRowDeleted != null)) {
                    this.JCM_MASTER_STANDARD_CATEGORYRowDeleted(this, new JCM_MASTER_STANDARD_CATEGORYRowChangeEvent(((JCM_MASTER_STANDARD_CATEGORYRow)(e.Row)), e.Action));
                }
            }

            /// <summary>
            /// Handlers here can still read the row's current values.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override void OnRowDeleting(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowDeleting(e);
                if ((this.JCM_MASTER_STANDARD_CATEGORYRowDeleting != null)) {
                    this.JCM_MASTER_STANDARD_CATEGORYRowDeleting(this, new JCM_MASTER_STANDARD_CATEGORYRowChangeEvent(((JCM_MASTER_STANDARD_CATEGORYRow)(e.Row)), e.Action));
                }
            }

            /// <summary>
            /// Removes the row outright, so no Deleted-state entry remains in Rows.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void RemoveJCM_MASTER_STANDARD_CATEGORYRow(JCM_MASTER_STANDARD_CATEGORYRow row) {
                this.Rows.Remove(row);
            }
        }
    }
}
