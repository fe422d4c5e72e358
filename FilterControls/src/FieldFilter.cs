/*
 * A WinForms user control for building one filter condition: a fixed caption label and operator
 * combo box, followed by input controls that depend on FieldType. All and Integer get two text
 * boxes with an "and" label between them, StringComment gets one text box, and List gets a checked
 * list box with a "N Selected" label. Changing FieldType rebuilds those inputs, refills the
 * operator list and recomputes widths, in that order. In List mode the ticked rows' ValueMember
 * values are collected in an ArrayList, while the box shows DisplayMember values sorted ascending.
 */
using System;
using System.Data;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;

namespace LanbeRel
{
	/// <summary>
	/// Each Filters value is the position of its operator string in filterTypeStr. FilterType maps
	/// the selected text back through that array, so the two must keep the same order.
	/// </summary>
	public enum Filters { EqualTo, NOTEqualTo=1, Like=2, NOTLike=3, LessThan=4, LessThanOrEqual=5,
							GreaterThan=6, GreaterThanOrEqual=7, BetweenExclusive=8, 
							BetweenInclusive=9, In=10, NOTIn=11 }
	public enum FieldType { All=0, Integer=1, StringComment=2, List=3 }
	public class FieldFilter : System.Windows.Forms.UserControl
	{
		private System.Windows.Forms.Label lbl;
		private System.Windows.Forms.TextBox txtEnd;
		private System.Windows.Forms.TextBox txt;
		private System.Windows.Forms.ComboBox cmbBxChoice;
		private System.Windows.Forms.Label lblAnd;
		private System.Windows.Forms.CheckedListBox chkLstBx;
		private System.Windows.Forms.Label lblCount;
		private System.Data.DataTable ds;
		private System.Data.DataView dv;
		private string displayMem;
		private string valueMem;
		private System.Collections.ArrayList al;

		
		/// <summary>
		/// SetupFieldType removes combo items by these exact strings, so a string here serves both
		/// as display text and as lookup key.
		/// </summary>
		private static string[] filterTypeStr = new string[] { "=", "!=", "LIKE", "NOT LIKE", "<",
																  "<=", ">", ">=", "BETWEEN ()",
																  "BETWEEN []", "IN", "NOT IN"};


		private System.ComponentModel.Container components = null;
		private FieldType fieldType=FieldType.All;
		private int count=0;
		public FieldFilter()
		{
			// This runs before InitializeComponent and builds the default All inputs (txt, lblAnd,
			// txtEnd). SetupFieldType and ResizeMe below then need lbl and cmbBxChoice, which
			// exist only after InitializeComponent.
			InitializeDynamicComponents();
			InitializeComponent();

			SetupFieldType();
			ResizeMe();
		}

		private void InitializeDynamicComponents()
		{
			this.SuspendLayout();
			// Removes and disposes the previous type's inputs, so switching type leaves no stale
			// controls or handlers behind.
			UnsetDynamicComponents();
			switch (this.fieldType)
			{
				case FieldType.All:
				case FieldType.Integer:
					this.txt = new System.Windows.Forms.TextBox();
					this.lblAnd = new System.Windows.Forms.Label();
					this.txtEnd = new System.Windows.Forms.TextBox();
						// 
						// txt
						// 
					this.txt.Location = new System.Drawing.Point(180, 0);
					this.txt.Name = "txt";
					this.txt.Size = new System.Drawing.Size(88, 20);
					this.txt.TabIndex = 79;
					this.txt.Text = "";
					// Every text box gets this handler, but CheckNumericalText filters keys only
					// when fieldType is Integer.
					this.txt.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.CheckNumericalText);
							// 
							// lblAnd
							// 

					this.lblAnd.ImeMode = System.Windows.Forms.ImeMode.NoControl;
					this.lblAnd.Location = new System.Drawing.Point(268, 3);
					this.lblAnd.Name = "lblAnd";
					this.lblAnd.Size = new System.Drawing.Size(24, 14);
					this.lblAnd.TabIndex = 81;
					this.lblAnd.Text = "and";
					this.lblAnd.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
					this.lblAnd.Visible = false;
						// 
						// txtEnd
						// 
					this.txtEnd.Location = new System.Drawing.Point(292, 0);
					this.txtEnd.Name = "txtEnd";
					this.txtEnd.Size = new System.Drawing.Size(88, 20);
					this.txtEnd.TabIndex = 82;
					this.txtEnd.Text = "";
					this.txtEnd.Visible = false;
					this.txtEnd.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.CheckNumericalText);
					this.Controls.Add(this.txt);
					this.Controls.Add(this.lblAnd);
					this.Controls.Add(this.txtEnd);
					break;
				case FieldType.List:
					this.chkLstBx = new System.Windows.Forms.CheckedListBox();
					this.lblCount = new System.Windows.Forms.Label();

