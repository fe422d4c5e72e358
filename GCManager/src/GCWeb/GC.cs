/*
 * Builds a typed DataSet for a game catalogue. Twelve tables are added: the GAME to GAME_DUMP
 * chain, the REGION, PUBLISHER, DUMPER and LOADER_STATUS lists, and a plain SCENE_INFO table.
 * GCTable creates each typed table, types its columns as int or string by column name, sets its
 * primary key and makes its rows as the table's own row class. Each chain table's key is its
 * parent's key with one more column (KeyOf), so Relate can join parent and child on columns of the
 * same names. It names each relation from the two table names, and the row classes look their
 * parents up by those names.
 */
namespace LanbeRel.GCWeb
{
	using System;
	using System.Data;
	using System.Reflection;

	/// <summary>
	/// The typed data set of the game list: one table for each list of the catalogue,
	/// keyed and related the way the windows look rows up and walk from parent to child.
	/// </summary>
	public class GC : DataSet
	{
		private GAMEDataTable tableGAME = new GAMEDataTable();
		private REGIONDataTable tableREGION = new REGIONDataTable();
		private PUBLISHERDataTable tablePUBLISHER = new PUBLISHERDataTable();
		private LOADER_STATUSDataTable tableLOADER_STATUS = new LOADER_STATUSDataTable();
		private DUMPERDataTable tableDUMPER = new DUMPERDataTable();
		/// <summary>
		/// Unlike the other tables, SCENE_INFO is a plain DataTable with untyped rows; the
		/// constructor defines its columns and key, so SCENE_ID and SCENE_RAR_COUNT come out as int
		/// and the rest as string.
		/// </summary>
		private DataTable tableSCENE_INFO = new DataTable("SCENE_INFO");
		private GAME_REGIONDataTable tableGAME_REGION = new GAME_REGIONDataTable();
		private GAME_DISKDataTable tableGAME_DISK = new GAME_DISKDataTable();
		private GAME_VERSIONDataTable tableGAME_VERSION = new GAME_VERSIONDataTable();
		private GAME_HASHDataTable tableGAME_HASH = new GAME_HASHDataTable();
		private FILE_HASHDataTable tableFILE_HASH = new FILE_HASHDataTable();
		private GAME_DUMPDataTable tableGAME_DUMP = new GAME_DUMPDataTable();

		public GC()
		{
			// DataSetName becomes the root element name when the set is written to or read from
			// XML.
			this.DataSetName = "GC";
			GCTable.Define(tableSCENE_INFO, "SCENE_ID", "SCENE_NAME", "SCENE_RAR_NAME", "SCENE_RAR_COUNT", "SCENE_REL_DATE");
			// GCTable sets this for its own tables, but SCENE_INFO is not built through GCTable,
			// so its key has to be set here.
			tableSCENE_INFO.PrimaryKey = new DataColumn[] { tableSCENE_INFO.Columns["SCENE_ID"] };
			// All tables must be in the set before the relations below are added, because
			// Relations.Add only joins tables that already belong to this DataSet.
			this.Tables.AddRange(new DataTable[] { tableGAME, tableREGION, tablePUBLISHER, tableLOADER_STATUS, tableDUMPER, tableSCENE_INFO,
													 tableGAME_REGION, tableGAME_DISK, tableGAME_VERSION, tableGAME_HASH, tableFILE_HASH, tableGAME_DUMP });

			// Each child is keyed by its parent's key and one column more.
			Relate(tableGAME, tableGAME_REGION);
			Relate(tableGAME_REGION, tableGAME_DISK);
			Relate(tableGAME_DISK, tableGAME_VERSION);
			Relate(tableGAME_VERSION, tableGAME_HASH);
			Relate(tableGAME_HASH, tableFILE_HASH);
			// Each relation's name is the parent table name followed by the child table name, for
			// example "FILE_HASH" + "GAME_DUMP" gives "FILE_HASHGAME_DUMP". The row classes'
			// parent properties look relations up under exactly these strings.
			Relate(tableFILE_HASH, tableGAME_DUMP);

			// The join is made on columns with different names: REGION_ID in REGION matches
			// GAME_REGION_ID, which is part of GAME_REGION's key. The default foreign key rules
			// cascade, so changing or deleting a region's ID changes or deletes its GAME_REGION
			// rows, and the change carries on down the chain.
			this.Relations.Add("REGIONGAME_REGION", tableREGION.Columns["REGION_ID"], tableGAME_REGION.Columns["GAME_REGION_ID"]);
			// PUBLISHER_ID is not part of GAME_REGION's key and may be null; a null child value
			// passes the foreign key constraint, so a game region can have no publisher.
			this.Relations.Add("PUBLISHERGAME_REGION", tablePUBLISHER.Columns["PUBLISHER_ID"], tableGAME_REGION.Columns["PUBLISHER_ID"]);
			// While constraints are enforced, every GAME_DUMP row's DUMPER_ID must exist in
			// DUMPER. This includes the default of 3 that new dump rows receive.
			this.Relations.Add("DUMPERGAME_DUMP", tableDUMPER.Columns["DUMPER_ID"], tableGAME_DUMP.Columns["DUMPER_ID"]);
		}

