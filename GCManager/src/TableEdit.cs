/*
 * A small editor for one lookup table of the GC data set, either DUMPER, REGION, PUBLISHER or
 * LOADER_STATUS. One of the SetFor methods picks the table, sets the window title, binds the combo
 * box and two text boxes to a name-sorted DataView of it, and subscribes to the table's
 * ColumnChanged event. Each column change then runs the matching Refresh method, which commits the
 * edit, calls the GameList, and rebinds the combo box so the changed entry is in order and
 * selected. New and Delete add or remove rows, New choosing its table by the window title. Closing
 * removes the subscriptions.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data;
using LanbeRel.GCWeb;
using GC = LanbeRel.GCWeb.GC;

namespace LanbeRel
{
	public class TableEdit : System.Windows.Forms.Form
	{
		#region Instance Members
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;
		private GC ds;
		private System.Windows.Forms.Label lblID;
		private System.Windows.Forms.Label lblText;
		private System.Windows.Forms.Button btnClose;
		private System.Windows.Forms.ComboBox cmbBxChoose;
		private System.Windows.Forms.Label lblChoose;
		private System.Windows.Forms.TextBox txtText;
		private System.Windows.Forms.TextBox txtID;
		private System.Windows.Forms.Button btnNew;
		private System.Windows.Forms.Button btnDelete;
		/// <summary>
		/// The sorted view of the chosen table; the combo box, both text boxes and the delete index
		/// all go through it, so they share one position.
		/// </summary>
		private DataView dv;
		/// <summary>
		/// The form whose setup method is called after every change to the edited table.
		/// </summary>
		private GameList gl;
		#endregion Instance Members
		public TableEdit()
		{
			#region Constructor
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
			#endregion Constructor
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if(disposing)
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		///
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// 

		private void InitializeComponent()
		{
			this.lblID = new System.Windows.Forms.Label();
			this.lblText = new System.Windows.Forms.Label();
			this.txtText = new System.Windows.Forms.TextBox();
			this.btnClose = new System.Windows.Forms.Button();
			this.txtID = new System.Windows.Forms.TextBox();
			this.cmbBxChoose = new System.Windows.Forms.ComboBox();
			this.lblChoose = new System.Windows.Forms.Label();
			this.btnNew = new System.Windows.Forms.Button();
			this.btnDelete = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// lblID
			// 
			this.lblID.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.lblID.Location = new System.Drawing.Point(8, 35);
			this.lblID.Name = "lblID";
			this.lblID.Size = new System.Drawing.Size(80, 14);
			this.lblID.TabIndex = 2;
			this.lblID.Text = "ID:";
			// 
			// lblText
			// 
			this.lblText.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.lblText.Location = new System.Drawing.Point(8, 59);
			this.lblText.Name = "lblText";
			this.lblText.Size = new System.Drawing.Size(96, 14);
			this.lblText.TabIndex = 4;
			this.lblText.Text = "Name:";
			// 
			// txtText
			// 
			this.txtText.Location = new System.Drawing.Point(104, 56);
			this.txtText.MaxLength = 255;
			this.txtText.Name = "txtText";
			this.txtText.Size = new System.Drawing.Size(184, 20);
			this.txtText.TabIndex = 5;
			this.txtText.Text = "";
			this.txtText.Leave += new System.EventHandler(this.txtText_Leave);
			// 
			// btnClose
			// 
			this.btnClose.Location = new System.Drawing.Point(176, 80);
			this.btnClose.Name = "btnClose";
			this.btnClose.Size = new System.Drawing.Size(48, 23);
			this.btnClose.TabIndex = 8;
			this.btnClose.Text = "Close";
			this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
			// 
			// txtID
			// 
			this.txtID.Location = new System.Drawing.Point(104, 32);
			this.txtID.MaxLength = 255;
			this.txtID.Name = "txtID";
			this.txtID.Size = new System.Drawing.Size(184, 20);
			this.txtID.TabIndex = 3;
			this.txtID.Text = "";
			// 
			// cmbBxChoose
			// 
			this.cmbBxChoose.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cmbBxChoose.Location = new System.Drawing.Point(104, 8);
			this.cmbBxChoose.Name = "cmbBxChoose";
			this.cmbBxChoose.Size = new System.Drawing.Size(184, 21);
			this.cmbBxChoose.TabIndex = 1;
			// 
			// lblChoose
			// 
			this.lblChoose.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.lblChoose.Location = new System.Drawing.Point(8, 11);
			this.lblChoose.Name = "lblChoose";
			this.lblChoose.Size = new System.Drawing.Size(80, 14);
			this.lblChoose.TabIndex = 0;
			this.lblChoose.Text = "Choose:";
			// 
			// btnNew
			// 
			this.btnNew.Location = new System.Drawing.Point(72, 80);
			this.btnNew.Name = "btnNew";
			this.btnNew.Size = new System.Drawing.Size(40, 23);
			this.btnNew.TabIndex = 6;
			this.btnNew.Text = "New";
			this.btnNew.Click += new System.EventHandler(this.btnNew_Click);
			// 
			// btnDelete
			// 
			this.btnDelete.Location = new System.Drawing.Point(120, 80);
			this.btnDelete.Name = "btnDelete";
			this.btnDelete.Size = new System.Drawing.Size(48, 23);
			this.btnDelete.TabIndex = 7;
			this.btnDelete.Text = "Delete";
			this.btnDelete.Click += new System.EventHandler(this.btnDelete_Click);
			// 
			// TableEdit
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(292, 112);
			this.Controls.Add(this.btnDelete);
			this.Controls.Add(this.btnNew);
			this.Controls.Add(this.lblChoose);
			this.Controls.Add(this.cmbBxChoose);
			this.Controls.Add(this.txtID);
			this.Controls.Add(this.txtText);
			this.Controls.Add(this.btnClose);
			this.Controls.Add(this.lblText);
			this.Controls.Add(this.lblID);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
			this.MaximizeBox = false;
			this.Name = "TableEdit";
			this.Text = "Edit";
			this.TopMost = true;
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// Binds to DUMPER; unlike the other three SetFor methods it disables the ID box, so only
		/// the name can be typed.
		/// </summary>
		public void SetForDumper(GameList gl,GC ds){
			this.gl = gl;
			this.ds = ds;
			this.Text = "Edit Dumper";
			lblID.Text = "Dumper ID";
			lblText.Text = "Dumper Text";
			dv = new DataView(ds.DUMPER);
			dv.Sort = "DUMPER_NAME asc";
			// An empty filter leaves every row of the table in the view.
			dv.RowFilter = "";
			cmbBxChoose.DataSource = dv;
			cmbBxChoose.DisplayMember = "DUMPER_NAME";
			cmbBxChoose.ValueMember = "DUMPER_ID";
			txtID.Enabled = false;
			txtID.DataBindings.Add(new Binding("Text",dv,"DUMPER_ID"));
			txtText.DataBindings.Add(new Binding("Text",dv,"DUMPER_NAME"));
			// From here every column change in DUMPER, made in this form or anywhere else, runs
			// RefreshDUMPER until the form closes.
			ds.DUMPER.ColumnChanged +=new System.Data.DataColumnChangeEventHandler(RefreshDUMPER);
		}
		private void RefreshDUMPER(object sender,System.Data.DataColumnChangeEventArgs e){
			// End the edit, so that a renamed entry is sorted to its place in every list before they
			// are refreshed; Mono's CurrencyManager stays where the entry was: select it again.
			this.BindingContext[dv].EndCurrentEdit();
			gl.SetupGameDumperBindings();
			// Setting DataSource to null and back makes the combo box rebuild its items from the
			// view in its current sort order.
			cmbBxChoose.DataSource = null;
			cmbBxChoose.DataSource = dv;
			cmbBxChoose.DisplayMember = "DUMPER_NAME";
			cmbBxChoose.ValueMember = "DUMPER_ID";
			// e is null when btnNew calls this, and btnNew selects its new row itself afterwards.
			if( e != null )
				cmbBxChoose.SelectedValue = e.Row["DUMPER_ID"];
		}
		public void SetForRegion(GameList gl,GC ds){
			this.gl = gl;
			this.ds = ds;
			this.Text = "Edit Region";
			lblID.Text = "Region ID";
			lblText.Text = "Region Text";
			dv = new DataView(ds.REGION);
			dv.Sort = "REGION_NAME asc";
			dv.RowFilter = "";
			cmbBxChoose.DataSource = dv;
			cmbBxChoose.DisplayMember = "REGION_NAME";
			cmbBxChoose.ValueMember = "REGION_ID";
			txtID.DataBindings.Add(new Binding("Text",dv,"REGION_ID"));
			txtText.DataBindings.Add(new Binding("Text",dv,"REGION_NAME"));
			ds.REGION.ColumnChanged +=new System.Data.DataColumnChangeEventHandler(RefreshREGION);
		}
		private void RefreshREGION(object sender,System.Data.DataColumnChangeEventArgs e){
			this.BindingContext[dv].EndCurrentEdit();
			gl.SetupGameRegionBindings();
			cmbBxChoose.DataSource = null;
			cmbBxChoose.DataSource = dv;
			cmbBxChoose.DisplayMember = "REGION_NAME";
			cmbBxChoose.ValueMember = "REGION_ID";
			if( e != null )
				cmbBxChoose.SelectedValue = e.Row["REGION_ID"];
		}
		public void SetForPublisher(GameList gl,GC ds){
			this.gl = gl;
			this.ds = ds;
			this.Text = "Edit Publisher";
			lblID.Text = "Publisher ID";
			lblText.Text = "Publisher Text";
			dv = new DataView(ds.PUBLISHER);
			dv.Sort = "PUBLISHER_NAME asc";
			dv.RowFilter = "";
			cmbBxChoose.DataSource = dv;
			cmbBxChoose.DisplayMember = "PUBLISHER_NAME";
			cmbBxChoose.ValueMember = "PUBLISHER_ID";
			txtID.DataBindings.Add(new Binding("Text",dv,"PUBLISHER_ID"));
			txtText.DataBindings.Add(new Binding("Text",dv,"PUBLISHER_NAME"));
			ds.PUBLISHER.ColumnChanged +=new System.Data.DataColumnChangeEventHandler(RefreshPUBLISHER);
		}
		private void RefreshPUBLISHER(object sender,System.Data.DataColumnChangeEventArgs e){
			this.BindingContext[dv].EndCurrentEdit();
			gl.SetupGameRegionPublisherComboBox();
			cmbBxChoose.DataSource = null;
			cmbBxChoose.DataSource = dv;
			cmbBxChoose.DisplayMember = "PUBLISHER_NAME";
			cmbBxChoose.ValueMember = "PUBLISHER_ID";
			if( e != null )
				cmbBxChoose.SelectedValue = e.Row["PUBLISHER_ID"];
		}
		public void SetForLoaderStatus(GameList gl,GC ds){
			this.gl = gl;
			this.ds = ds;
			this.Text = "Edit Loader Status";
			lblID.Text = "Loader Status ID";
			lblText.Text = "Loader Status Text";
			dv = new DataView(ds.LOADER_STATUS);
			dv.Sort = "LOADER_STATUS_NAME asc";
			dv.RowFilter = "";
			cmbBxChoose.DataSource = dv;
			cmbBxChoose.DisplayMember = "LOADER_STATUS_NAME";
			// Here the value and ID column is LOADER_STATUS itself, with no _ID suffix, and the
			// Refresh method and btnNew use the same name.
			cmbBxChoose.ValueMember = "LOADER_STATUS";
			txtID.DataBindings.Add(new Binding("Text",dv,"LOADER_STATUS"));
			txtText.DataBindings.Add(new Binding("Text",dv,"LOADER_STATUS_NAME"));
			ds.LOADER_STATUS.ColumnChanged +=new System.Data.DataColumnChangeEventHandler(RefreshLOADER_STATUS);
		}
		private void RefreshLOADER_STATUS(object sender,System.Data.DataColumnChangeEventArgs e){
			this.BindingContext[dv].EndCurrentEdit();
			gl.SetupLoaderStatusBindings();
			cmbBxChoose.DataSource = null;
			cmbBxChoose.DataSource = dv;
			cmbBxChoose.DisplayMember = "LOADER_STATUS_NAME";
			cmbBxChoose.ValueMember = "LOADER_STATUS";
			if( e != null )
				cmbBxChoose.SelectedValue = e.Row["LOADER_STATUS"];
		}
		private void btnClose_Click(object sender, System.EventArgs e)
		{
			// Commits any pending text in the bound boxes to the current row before the window
			// goes away.
			this.BindingContext[dv].EndCurrentEdit();
			this.Close();
		}

		// However the window is closed, stop following the table.
		protected override void OnClosed(EventArgs e)
		{
			// All four handlers are removed although only one was added; removing a delegate that
			// was never added leaves the event unchanged.
			ds.REGION.ColumnChanged -=new System.Data.DataColumnChangeEventHandler(RefreshREGION);
			ds.DUMPER.ColumnChanged -=new System.Data.DataColumnChangeEventHandler(RefreshDUMPER);
			ds.PUBLISHER.ColumnChanged -=new System.Data.DataColumnChangeEventHandler(RefreshPUBLISHER);
			ds.LOADER_STATUS.ColumnChanged -=new System.Data.DataColumnChangeEventHandler(RefreshLOADER_STATUS);
			base.OnClosed(e);
		}

		private void btnNew_Click(object sender, System.EventArgs e)
		{
			// The switch keys on the title set by the SetFor methods. After SetForRegion, for
			// example, the title is "Edit Region", so New adds a row with REGION_ID "" and
			// REGION_NAME "(New Region)". A title changed in a SetFor method but not here lands in
			// the "Type not defined" message.
			switch(this.Text) {
				case "Edit Dumper":
					// DUMPER_ID is not assigned here, so the selection below uses whatever ID the
					// row holds once added to the table.
					GC.DUMPERRow dr = ds.DUMPER.NewDUMPERRow();
					dr["DUMPER_NAME"] = "(New Dumper)";
					ds.DUMPER.AddDUMPERRow(dr);
					dr.EndEdit();
					this.RefreshDUMPER(this,null);
					cmbBxChoose.SelectedValue = dr["DUMPER_ID"];
					break;
				case "Edit Region":
					GC.REGIONRow r = ds.REGION.NewREGIONRow();
					r["REGION_ID"] = "";
					r["REGION_NAME"] = "(New Region)";
					ds.REGION.AddREGIONRow(r);
					r.EndEdit();
					this.RefreshREGION(this,null);
					cmbBxChoose.SelectedValue = r["REGION_ID"];
					break;
				case "Edit Publisher":
					GC.PUBLISHERRow p = ds.PUBLISHER.NewPUBLISHERRow();
					p["PUBLISHER_ID"] = "";
					p["PUBLISHER_NAME"] = "(New Publisher)";
					p.EndEdit();
					ds.PUBLISHER.AddPUBLISHERRow(p);
					this.RefreshPUBLISHER(this,null);
					cmbBxChoose.SelectedValue = p["PUBLISHER_ID"];
					break;
				case "Edit Loader Status":
					// Uses the untyped DataRow calls instead of generated typed methods, but
					// follows the same add, end edit, refresh and select steps.
					DataRow l = ds.LOADER_STATUS.NewRow();
					l["LOADER_STATUS"] = "";
					l["LOADER_STATUS_NAME"] = "(New Loader Status)";
					ds.LOADER_STATUS.Rows.Add(l);
					l.EndEdit();
					this.RefreshLOADER_STATUS(this,null);
					cmbBxChoose.SelectedValue = l["LOADER_STATUS"];
					break;
				default:
					MessageBox.Show("Type not defined");
					break;
			}
		}

		private void btnDelete_Click(object sender, System.EventArgs e)
		{
			// The combo box lists dv in order, so SelectedIndex is also the row's index in the
			// view; -1, meaning nothing selected, deletes nothing.
			if(cmbBxChoose.SelectedIndex >= 0)
				dv[cmbBxChoose.SelectedIndex].Row.Delete();
		}

		private void txtText_Leave(object sender, System.EventArgs e)
		{
			// Leaving the name box commits the typed name to the row, so the view can re-sort it
			// and the lists pick up the new text.
			this.BindingContext[dv].EndCurrentEdit();
		}
	}
}
