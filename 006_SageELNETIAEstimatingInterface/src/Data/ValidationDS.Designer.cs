namespace Sage.ELNETIA.EstimatingInterface.Data {

public partial class ValidationDS : global::System.Data.DataSet {
    /// <summary>
    ///Represents the strongly named DataTable class.
    ///</summary>
    public partial class JCM_MASTER_COST_CODEDataTable : global::System.Data.DataTable, global::System.Collections.IEnumerable {

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected override global::System.Data.DataTable CreateInstance() {
            return new JCM_MASTER_COST_CODEDataTable();
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        internal void InitVars() {
            this.columnPJOB = base.Columns["PJOB"];
            this.columnPEXTRA = base.Columns["PEXTRA"];
            this.columnPHASE = base.Columns["PHASE"];
            this.columnPDESC = base.Columns["PDESC"];
            this.columnPGPHASE = base.Columns["PGPHASE"];
            this.columnPCTYPE = base.Columns["PCTYPE"];
            this.columnPCSTACC = base.Columns["PCSTACC"];
            this.columnPOVRHT = base.Columns["POVRHT"];
            this.columnPPUDESC = base.Columns["PPUDESC"];
            this.columnPUDESC = base.Columns["PUDESC"];
            this.columnPSNDBL = base.Columns["PSNDBL"];
            this.columnPUEWSL = base.Columns["PUEWSL"];
            this.columnPTAXEX = base.Columns["PTAXEX"];
            this.columnPSTATUS = base.Columns["PSTATUS"];
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void InitClass() {
            this.columnPJOB = new global::System.Data.DataColumn("PJOB", typeof(string), null, global::System.Data.MappingType.Element);
            base.Columns.Add(this.columnPJOB);
            this.columnPEXTRA = new global::System.Data.DataColumn("PEXTRA", typeof(string), null, global::System.Data.MappingType.Element);
            base.Columns.Add(this.columnPEXTRA);
            this.columnPHASE = new global::System.Data.DataColumn("PHASE", typeof(string), null, global::System.Data.MappingType.Element);
            base.Columns.Add(this.columnPHASE);
            this.columnPDESC = new global::System.Data.DataColumn("PDESC", typeof(string), null, global::System.Data.MappingType.Element);
            base.Columns.Add(this.columnPDESC);
            this.columnPGPHASE = new global::System.Data.DataColumn("PGPHASE", typeof(bool), null, global::System.Data.MappingType.Element);
            base.Columns.Add(this.columnPGPHASE);
            this.columnPCTYPE = new global::System.Data.DataColumn("PCTYPE", typeof(short), null, global::System.Data.MappingType.Element);
            base.Columns.Add(this.columnPCTYPE);
            this.columnPCSTACC = new global::System.Data.DataColumn("PCSTACC", typeof(string), null, global::System.Data.MappingType.Element);
            base.Columns.Add(this.columnPCSTACC);
            this.columnPOVRHT = new global::System.Data.DataColumn("POVRHT", typeof(string), null, global::System.Data.MappingType.Element);
            base.Columns.Add(this.columnPOVRHT);
            this.columnPPUDESC = new global::System.Data.DataColumn("PPUDESC", typeof(string), null, global::System.Data.MappingType.Element);
            base.Columns.Add(this.columnPPUDESC);
            this.columnPUDESC = new global::System.Data.DataColumn("PUDESC", typeof(string), null, global::System.Data.MappingType.Element);
            base.Columns.Add(this.columnPUDESC);
            this.columnPSNDBL = new global::System.Data.DataColumn("PSNDBL", typeof(short), null, global::System.Data.MappingType.Element);
            base.Columns.Add(this.columnPSNDBL);
            this.columnPUEWSL = new global::System.Data.DataColumn("PUEWSL", typeof(short), null, global::System.Data.MappingType.Element);
            base.Columns.Add(this.columnPUEWSL);
            this.columnPTAXEX = new global::System.Data.DataColumn("PTAXEX", typeof(string), null, global::System.Data.MappingType.Element);
            base.Columns.Add(this.columnPTAXEX);
            this.columnPSTATUS = new global::System.Data.DataColumn("PSTATUS", typeof(short), null, global::System.Data.MappingType.Element);
            base.Columns.Add(this.columnPSTATUS);
        }


        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public JCM_MASTER_COST_CODERow NewJCM_MASTER_COST_CODERow() {
            return ((JCM_MASTER_COST_CODERow)(this.NewRow()));
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected override global::System.Data.DataRow NewRowFromBuilder(global::System.Data.DataRowBuilder builder) {
            return new JCM_MASTER_COST_CODERow(builder);
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected override global::System.Type GetRowType() {
            return typeof(JCM_MASTER_COST_CODERow);
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected override void OnRowChanged(global::System.Data.DataRowChangeEventArgs e) {
            base.OnRowChanged(e);
            if ((this.k != null)) {
                this.k(this, new JCM_MASTER_COST_CODERowChangeEvent(((JCM_MASTER_COST_CODERow)(e.Row)), e.Action));
            }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected override void OnRowChanging(global::System.Data.DataRowChangeEventArgs e) {
            base.OnRowChanging(e);
            if ((this.j != null)) {
                this.j(this, new JCM_MASTER_COST_CODERowChangeEvent(((JCM_MASTER_COST_CODERow)(e.Row)), e.Action));
            }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected override void OnRowDeleted(global::System.Data.DataRowChangeEventArgs e) {
            base.OnRowDeleted(e);
            if ((this.m != null)) {
                this.m(this, new JCM_MASTER_COST_CODERowChangeEvent(((JCM_MASTER_COST_CODERow)(e.Row)), e.Action));
            }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected override void OnRowDeleting(global::System.Data.DataRowChangeEventArgs e) {
            base.OnRowDeleting(e);
            if ((this.l != null)) {
                this.l(this, new JCM_MASTER_COST_CODERowChangeEvent(((JCM_MASTER_COST_CODERow)(e.Row)), e.Action));
            }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public void RemoveJCM_MASTER_COST_CODERow(JCM_MASTER_COST_CODERow row) {
            this.Rows.Remove(row);
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public static global::System.Xml.Schema.XmlSchemaComplexType GetTypedTableSchema(global::System.Xml.Schema.XmlSchemaSet xs) {
            global::System.Xml.Schema.XmlSchemaComplexType type = new global::System.Xml.Schema.XmlSchemaComplexType();
            global::System.Xml.Schema.XmlSchemaSequence sequence = new global::System.Xml.Schema.XmlSchemaSequence();
            ValidationDS ds = new ValidationDS();
            global::System.Xml.Schema.XmlSchemaAny any1 = new global::System.Xml.Schema.XmlSchemaAny();
            any1.Namespace = "http://www.w3.org/2001/XMLSchema";
            any1.MinOccurs = new decimal(0);
            any1.MaxOccurs = decimal.MaxValue;
            any1.ProcessContents = global::System.Xml.Schema.XmlSchemaContentProcessing.Lax;
            sequence.Items.Add(any1);
            global::System.Xml.Schema.XmlSchemaAny any2 = new global::System.Xml.Schema.XmlSchemaAny();
            any2.Namespace = "urn:schemas-microsoft-com:xml-diffgram-v1";
            any2.MinOccurs = new decimal(1);
            any2.ProcessContents = global::System.Xml.Schema.XmlSchemaContentProcessing.Lax;
            sequence.Items.Add(any2);
            global::System.Xml.Schema.XmlSchemaAttribute attribute1 = new global::System.Xml.Schema.XmlSchemaAttribute();
            attribute1.Name = "namespace";
            attribute1.FixedValue = ds.Namespace;
            type.Attributes.Add(attribute1);
            global::System.Xml.Schema.XmlSchemaAttribute attribute2 = new global::System.Xml.Schema.XmlSchemaAttribute();
            attribute2.Name = "tableTypeName";
            attribute2.FixedValue = "JCM_MASTER_COST_CODEDataTable";
            type.Attributes.Add(attribute2);
            type.Particle = sequence;
            global::System.Xml.Schema.XmlSchema dsSchema = ds.GetSchemaSerializable();
            if (xs.Contains(dsSchema.TargetNamespace)) {
                global::System.IO.MemoryStream s1 = new global::System.IO.MemoryStream();
                global::System.IO.MemoryStream s2 = new global::System.IO.MemoryStream();
                try {
                    global::System.Xml.Schema.XmlSchema schema = null;
                    dsSchema.Write(s1);
                    for (global::System.Collections.IEnumerator schemas = xs.Schemas(dsSchema.TargetNamespace).GetEnumerator(); schemas.MoveNext(); ) {
                        schema = ((global::System.Xml.Schema.XmlSchema)(schemas.Current));
                        s2.SetLength(0);
                        schema.Write(s2);
                        if ((s1.Length == s2.Length)) {
                            s1.Position = 0;
                            s2.Position = 0;
                            for (; ((s1.Position != s1.Length) 
                                        && (s1.ReadByte() == s2.ReadByte())); ) {
                                ;
                            }
                            if ((s1.Position == s1.Length)) {
                                return type;
                            }
                        }
                    }
                }
                finally {
                    if ((s1 != null)) {
                        s1.Close();
                    }
                    if ((s2 != null)) {
                        s2.Close();
                    }
                }
            }
            xs.Add(dsSchema);
            return type;
        }
    }

    /// <summary>
    ///Represents the strongly named DataTable class.
    ///</summary>
    [System.Serializable()]
    [System.Xml.Serialization.XmlSchemaProviderAttribute("GetTypedTableSchema")]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
    public partial class JCM_MASTER_STANDARD_COST_CODEDataTable : global::System.Data.DataTable, global::System.Collections.IEnumerable {

        private global::System.Data.DataColumn columnSPHASE;

        private global::System.Data.DataColumn columnSPDESC;

        private global::System.Data.DataColumn columnSPGPHAS;

        private global::System.Data.DataColumn columnSPCTYPE;

        private global::System.Data.DataColumn columnSPCACCA;

        private global::System.Data.DataColumn columnSPCACCB;

        private global::System.Data.DataColumn columnSPCACCC;

        private global::System.Data.DataColumn columnSPOVRHT;

        private global::System.Data.DataColumn columnSPUDESC;

        private global::System.Data.DataColumn columnSPCUDSC;

        private global::System.Data.DataColumn columnSPSNDBL;

        private global::System.Data.DataColumn columnSPUEWSL;

        private global::System.Data.DataColumn columnSPTAXEX;

        private global::System.Data.DataColumn columnSPCAT1;

        private global::System.Data.DataColumn columnSPUD1;

        private global::System.Data.DataColumn columnSPCAT2;

        private global::System.Data.DataColumn columnSPUD2;

        private global::System.Data.DataColumn columnSPCAT3;

        private global::System.Data.DataColumn columnSPUD3;

        private global::System.Data.DataColumn columnSPCAT4;

        private global::System.Data.DataColumn columnSPUD4;

        private global::System.Data.DataColumn columnSPCAT5;

        private global::System.Data.DataColumn columnSPUD5;

        private global::System.Data.DataColumn columnSPCAT6;

        private global::System.Data.DataColumn columnSPUD6;

        private global::System.Data.DataColumn columnSPCAT7;

        private global::System.Data.DataColumn columnSPUD7;

        private global::System.Data.DataColumn columnSPCAT8;

        private global::System.Data.DataColumn columnSPUD8;

        private global::System.Data.DataColumn columnSPCAT9;

        private global::System.Data.DataColumn columnSPUD9;

        private global::System.Data.DataColumn columnSPCAT10;

        private global::System.Data.DataColumn columnSPUD10;

        private global::System.Data.DataColumn columnSPCAT11;

        private global::System.Data.DataColumn columnSPUD11;

        private global::System.Data.DataColumn columnSPCAT12;

        private global::System.Data.DataColumn columnSPUD12;

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public JCM_MASTER_STANDARD_COST_CODEDataTable() {
            this.TableName = "JCM_MASTER_STANDARD_COST_CODE";
            this.BeginInit();
            this.InitClass();
            this.EndInit();
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        internal JCM_MASTER_STANDARD_COST_CODEDataTable(global::System.Data.DataTable table) {
            this.TableName = table.TableName;
            if ((table.CaseSensitive != table.DataSet.CaseSensitive)) {
                this.CaseSensitive = table.CaseSensitive;
            }
            if ((table.Locale.ToString() != table.DataSet.Locale.ToString())) {
                this.Locale = table.Locale;
            }
            if ((table.Namespace != table.DataSet.Namespace)) {
                this.Namespace = table.Namespace;
            }
            this.Prefix = table.Prefix;
            this.MinimumCapacity = table.MinimumCapacity;
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected JCM_MASTER_STANDARD_COST_CODEDataTable(global::System.Runtime.Serialization.SerializationInfo info, global::System.Runtime.Serialization.StreamingContext context) : 
                base(info, context) {
            this.InitVars();
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public global::System.Data.DataColumn SPHASEColumn {
            get {
                return this.columnSPHASE;
            }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public global::System.Data.DataColumn SPDESCColumn {
            get {
                return this.columnSPDESC;
            }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public global::System.Data.DataColumn SPGPHASColumn {
            get {
                return this.columnSPGPHAS;
            }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public global::System.Data.DataColumn SPCTYPEColumn {
            get {
                return this.columnSPCTYPE;
            }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public global::System.Data.DataColumn SPCACCAColumn {
            get {
                return this.columnSPCACCA;
            }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public global::System.Data.DataColumn SPCACCBColumn {
            get {
                return this.columnSPCACCB;
            }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public global::System.Data.DataColumn SPCACCCColumn {
            get {
                return this.columnSPCACCC;
            }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public global::System.Data.DataColumn SPOVRHTColumn {
            get {
                return this.columnSPOVRHT;
            }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public global::System.Data.DataColumn SPUDESCColumn {
            get {
                return this.columnSPUDESC;
            }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public global::System.Data.DataColumn SPCUDSCColumn {
            get {
                return this.columnSPCUDSC;
            }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public global::System.Data.DataColumn SPSNDBLColumn {
            get {
                return this.columnSPSNDBL;
            }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public global::System.Data.DataColumn SPUEWSLColumn {
            get {
                return this.columnSPUEWSL;
            }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public global::System.Data.DataColumn SPTAXEXColumn {
            get {
                return this.columnSPTAXEX;
            }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public global::System.Data.DataColumn SPCAT1Column {
            get {
                return this.columnSPCAT1;
            }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public global::System.Data.DataColumn SPUD1Column {
            get {
                return this.columnSPUD1;
            }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public global::System.Data.DataColumn SPCAT2Column {
            get {
                return this.columnSPCAT2;
            }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public global::System.Data.DataColumn SPUD2Column {
            get {
                return this.columnSPUD2;
            }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public global::System.Data.DataColumn SPCAT3Column {
            get {
                return this.columnSPCAT3;
            }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public global::System.Data.DataColumn SPUD3Column {
            get {
                return this.columnSPUD3;
            }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public global::System.Data.DataColumn SPCAT4Column {
            get {
                return this.columnSPCAT4;
            }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public global::System.Data.DataColumn SPUD4Column {
            get {
                return this.columnSPUD4;
            }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public global::System.Data.DataColumn SPCAT5Column {
            get {
                return this.columnSPCAT5;
            }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public global::System.Data.DataColumn SPUD5Column {
            get {
                return this.columnSPUD5;
            }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public global::System.Data.DataColumn SPCAT6Column {
            get {
                return this.columnSPCAT6;
            }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public global::System.Data.DataColumn SPUD6Column {
            get {
                return this.columnSPUD6;
            }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public global::System.Data.DataColumn SPCAT7Column {
            get {
                return this.columnSPCAT7;
            }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public global::System.Data.DataColumn SPUD7Column {
            get {
                return this.columnSPUD7;
            }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public global::System.Data.DataColumn SPCAT8Column {
            get {
                return this.columnSPCAT8;
            }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public global::System.Data.DataColumn SPUD8Column {
            get {
                return this.columnSPUD8;
            }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public global::System.Data.DataColumn SPCAT9Column {
            get {
                return this.columnSPCAT9;
            }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public global::System.Data.DataColumn SPUD9Column {
            get {
                return this.columnSPUD9;
            }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public global::System.Data.DataColumn SPCAT10Column {
            get {
                return this.columnSPCAT10;
            }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public global::System.Data.DataColumn SPUD10Column {
            get {
                return this.columnSPUD10;
            }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public global::System.Data.DataColumn SPCAT11Column {
            get {
                return this.columnSPCAT11;
            }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public global::System.Data.DataColumn SPUD11Column {
            get {
                return this.columnSPUD11;
            }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public global::System.Data.DataColumn SPCAT12Column {
            get {
                return this.columnSPCAT12;
            }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public global::System.Data.DataColumn SPUD12Column {
            get {
                return this.columnSPUD12;
            }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.ComponentModel.Browsable(false)]
        public int Count {
            get {
                return this.Rows.Count;
            }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public JCM_MASTER_STANDARD_COST_CODERow this[int index] {
            get {
                return ((JCM_MASTER_STANDARD_COST_CODERow)(this.Rows[index]));
            }
        }

        public event JCM_MASTER_STANDARD_COST_CODERowChangeEventHandler JCM_MASTER_STANDARD_COST_CODERowChanging;

        public event JCM_MASTER_STANDARD_COST_CODERowChangeEventHandler JCM_MASTER_STANDARD_COST_CODERowChanged;

        public event JCM_MASTER_STANDARD_COST_CODERowChangeEventHandler JCM_MASTER_STANDARD_COST_CODERowDeleting;

        public event JCM_MASTER_STANDARD_COST_CODERowChangeEventHandler JCM_MASTER_STANDARD_COST_CODERowDeleted;

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public void AddJCM_MASTER_STANDARD_COST_CODERow(JCM_MASTER_STANDARD_COST_CODERow row) {
            this.Rows.Add(row);
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public JCM_MASTER_STANDARD_COST_CODERow AddJCM_MASTER_STANDARD_COST_CODERow(string SPHASE, string SPDESC, bool SPGPHAS, short SPCTYPE, string SPCACCA, string SPCACCB, string SPCACCC, string SPOVRHT, string SPUDESC, string SPCUDSC, short SPSNDBL, short SPUEWSL, string SPTAXEX, string SPCAT1, string SPUD1, string SPCAT2, string SPUD2, string SPCAT3, string SPUD3, string SPCAT4, string SPUD4, string SPCAT5, string SPUD5, string SPCAT6, string SPUD6, string SPCAT7, string SPUD7, string SPCAT8, string SPUD8, string SPCAT9, string SPUD9, string SPCAT10, string SPUD10, string SPCAT11, string SPUD11, string SPCAT12, string SPUD12) {
            JCM_MASTER_STANDARD_COST_CODERow rowJCM_MASTER_STANDARD_COST_CODERow = ((JCM_MASTER_STANDARD_COST_CODERow)(this.NewRow()));
            global::System.Object[] columnValuesArray = new object[] {
                    SPHASE,
                    SPDESC,
                    SPGPHAS,
                    SPCTYPE,
                    SPCACCA,
                    SPCACCB,
                    SPCACCC,
                    SPOVRHT,
                    SPUDESC,
                    SPCUDSC,
                    SPSNDBL,
                    SPUEWSL,
                    SPTAXEX,
                    SPCAT1,
                    SPUD1,
                    SPCAT2,
                    SPUD2,
                    SPCAT3,
                    SPUD3,
                    SPCAT4,
                    SPUD4,
                    SPCAT5,
                    SPUD5,
                    SPCAT6,
                    SPUD6,
                    SPCAT7,
                    SPUD7,
                    SPCAT8,
                    SPUD8,
                    SPCAT9,
                    SPUD9,
                    SPCAT10,
                    SPUD10,
                    SPCAT11,
                    SPUD11,
                    SPCAT12,
                    SPUD12};
            rowJCM_MASTER_STANDARD_COST_CODERow.ItemArray = columnValuesArray;
            this.Rows.Add(rowJCM_MASTER_STANDARD_COST_CODERow);
            return rowJCM_MASTER_STANDARD_COST_CODERow;
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public virtual global::System.Collections.IEnumerator GetEnumerator() {
            return this.Rows.GetEnumerator();
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public override global::System.Data.DataTable Clone() {
            JCM_MASTER_STANDARD_COST_CODEDataTable cln = ((JCM_MASTER_STANDARD_COST_CODEDataTable)(base.Clone()));
            cln.InitVars();
            return cln;
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected override global::System.Data.DataTable CreateInstance() {
            return new JCM_MASTER_STANDARD_COST_CODEDataTable();
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        internal void InitVars() {
            this.columnSPHASE = base.Columns["SPHASE"];
            this.columnSPDESC = base.Columns["SPDESC"];
            this.columnSPGPHAS = base.Columns["SPGPHAS"];
            this.columnSPCTYPE = base.Columns["SPCTYPE"];
            this.columnSPCACCA = base.Columns["SPCACCA"];
            this.columnSPCACCB = base.Columns["SPCACCB"];
            this.columnSPCACCC = base.Columns["SPCACCC"];
            this.columnSPOVRHT = base.Columns["SPOVRHT"];
            this.columnSPUDESC = base.Columns["SPUDESC"];
            this.columnSPCUDSC = base.Columns["SPCUDSC"];
            this.columnSPSNDBL = base.Columns["SPSNDBL"];
            this.columnSPUEWSL = base.Columns["SPUEWSL"];
            this.columnSPTAXEX = base.Columns["SPTAXEX"];
            this.columnSPCAT1 = base.Columns["SPCAT1"];
            this.columnSPUD1 = base.Columns["SPUD1"];
            this.columnSPCAT2 = base.Columns["SPCAT2"];
            this.columnSPUD2 = base.Columns["SPUD2"];
            this.columnSPCAT3 = base.Columns["SPCAT3"];
            this.columnSPUD3 = base.Columns["SPUD3"];
            this.columnSPCAT4 = base.Columns["SPCAT4"];
            this.columnSPUD4 = base.Columns["SPUD4"];
            this.columnSPCAT5 = base.Columns["SPCAT5"];
            this.columnSPUD5 = base.Columns["SPUD5"];
            this.columnSPCAT6 = base.Columns["SPCAT6"];
            this.columnSPUD6 = base.Columns["SPUD6"];
            this.columnSPCAT7 = base.Columns["SPCAT7"];
            this.columnSPUD7 = base.Columns["SPUD7"];
            this.columnSPCAT8 = base.Columns["SPCAT8"];
            this.columnSPUD8 = base.Columns["SPUD8"];
            this.columnSPCAT9 = base.Columns["SPCAT9"];
            this.columnSPUD9 = base.Columns["SPUD9"];
            this.columnSPCAT10 = base.Columns["SPCAT10"];
            this.columnSPUD10 = base.Columns["SPUD10"];
            this.columnSPCAT11 = base.Columns["SPCAT11"];
            this.columnSPUD11 = base.Columns["SPUD11"];
            this.columnSPCAT12 = base.Columns["SPCAT12"];
            this.columnSPUD12 = base.Columns["SPUD12"];
        }
    }
}

}