		/// <summary>
		/// Finds the child's columns by the names of the parent's key columns, in key order. For
		/// GAME_REGION to GAME_DISK these are GAME_ID then GAME_REGION_ID. The relation depends on
		/// KeyOf having given the child those same names; a missing name would hand a null column
		/// to Relations.Add.
		/// </summary>
		private void Relate(DataTable parent, DataTable child)
		{
			DataColumn[] childColumns = new DataColumn[parent.PrimaryKey.Length];
			for (int i = 0; i < childColumns.Length; i++)
				childColumns[i] = child.Columns[parent.PrimaryKey[i].ColumnName];
			// The relation takes the parent's whole primary key. The child's key has one extra
			// column, so one parent row can have many children.
			DataRelation relation = this.Relations.Add(parent.TableName + child.TableName, parent.PrimaryKey, childColumns);
			// UnDelete rejects the deleted row: what its delete took with it comes back too.
			relation.ChildKeyConstraint.AcceptRejectRule = AcceptRejectRule.Cascade;
		}

		/// <summary>
		/// These properties return the same instances that were added to Tables, so rows reached
		/// through a property or through Tables[name] are the same rows.
		/// </summary>
		public GAMEDataTable GAME { get { return tableGAME; } }
		public REGIONDataTable REGION { get { return tableREGION; } }
		public PUBLISHERDataTable PUBLISHER { get { return tablePUBLISHER; } }
		public LOADER_STATUSDataTable LOADER_STATUS { get { return tableLOADER_STATUS; } }
		public DUMPERDataTable DUMPER { get { return tableDUMPER; } }
		public DataTable SCENE_INFO { get { return tableSCENE_INFO; } }
		public GAME_REGIONDataTable GAME_REGION { get { return tableGAME_REGION; } }
		public GAME_DISKDataTable GAME_DISK { get { return tableGAME_DISK; } }
		public GAME_VERSIONDataTable GAME_VERSION { get { return tableGAME_VERSION; } }
		public GAME_HASHDataTable GAME_HASH { get { return tableGAME_HASH; } }
		public FILE_HASHDataTable FILE_HASH { get { return tableFILE_HASH; } }
		public GAME_DUMPDataTable GAME_DUMP { get { return tableGAME_DUMP; } }

		/// <summary>
		/// A table with its key, whose rows are made as its typed row class.
		/// </summary>
		public class GCTable : DataTable
		{
			// Columns that hold numbers; all others hold text.
			private static readonly string[] intColumns = { "DUMPER_ID", "SCENE_ID", "SCENE_RAR_COUNT", "LANG_COUNT",
															  "GAME_DISK_NO", "GAME_VERSION", "GAME_HASH_ID", "FILE_SIZE" };

			/// <summary>
			/// The row class that the table creates. It is a typed row class for most tables and
			/// plain DataRow for LOADER_STATUS.
			/// </summary>
			private Type rowType;