					this.chkLstBx.CheckOnClick = true;
					this.chkLstBx.Location = new System.Drawing.Point(180, 0);
					this.chkLstBx.Name = "chkLstBx";
					this.chkLstBx.Size = new System.Drawing.Size(160, 64);
					this.chkLstBx.TabIndex = 83;
					this.chkLstBx.ItemCheck += new System.Windows.Forms.ItemCheckEventHandler(this.chkLstBx_ItemCheck);

					this.lblCount.ImeMode = System.Windows.Forms.ImeMode.NoControl;
					this.lblCount.Location = new System.Drawing.Point(92, 31);
					this.lblCount.Name = "lblCount";
					this.lblCount.Size = new System.Drawing.Size(88, 14);
					this.lblCount.TabIndex = 84;
					this.lblCount.Text = "0 Selected";
					this.lblCount.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
					this.Controls.Add(this.chkLstBx);
					this.Controls.Add(this.lblCount);

					// Each layout pass refills the list from DataSource. UnsetDynamicComponents
					// detaches this handler when the type changes again.
					this.Layout += new System.Windows.Forms.LayoutEventHandler(this.FieldFilter_Layout);
					// Fresh list of checked values. Switching away from List sets it to null, so
					// earlier selections are lost.
					this.al = new ArrayList();
					break;
				case FieldType.StringComment:
					this.txt = new System.Windows.Forms.TextBox();