			/// <summary>
			/// Key columns are added first, so they lead the column list, and the primary key
			/// follows the order of the key array. Values passed to Rows.Find must use that same
			/// order, for example GAME_ID, GAME_REGION_ID, GAME_DISK_NO for GAME_DISK.
			/// </summary>
			internal GCTable(string name, Type rowType, string[] key, params string[] columns) : base(name)
			{
				this.rowType = rowType;
				Define(this, key);
				Define(this, columns);
				DataColumn[] pk = new DataColumn[key.Length];
				for (int i = 0; i < key.Length; i++)
					pk[i] = this.Columns[key[i]];
				this.PrimaryKey = pk;
			}

			/// <summary>
			/// A column's type depends only on its name, whichever table it is in. DUMPER_ID is int
			/// in both DUMPER and GAME_DUMP, and FILE_CRC, which is not listed, is string. Because
			/// of this, the two ends of every relation above have the same type.
			/// </summary>
			internal static void Define(DataTable table, params string[] columns)
			{
				foreach (string c in columns)
					table.Columns.Add(c, Array.IndexOf(intColumns, c) >= 0 ? typeof(int) : typeof(string));
			}

			/// <summary>
			/// DataTable asks for this type when it needs the class of its rows.
			/// </summary>
			protected override Type GetRowType()
			{
				return rowType;
			}

			protected override DataRow NewRowFromBuilder(DataRowBuilder builder)
			{
				// Calls the row class's constructor that takes a DataRowBuilder.
				// BindingFlags.NonPublic is needed because the typed row constructors are internal
				// and DataRow's own constructor is not public.
				return (DataRow)Activator.CreateInstance(rowType, BindingFlags.Instance | BindingFlags.NonPublic, null, new object[] { builder }, null);
			}
		}

		/// <summary>
		/// Static fields are initialised in declaration order and each key below is built from the
		/// one above it. Moving a line would pass a null array to KeyOf. These keys are all set
		/// before any table is built, because static initialisation runs before instance field
		/// initialisers.
		/// </summary>
		private static readonly string[] gameRegionKey = { "GAME_ID", "GAME_REGION_ID" };
		private static readonly string[] gameDiskKey = KeyOf(gameRegionKey, "GAME_DISK_NO");
		private static readonly string[] gameVersionKey = KeyOf(gameDiskKey, "GAME_VERSION");
		private static readonly string[] gameHashKey = KeyOf(gameVersionKey, "GAME_HASH_ID");
		private static readonly string[] fileHashKey = KeyOf(gameHashKey, "FILE_CRC");
		/// <summary>
		/// Ends up with seven columns: GAME_ID, GAME_REGION_ID, GAME_DISK_NO, GAME_VERSION,
		/// GAME_HASH_ID, FILE_CRC, DUMPER_ID.
		/// </summary>
		private static readonly string[] gameDumpKey = KeyOf(fileHashKey, "DUMPER_ID");

		/// <summary>
		/// Returns a new array, so the parent's key array is left unchanged. For a two-column
		/// parent key and "GAME_DISK_NO", the result has three entries with GAME_DISK_NO last.
		/// </summary>
		private static string[] KeyOf(string[] parentKey, string column)
		{
			string[] key = new string[parentKey.Length + 1];
			parentKey.CopyTo(key, 0);
			key[parentKey.Length] = column;
			return key;
		}

		public class GAMEDataTable : GCTable
		{
			internal GAMEDataTable() : base("GAME", typeof(GAMERow), new string[] { "GAME_ID" }, "GAME_NAME", "GAME_COMMENTS") { }
			public GAMERow NewGAMERow() { return (GAMERow)NewRow(); }
			public void AddGAMERow(GAMERow row) { Rows.Add(row); }
			/// <summary>
			/// Rows.Find returns null when no row has this key, and the cast keeps it null.
			/// </summary>
			public GAMERow FindByGAME_ID(string GAME_ID) { return (GAMERow)Rows.Find(GAME_ID); }
		}

		public class REGIONDataTable : GCTable
		{
			internal REGIONDataTable() : base("REGION", typeof(REGIONRow), new string[] { "REGION_ID" }, "REGION_NAME") { }
			public DataColumn REGION_NAMEColumn { get { return Columns["REGION_NAME"]; } }
			public REGIONRow NewREGIONRow() { return (REGIONRow)NewRow(); }
			public void AddREGIONRow(REGIONRow row) { Rows.Add(row); }
			public REGIONRow FindByREGION_ID(string REGION_ID) { return (REGIONRow)Rows.Find(REGION_ID); }
		}

		public class PUBLISHERDataTable : GCTable
		{
			internal PUBLISHERDataTable() : base("PUBLISHER", typeof(PUBLISHERRow), new string[] { "PUBLISHER_ID" }, "PUBLISHER_NAME") { }
			public DataColumn PUBLISHER_NAMEColumn { get { return Columns["PUBLISHER_NAME"]; } }
			public PUBLISHERRow NewPUBLISHERRow() { return (PUBLISHERRow)NewRow(); }
			public void AddPUBLISHERRow(PUBLISHERRow row) { Rows.Add(row); }
			public PUBLISHERRow FindByPUBLISHER_ID(string PUBLISHER_ID) { return (PUBLISHERRow)Rows.Find(PUBLISHER_ID); }
		}

		public class LOADER_STATUSDataTable : GCTable
		{
			/// <summary>
			/// Rows here are plain DataRow, and the table has no New, Add or Find helpers; callers
			/// use Rows.Find and the column name.
			/// </summary>
			internal LOADER_STATUSDataTable() : base("LOADER_STATUS", typeof(DataRow), new string[] { "LOADER_STATUS" }, "LOADER_STATUS_NAME") { }
			public DataColumn LOADER_STATUSColumn { get { return Columns["LOADER_STATUS"]; } }
		}

		public class DUMPERDataTable : GCTable
		{
			internal DUMPERDataTable() : base("DUMPER", typeof(DUMPERRow), new string[] { "DUMPER_ID" }, "DUMPER_NAME")
			{
				// NewRow fills DUMPER_ID from the column's counter, so a caller sets only
				// DUMPER_NAME.
				Columns["DUMPER_ID"].AutoIncrement = true;
			}
			public DataColumn DUMPER_NAMEColumn { get { return Columns["DUMPER_NAME"]; } }
			public DUMPERRow NewDUMPERRow() { return (DUMPERRow)NewRow(); }
			public void AddDUMPERRow(DUMPERRow row) { Rows.Add(row); }
			public DUMPERRow FindByDUMPER_ID(int DUMPER_ID) { return (DUMPERRow)Rows.Find(DUMPER_ID); }
		}

		public class GAME_REGIONDataTable : GCTable
		{
			internal GAME_REGIONDataTable() : base("GAME_REGION", typeof(GAME_REGIONRow), gameRegionKey, "PUBLISHER_ID", "LOCAL_NAME", "LANG_COUNT", "RELEASE_DATE")
			{
				// GameList takes a missing count as 0; its text box cannot hand an empty text back to a number.
				Columns["LANG_COUNT"].DefaultValue = 0;
			}
			public DataColumn GAME_IDColumn { get { return Columns["GAME_ID"]; } }
			public DataColumn GAME_REGION_IDColumn { get { return Columns["GAME_REGION_ID"]; } }
			public DataColumn PUBLISHER_IDColumn { get { return Columns["PUBLISHER_ID"]; } }
			public DataColumn LOCAL_NAMEColumn { get { return Columns["LOCAL_NAME"]; } }
			public DataColumn LANG_COUNTColumn { get { return Columns["LANG_COUNT"]; } }
			public DataColumn RELEASE_DATEColumn { get { return Columns["RELEASE_DATE"]; } }
			public GAME_REGIONRow NewGAME_REGIONRow() { return (GAME_REGIONRow)NewRow(); }
			public void AddGAME_REGIONRow(GAME_REGIONRow row) { Rows.Add(row); }
			/// <summary>
			/// The arguments are passed to Find in the key order set by gameRegionKey.
			/// </summary>
			public GAME_REGIONRow FindByGAME_IDGAME_REGION_ID(string GAME_ID, string GAME_REGION_ID)
			{
				return (GAME_REGIONRow)Rows.Find(new object[] { GAME_ID, GAME_REGION_ID });
			}
		}