					this.txt.Location = new System.Drawing.Point(180, 0);
					this.txt.Name = "txt";
					this.txt.Size = new System.Drawing.Size(88, 20);
					this.txt.TabIndex = 79;
					this.txt.Text = "";
					this.txt.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.CheckNumericalText);
					this.Controls.Add(this.txt);
					break;

			}
			this.ResumeLayout(false);

		}

		private void UnsetDynamicComponents()
		{
			this.Controls.Remove(this.txt);
			this.Controls.Remove(this.lblAnd);
			this.Controls.Remove(this.txtEnd);
			this.Controls.Remove(this.chkLstBx);
			this.Controls.Remove(this.lblCount);
			this.Layout -= new System.Windows.Forms.LayoutEventHandler(this.FieldFilter_Layout);
			// Fields for controls the current type never built are null, hence the null check
			// before Dispose.
			foreach (Control c in new Control[] { this.txt, this.lblAnd, this.txtEnd, this.chkLstBx, this.lblCount })
				if (c != null)
					c.Dispose();
			this.txt = null; 
			this.lblAnd = null; 
			this.txtEnd = null;
			this.chkLstBx = null;
			this.lblCount = null;
			this.al = null;

			

		}
		private void InitializeComponent()
		{
			this.lbl = new System.Windows.Forms.Label();
			this.cmbBxChoice = new System.Windows.Forms.ComboBox();
			this.SuspendLayout();
			// 
			// lbl
			// 
			this.lbl.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.lbl.Location = new System.Drawing.Point(0, 3);
			this.lbl.Name = "lbl";
			this.lbl.Size = new System.Drawing.Size(80, 14);
			this.lbl.TabIndex = 78;
			this.lbl.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// cmbBxChoice
			// 
			this.cmbBxChoice.Cursor = System.Windows.Forms.Cursors.Default;
			this.cmbBxChoice.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cmbBxChoice.Location = new System.Drawing.Point(80, 0);
			this.cmbBxChoice.Name = "cmbBxChoice";
			this.cmbBxChoice.Size = new System.Drawing.Size(100, 21);
			this.cmbBxChoice.TabIndex = 80;
			this.cmbBxChoice.SelectedIndexChanged += new System.EventHandler(this.cmbBxChoice_SelectedIndexChanged);
			// 
			// FieldFilter
			// 
			this.Controls.Add(this.lbl);
			this.Controls.Add(this.cmbBxChoice);
			this.Name = "FieldFilter";
			this.Size = new System.Drawing.Size(380, 20);
			this.ResumeLayout(false);

		}
		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}
		[
		Category("Text"),
		DefaultValue("")
		]
		public string LabelText
		{
			get
			{
				if (this.lbl != null)
					return this.lbl.Text;
				else 
					return "";
			}
			set
			{
				if (this.lbl != null)
					this.lbl.Text = value;
			}
		}
		[
		Category("Text"),
		DefaultValue("")
		]
		public string TextBegin
		{
			get
			{
				if (this.txt != null)
					return this.txt.Text;
				else 
					return "";
			}
			set
			{
				if (this.txt != null)
					this.txt.Text = value;
			}
		}
		[
		Category("Text"),
		DefaultValue("")
		]
		public string TextEnd
		{
			get
			{
				if (this.txtEnd != null)
					return this.txtEnd.Text;
				else 
					return "";
			}
			set
			{
				if (this.txtEnd != null)
					this.txtEnd.Text = value;
			}
		}
		[
		DefaultValue(FieldType.All)
		]
		public FieldType FieldType
		{
			get { return this.fieldType;}
			set
			{
				// The order matters: SetupFieldType and ResizeMe read the controls that
				// InitializeDynamicComponents has just created.
				this.fieldType = value;
				InitializeDynamicComponents();
				SetupFieldType();
				ResizeMe();
			}

		}
		/// <summary>
		/// Because `new` hides Control.Size rather than overriding it, ResizeMe runs only when Size
		/// is set through a FieldFilter reference. Setting Width, or setting Size through a Control
		/// reference, skips it.
		/// </summary>
		public new Size Size
		{
			get {return base.Size;}
			set
			{
				base.Size = value;
				ResizeMe();
			}
		}
		public Filters FilterType
		{
			// The combo holds only a subset of operators, so its index differs from the Filters
			// value. For example, in Integer mode combo item 2 is "<", which maps to array index
			// 4, LessThan. With no selection, IndexOf returns -1.
			get{ return (Filters)IndexOf(filterTypeStr, (string)this.cmbBxChoice.SelectedItem); }
		}
		/// <summary>
		/// Only stored here; the list is filled by SetupChkLstBx or the next layout pass.
		/// </summary>
		public System.Data.DataTable DataSource
		{
			get{ return this.ds;}
			set
			{
				this.ds=value;
			}
		}
		public string DisplayMember
		{
			get{ return this.displayMem;}
			set{ this.displayMem = value;}
		}
		public string ValueMember
		{
			get{ return this.valueMem;}
			set{ this.valueMem = value;}
		}
		/// <summary>
		/// Returns the live list, not a copy. It is null outside List mode until ResetAll runs.
		/// </summary>
		public ArrayList Array{ get{ return this.al;}}

		/// <summary>
		/// Adds all twelve operators, then removes those invalid for the type. All keeps ten
		/// (everything but IN/NOT IN), Integer keeps eight (also dropping LIKE/NOT LIKE),
		/// StringComment keeps only LIKE and NOT LIKE, and List keeps only IN and NOT IN.
		/// </summary>
		private void SetupFieldType()
		{
			switch (this.fieldType)
			{
				case FieldType.All:
					this.Height = this.txt.Height;
					this.cmbBxChoice.Items.Clear();
					this.cmbBxChoice.Items.AddRange(filterTypeStr);
					this.cmbBxChoice.Items.Remove(filterTypeStr[10]);
					this.cmbBxChoice.Items.Remove(filterTypeStr[11]);
					break;
				case FieldType.Integer:
					this.Height = this.txt.Height;
					this.cmbBxChoice.Items.Clear();
					this.cmbBxChoice.Items.AddRange(filterTypeStr);
					this.cmbBxChoice.Items.Remove(filterTypeStr[2]);
					this.cmbBxChoice.Items.Remove(filterTypeStr[3]);
					this.cmbBxChoice.Items.Remove(filterTypeStr[10]);
					this.cmbBxChoice.Items.Remove(filterTypeStr[11]);
					break;
				case FieldType.StringComment:
					this.Height = this.txt.Height;
					this.cmbBxChoice.Items.Clear();
					this.cmbBxChoice.Items.AddRange(filterTypeStr);
					this.cmbBxChoice.Items.Remove(filterTypeStr[0]);
					this.cmbBxChoice.Items.Remove(filterTypeStr[1]);
					this.cmbBxChoice.Items.Remove(filterTypeStr[6]);
					this.cmbBxChoice.Items.Remove(filterTypeStr[7]);
					this.cmbBxChoice.Items.Remove(filterTypeStr[4]);
					this.cmbBxChoice.Items.Remove(filterTypeStr[5]);
					this.cmbBxChoice.Items.Remove(filterTypeStr[9]);
					this.cmbBxChoice.Items.Remove(filterTypeStr[8]);
					this.cmbBxChoice.Items.Remove(filterTypeStr[10]);
					this.cmbBxChoice.Items.Remove(filterTypeStr[11]);
					break;
				case FieldType.List:
					this.Height = this.chkLstBx.Height;
					this.cmbBxChoice.Items.Clear();
					this.cmbBxChoice.Items.AddRange(filterTypeStr);
					this.cmbBxChoice.Items.Remove(filterTypeStr[0]);
					this.cmbBxChoice.Items.Remove(filterTypeStr[1]);
					this.cmbBxChoice.Items.Remove(filterTypeStr[2]);
					this.cmbBxChoice.Items.Remove(filterTypeStr[3]);
					this.cmbBxChoice.Items.Remove(filterTypeStr[6]);
					this.cmbBxChoice.Items.Remove(filterTypeStr[7]);
					this.cmbBxChoice.Items.Remove(filterTypeStr[4]);
					this.cmbBxChoice.Items.Remove(filterTypeStr[5]);
					this.cmbBxChoice.Items.Remove(filterTypeStr[9]);
					this.cmbBxChoice.Items.Remove(filterTypeStr[8]);
					break;
			}
			// Selecting the first item raises SelectedIndexChanged, which sets the second text
			// box's visibility for the new type.
			this.cmbBxChoice.SelectedIndex=0;
		}
		/// <summary>
		/// Returns silently unless in List mode with DataSource, DisplayMember and ValueMember all
		/// set. Rows whose value is already in al are re-added checked, so selections survive a
		/// refill.
		/// </summary>
		public void SetupChkLstBx()
		{
			if (this.fieldType != FieldType.List)
				return;
			if (this.ds == null ||
				this.displayMem == null ||
				this.valueMem == null)
				return;
			this.count=0;
			this.dv = new System.Data.DataView(this.ds);
			// For DisplayMember "Name" the sort is "Name asc". Item i of chkLstBx is row i of dv,
			// which chkLstBx_ItemCheck relies on to turn e.Index back into a value.
			this.dv.Sort = this.displayMem +" asc";
			this.chkLstBx.Items.Clear();
			for (int i=0;i<this.dv.Count;i++)
			{
				if (this.al.Contains( this.dv[i][this.valueMem] ))
					this.chkLstBx.Items.Add( this.dv[i][this.displayMem], CheckState.Checked);
				else
				this.chkLstBx.Items.Add( this.dv[i][this.displayMem]);
			}

		}
		/// <summary>
		/// Linear search with ordinal string equality. A null t matches nothing and yields -1.
		/// </summary>
		private int IndexOf(string[] s, string t)
		{
			for (int i=0; i< s.Length; i++)
				if ( s[i] == t)
					return i;
			return -1;
		}
		private void cmbBxChoice_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			switch (this.fieldType)
			{
				case FieldType.All:
				case FieldType.Integer:
					int i = IndexOf(filterTypeStr, (string)this.cmbBxChoice.SelectedItem);
					 
					// Indexes 8 and 9 are the two BETWEEN operators, the only ones needing an end
					// value.
					if (i == 8 || i== 9)
					{
						this.lblAnd.Visible = true;
						this.txtEnd.Visible = true;
					}				
					else
					{
						this.lblAnd.Visible = false;
						this.txtEnd.Visible = false;
					}
					break;
			}
		}
		/// <summary>
		/// Clears entered text, reselects the first operator, discards all checked values and
		/// rebuilds the list unchecked.
		/// </summary>
		public void ResetAll()
		{
			if (this.txt != null)
				this.txt.Text="";
			if (this.txtEnd != null)
				 this.txtEnd.Text="";
			if (this.cmbBxChoice != null)
				 this.cmbBxChoice.SelectedIndex=0;
			this.al = new ArrayList();
			this.SetupChkLstBx();
			this.count=0;
			if (this.lblCount != null)
				this.lblCount.Text="0 Selected";

		}
		/// <summary>
		/// Gives the inputs whatever width remains after lbl (80) and cmbBxChoice (100). At width
		/// 380: 200 remains; All/Integer subtract lblAnd's 24 to get 176, then halve it to 88 per
		/// text box, placing lblAnd at 180+88=268. StringComment gets all 200; List gets 200 by the
		/// control's height.
		/// </summary>
		public void ResizeMe()
		{
			int i = this.Size.Width;
			i-= this.lbl.Width + this.cmbBxChoice.Width;
			switch (this.fieldType)
			{
				case FieldType.All:
				case FieldType.Integer:
					i-=this.lblAnd.Width;	
					i/=2;
					this.txt.Width = i;
					this.lblAnd.Left = this.txt.Left + this.txt.Width;
					this.txtEnd.Left = this.lblAnd.Left + this.lblAnd.Width;
					this.txtEnd.Width = i;
					break;

				case FieldType.StringComment:
					this.txt.Width = i;
					break;
				case FieldType.List:
					this.chkLstBx.Size = new Size(i, this.Height);
					break;
			}

		}
		[
		DefaultValue(88)
		]
		public int TextWidth
		{
			get
			{
				switch (this.fieldType)
				{
					case (FieldType.All):
					case (FieldType.Integer):
					case (FieldType.StringComment):
						return this.txt.Width;
					case (FieldType.List):
						return this.chkLstBx.Width;
					default:
						return 0;
				}
			}
			set
			{
				switch (this.fieldType)
				{

					case (FieldType.All):
					case (FieldType.Integer):
						this.Width = value*2 + this.lbl.Width + this.lblAnd.Width + this.cmbBxChoice.Width;
						this.txt.Width = value;
						this.lblAnd.Left = this.txt.Left + this.txt.Width;
						this.txtEnd.Left = this.lblAnd.Left + this.lblAnd.Width;
						this.txtEnd.Width = value;
						break;
					case (FieldType.StringComment):
						this.Width = value + this.lbl.Width+this.cmbBxChoice.Width;
						this.txt.Width = value;
						break;
					case (FieldType.List):
						this.Width = value + this.lbl.Width+this.cmbBxChoice.Width;
						this.chkLstBx.Width = value;
						break;
				}
			}
		}

		/// <summary>
		/// Casting KeyChar to Keys works because Keys.D0–D9 share the codes of '0'–'9' and
		/// Keys.Back equals backspace (8). Any other character, such as '-' or '.', is marked
		/// handled and so never reaches the text box.
		/// </summary>
		private void CheckNumericalText(object sender, System.Windows.Forms.KeyPressEventArgs e)
		{
			if (this.fieldType != FieldType.Integer)
				return;
			switch ((Keys) e.KeyChar)
			{
				case Keys.Back:
				case Keys.D0:
				case Keys.D1:
				case Keys.D2:
				case Keys.D3:
				case Keys.D4:
				case Keys.D5:
				case Keys.D6:
				case Keys.D7:
				case Keys.D8:
				case Keys.D9:
					e.Handled=false;
					break;
				default:
					e.Handled=true;
					break;
			}

		}
		/// <summary>
		/// ItemCheck fires before the state changes, and NewValue is the state about to apply. The
		/// value is found via the same dv row index the list was filled from. Contains prevents
		/// duplicate values, and an Indeterminate state leaves count unchanged.
		/// </summary>
		private void chkLstBx_ItemCheck(object sender, System.Windows.Forms.ItemCheckEventArgs e)
		{
			if (e.NewValue == CheckState.Checked)
			{
				this.count++;
				if (!al.Contains(this.dv[e.Index][this.valueMem]))
					al.Add(this.dv[e.Index][this.valueMem]);
			}
			else if (e.NewValue == CheckState.Unchecked)
			{
				this.count--;
				this.al.Remove( this.dv[e.Index][this.valueMem] );
			}
			this.lblCount.Text = this.count + " Selected";

		}

		/// <summary>
		/// Lets a DataSource or members assigned after FieldType = List show up on the next layout;
		/// al keeps existing ticks across the refill.
		/// </summary>
		private void FieldFilter_Layout(object sender, System.Windows.Forms.LayoutEventArgs e)
		{
			SetupChkLstBx();
		}


	}
}