		public class GAME_DISKDataTable : GCTable
		{
			/// <summary>
			/// GAME_DISK has only its key columns; a row stands for one disc number of one game
			/// region.
			/// </summary>
			internal GAME_DISKDataTable() : base("GAME_DISK", typeof(GAME_DISKRow), gameDiskKey) { }
			public DataColumn GAME_DISK_NOColumn { get { return Columns["GAME_DISK_NO"]; } }
			public GAME_DISKRow NewGAME_DISKRow() { return (GAME_DISKRow)NewRow(); }
			public void AddGAME_DISKRow(GAME_DISKRow row) { Rows.Add(row); }
			public GAME_DISKRow FindByGAME_IDGAME_REGION_IDGAME_DISK_NO(string GAME_ID, string GAME_REGION_ID, int GAME_DISK_NO)
			{
				return (GAME_DISKRow)Rows.Find(new object[] { GAME_ID, GAME_REGION_ID, GAME_DISK_NO });
			}
		}

		public class GAME_VERSIONDataTable : GCTable
		{
			internal GAME_VERSIONDataTable() : base("GAME_VERSION", typeof(GAME_VERSIONRow), gameVersionKey, "VERSION_TEXT") { }
			public DataColumn VERSION_TEXTColumn { get { return Columns["VERSION_TEXT"]; } }
			public GAME_VERSIONRow NewGAME_VERSIONRow() { return (GAME_VERSIONRow)NewRow(); }
			public void AddGAME_VERSIONRow(GAME_VERSIONRow row) { Rows.Add(row); }
			public GAME_VERSIONRow FindByGAME_IDGAME_REGION_IDGAME_DISK_NOGAME_VERSION(string GAME_ID, string GAME_REGION_ID, int GAME_DISK_NO, int GAME_VERSION)
			{
				return (GAME_VERSIONRow)Rows.Find(new object[] { GAME_ID, GAME_REGION_ID, GAME_DISK_NO, GAME_VERSION });
			}
		}

		public class GAME_HASHDataTable : GCTable
		{
			internal GAME_HASHDataTable() : base("GAME_HASH", typeof(GAME_HASHRow), gameHashKey,
				"GAME_HASH", "APPLDR_DATE", "DISK_SERIAL_NO", "LOADER_STATUS", "LOADER_COMMENTS", "BNR_IMAGE")
			{
				// A new hash row gets "U" unless LOADER_STATUS is set, and that is the value a
				// freshly loaded image shows.
				Columns["LOADER_STATUS"].DefaultValue = "U";
			}
			public DataColumn GAME_HASHColumn { get { return Columns["GAME_HASH"]; } }
			public DataColumn APPLDR_DATEColumn { get { return Columns["APPLDR_DATE"]; } }
			public DataColumn DISK_SERIAL_NOColumn { get { return Columns["DISK_SERIAL_NO"]; } }
			public DataColumn LOADER_STATUSColumn { get { return Columns["LOADER_STATUS"]; } }
			public DataColumn LOADER_COMMENTSColumn { get { return Columns["LOADER_COMMENTS"]; } }
			public GAME_HASHRow NewGAME_HASHRow() { return (GAME_HASHRow)NewRow(); }
			public void AddGAME_HASHRow(GAME_HASHRow row) { Rows.Add(row); }
		}

		public class FILE_HASHDataTable : GCTable
		{
			/// <summary>
			/// FILE_SIZE is int because it is listed in intColumns, so it cannot hold sizes above
			/// 2,147,483,647 bytes. FILE_CRC, the last key column, is text.
			/// </summary>
			internal FILE_HASHDataTable() : base("FILE_HASH", typeof(FILE_HASHRow), fileHashKey, "FILE_MD5", "FILE_SHA1", "FILE_SIZE") { }
			public DataColumn FILE_CRCColumn { get { return Columns["FILE_CRC"]; } }
			public FILE_HASHRow NewFILE_HASHRow() { return (FILE_HASHRow)NewRow(); }
			public void AddFILE_HASHRow(FILE_HASHRow row) { Rows.Add(row); }
			public FILE_HASHRow FindByGAME_IDGAME_REGION_IDGAME_DISK_NOGAME_VERSIONGAME_HASH_IDFILE_CRC(string GAME_ID, string GAME_REGION_ID, int GAME_DISK_NO, int GAME_VERSION, int GAME_HASH_ID, string FILE_CRC)
			{
				return (FILE_HASHRow)Rows.Find(new object[] { GAME_ID, GAME_REGION_ID, GAME_DISK_NO, GAME_VERSION, GAME_HASH_ID, FILE_CRC });
			}
		}

		public class GAME_DUMPDataTable : GCTable
		{
			internal GAME_DUMPDataTable() : base("GAME_DUMP", typeof(GAME_DUMPRow), gameDumpKey, "FILE_NAME", "DUMP_INFO", "VERIFIED_UNALTERED_DUMP", "SCENE_ID")
			{
				// A dump row added without a dumper gets DUMPER_ID 3, and VERIFIED_UNALTERED_DUMP
				// starts at "N" until it is changed.
				Columns["DUMPER_ID"].DefaultValue = 3;
				Columns["VERIFIED_UNALTERED_DUMP"].DefaultValue = "N";
			}
			public DataColumn FILE_NAMEColumn { get { return Columns["FILE_NAME"]; } }
			public DataColumn DUMP_INFOColumn { get { return Columns["DUMP_INFO"]; } }
			public DataColumn VERIFIED_UNALTERED_DUMPColumn { get { return Columns["VERIFIED_UNALTERED_DUMP"]; } }
			public GAME_DUMPRow NewGAME_DUMPRow() { return (GAME_DUMPRow)NewRow(); }
			public void AddGAME_DUMPRow(GAME_DUMPRow row) { Rows.Add(row); }
			public GAME_DUMPRow FindByGAME_IDGAME_REGION_IDGAME_DISK_NOGAME_VERSIONGAME_HASH_IDFILE_CRCDUMPER_ID(string GAME_ID, string GAME_REGION_ID, int GAME_DISK_NO, int GAME_VERSION, int GAME_HASH_ID, string FILE_CRC, int DUMPER_ID)
			{
				return (GAME_DUMPRow)Rows.Find(new object[] { GAME_ID, GAME_REGION_ID, GAME_DISK_NO, GAME_VERSION, GAME_HASH_ID, FILE_CRC, DUMPER_ID });
			}
		}

		/// <summary>
		/// A row below GAME, keyed by its parents' key columns and one of its own.
		/// </summary>
		public class GCRow : DataRow
		{
			/// <summary>
			/// GCRow holds properties for every key column of the chain, but each table has only a
			/// leading part of them. Use only the properties whose column exists in the row's
			/// table; GAME_DISK_NO on a GAME_REGION row names a column that table does not have.
			/// </summary>
			internal GCRow(DataRowBuilder rb) : base(rb) { }
			/// <summary>
			/// The getters cast the stored value directly, so reading a column that holds DBNull
			/// throws. Where a table has Is…Null methods, check with them first.
			/// </summary>
			public string GAME_ID { get { return (string)this["GAME_ID"]; } set { this["GAME_ID"] = value; } }
			public string GAME_REGION_ID { get { return (string)this["GAME_REGION_ID"]; } set { this["GAME_REGION_ID"] = value; } }
			public int GAME_DISK_NO { get { return (int)this["GAME_DISK_NO"]; } set { this["GAME_DISK_NO"] = value; } }
			public int GAME_VERSION { get { return (int)this["GAME_VERSION"]; } set { this["GAME_VERSION"] = value; } }
			public int GAME_HASH_ID { get { return (int)this["GAME_HASH_ID"]; } set { this["GAME_HASH_ID"] = value; } }
			public string FILE_CRC { get { return (string)this["FILE_CRC"]; } set { this["FILE_CRC"] = value; } }
			public int DUMPER_ID { get { return (int)this["DUMPER_ID"]; } set { this["DUMPER_ID"] = value; } }

			/// <summary>
			/// Finds the relation by name among this table's parent relations, and returns null
			/// when no parent row matches the key values.
			/// </summary>
			protected DataRow GetParent(string relation)
			{
				return GetParentRow(Table.ParentRelations[relation]);
			}

			protected void SetParent(string relation, DataRow row)
			{
				// SetParentRow copies the parent's key values into this row's columns for that
				// relation. For a GAME_REGION row this can rewrite GAME_REGION_ID, which is part
				// of the row's own key.
				SetParentRow(row, Table.ParentRelations[relation]);
			}
		}

		/// <summary>
		/// GAMERow does not derive from GCRow, since GAME is the top of the chain; GAME_COMMENTS is
		/// reached only through the indexer.
		/// </summary>
		public class GAMERow : DataRow
		{
			internal GAMERow(DataRowBuilder rb) : base(rb) { }
			public string GAME_ID { get { return (string)this["GAME_ID"]; } set { this["GAME_ID"] = value; } }
			public string GAME_NAME { get { return (string)this["GAME_NAME"]; } set { this["GAME_NAME"] = value; } }
		}

		public class REGIONRow : DataRow
		{
			internal REGIONRow(DataRowBuilder rb) : base(rb) { }
			public string REGION_ID { get { return (string)this["REGION_ID"]; } set { this["REGION_ID"] = value; } }
			public string REGION_NAME { get { return (string)this["REGION_NAME"]; } set { this["REGION_NAME"] = value; } }
		}

		public class PUBLISHERRow : DataRow
		{
			internal PUBLISHERRow(DataRowBuilder rb) : base(rb) { }
			public string PUBLISHER_ID { get { return (string)this["PUBLISHER_ID"]; } set { this["PUBLISHER_ID"] = value; } }
			public string PUBLISHER_NAME { get { return (string)this["PUBLISHER_NAME"]; } set { this["PUBLISHER_NAME"] = value; } }
		}

		public class DUMPERRow : DataRow
		{
			internal DUMPERRow(DataRowBuilder rb) : base(rb) { }
			public int DUMPER_ID { get { return (int)this["DUMPER_ID"]; } set { this["DUMPER_ID"] = value; } }
			public string DUMPER_NAME { get { return (string)this["DUMPER_NAME"]; } set { this["DUMPER_NAME"] = value; } }
		}

		public class GAME_REGIONRow : GCRow
		{
			internal GAME_REGIONRow(DataRowBuilder rb) : base(rb) { }
			public string PUBLISHER_ID { get { return (string)this["PUBLISHER_ID"]; } set { this["PUBLISHER_ID"] = value; } }
			public string LOCAL_NAME { get { return (string)this["LOCAL_NAME"]; } set { this["LOCAL_NAME"] = value; } }
			public int LANG_COUNT { get { return (int)this["LANG_COUNT"]; } set { this["LANG_COUNT"] = value; } }
			public string RELEASE_DATE { get { return (string)this["RELEASE_DATE"]; } set { this["RELEASE_DATE"] = value; } }
			public bool IsPUBLISHER_IDNull() { return IsNull("PUBLISHER_ID"); }
			public bool IsLOCAL_NAMENull() { return IsNull("LOCAL_NAME"); }
			public bool IsLANG_COUNTNull() { return IsNull("LANG_COUNT"); }
			public bool IsRELEASE_DATENull() { return IsNull("RELEASE_DATE"); }
			public GAMERow GAMERow { get { return (GAMERow)GetParent("GAMEGAME_REGION"); } set { SetParent("GAMEGAME_REGION", value); } }
			public REGIONRow REGIONRow { get { return (REGIONRow)GetParent("REGIONGAME_REGION"); } set { SetParent("REGIONGAME_REGION", value); } }
			/// <summary>
			/// A GAME_REGION row has three parents, one from the chain and one each from the REGION
			/// and PUBLISHER lists.
			/// </summary>
			public PUBLISHERRow PUBLISHERRow { get { return (PUBLISHERRow)GetParent("PUBLISHERGAME_REGION"); } set { SetParent("PUBLISHERGAME_REGION", value); } }
		}

		public class GAME_DISKRow : GCRow
		{
			internal GAME_DISKRow(DataRowBuilder rb) : base(rb) { }
			public GAME_REGIONRow GAME_REGIONRowParent { get { return (GAME_REGIONRow)GetParent("GAME_REGIONGAME_DISK"); } set { SetParent("GAME_REGIONGAME_DISK", value); } }
		}

		public class GAME_VERSIONRow : GCRow
		{
			internal GAME_VERSIONRow(DataRowBuilder rb) : base(rb) { }
			public string VERSION_TEXT { get { return (string)this["VERSION_TEXT"]; } set { this["VERSION_TEXT"] = value; } }
			public GAME_DISKRow GAME_DISKRowParent { get { return (GAME_DISKRow)GetParent("GAME_DISKGAME_VERSION"); } set { SetParent("GAME_DISKGAME_VERSION", value); } }
		}

		public class GAME_HASHRow : GCRow
		{
			internal GAME_HASHRow(DataRowBuilder rb) : base(rb) { }
			public string GAME_HASH { get { return (string)this["GAME_HASH"]; } set { this["GAME_HASH"] = value; } }
			public string APPLDR_DATE { get { return (string)this["APPLDR_DATE"]; } set { this["APPLDR_DATE"] = value; } }
			public string DISK_SERIAL_NO { get { return (string)this["DISK_SERIAL_NO"]; } set { this["DISK_SERIAL_NO"] = value; } }
			public string LOADER_STATUS { get { return (string)this["LOADER_STATUS"]; } set { this["LOADER_STATUS"] = value; } }
			public string LOADER_COMMENTS { get { return (string)this["LOADER_COMMENTS"]; } set { this["LOADER_COMMENTS"] = value; } }
			public bool IsAPPLDR_DATENull() { return IsNull("APPLDR_DATE"); }
			public bool IsDISK_SERIAL_NONull() { return IsNull("DISK_SERIAL_NO"); }
			public bool IsLOADER_STATUSNull() { return IsNull("LOADER_STATUS"); }
			public bool IsLOADER_COMMENTSNull() { return IsNull("LOADER_COMMENTS"); }
			public GAME_VERSIONRow GAME_VERSIONRowParent { get { return (GAME_VERSIONRow)GetParent("GAME_VERSIONGAME_HASH"); } set { SetParent("GAME_VERSIONGAME_HASH", value); } }
		}

		public class FILE_HASHRow : GCRow
		{
			internal FILE_HASHRow(DataRowBuilder rb) : base(rb) { }
			public string FILE_MD5 { get { return (string)this["FILE_MD5"]; } set { this["FILE_MD5"] = value; } }
			public string FILE_SHA1 { get { return (string)this["FILE_SHA1"]; } set { this["FILE_SHA1"] = value; } }
			public int FILE_SIZE { get { return (int)this["FILE_SIZE"]; } set { this["FILE_SIZE"] = value; } }
			public GAME_HASHRow GAME_HASHRowParent { get { return (GAME_HASHRow)GetParent("GAME_HASHFILE_HASH"); } set { SetParent("GAME_HASHFILE_HASH", value); } }
		}

		public class GAME_DUMPRow : GCRow
		{
			internal GAME_DUMPRow(DataRowBuilder rb) : base(rb) { }
			public string FILE_NAME { get { return (string)this["FILE_NAME"]; } set { this["FILE_NAME"] = value; } }
			public string DUMP_INFO { get { return (string)this["DUMP_INFO"]; } set { this["DUMP_INFO"] = value; } }
			public string VERIFIED_UNALTERED_DUMP { get { return (string)this["VERIFIED_UNALTERED_DUMP"]; } set { this["VERIFIED_UNALTERED_DUMP"] = value; } }
			public bool IsFILE_NAMENull() { return IsNull("FILE_NAME"); }
			public bool IsDUMP_INFONull() { return IsNull("DUMP_INFO"); }
			public bool IsVERIFIED_UNALTERED_DUMPNull() { return IsNull("VERIFIED_UNALTERED_DUMP"); }
			public FILE_HASHRow FILE_HASHRowParent { get { return (FILE_HASHRow)GetParent("FILE_HASHGAME_DUMP"); } set { SetParent("FILE_HASHGAME_DUMP", value); } }
			/// <summary>
			/// A GAME_DUMP row has two parents: the file hash row above it in the chain and its
			/// dumper.
			/// </summary>
			public DUMPERRow DUMPERRow { get { return (DUMPERRow)GetParent("DUMPERGAME_DUMP"); } set { SetParent("DUMPERGAME_DUMP", value); } }
		}
	}
}
