namespace ReportManager.Forms
{
	partial class SectionsSelectorForm
	{
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		/// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(global::ReportManager.Forms.SectionsSelectorForm));
			this.buttonOK = new System.Windows.Forms.Button();
			this.buttonCancel = new System.Windows.Forms.Button();
			this._AddPageBreakChkBox = new System.Windows.Forms.CheckBox();
			this._SectionsJanusGrid = new Janus.Windows.GridEX.GridEX();
			this._PathGroupBox = new System.Windows.Forms.GroupBox();
			this._ReportPathLabel = new System.Windows.Forms.Label();
			this._BrowseCtrl = new WinForm.BrowseCtrl();
			this._IncludeItemsGroupBox = new System.Windows.Forms.GroupBox();
			((System.ComponentModel.ISupportInitialize)(this._SectionsJanusGrid)).BeginInit();
			this._PathGroupBox.SuspendLayout();
			this._IncludeItemsGroupBox.SuspendLayout();
			this.SuspendLayout();
			// 
			// buttonOK
			// 
			resources.ApplyResources(this.buttonOK, "buttonOK");
			this.buttonOK.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.buttonOK.Name = "buttonOK";
			this.buttonOK.UseVisualStyleBackColor = true;
			this.buttonOK.Click += new System.EventHandler(this.OnButtonOK_Click);
			// 
			// buttonCancel
			// 
			resources.ApplyResources(this.buttonCancel, "buttonCancel");
			this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.buttonCancel.Name = "buttonCancel";
			this.buttonCancel.UseVisualStyleBackColor = true;
			// 
			// _AddPageBreakChkBox
			// 
			resources.ApplyResources(this._AddPageBreakChkBox, "_AddPageBreakChkBox");
			this._AddPageBreakChkBox.Name = "_AddPageBreakChkBox";
			this._AddPageBreakChkBox.UseVisualStyleBackColor = true;
			// 
			// _SectionsJanusGrid
			// 
			this._SectionsJanusGrid.AllowColumnDrag = false;
			resources.ApplyResources(this._SectionsJanusGrid, "_SectionsJanusGrid");
			this._SectionsJanusGrid.AutomaticSort = false;
			this._SectionsJanusGrid.CellToolTip = Janus.Windows.GridEX.CellToolTip.None;
			this._SectionsJanusGrid.ColumnAutoResize = true;
			this._SectionsJanusGrid.GroupByBoxVisible = false;
			this._SectionsJanusGrid.HideSelection = Janus.Windows.GridEX.HideSelection.Highlight;
			this._SectionsJanusGrid.Name = "_SectionsJanusGrid";
			this._SectionsJanusGrid.NewRowPosition = Janus.Windows.GridEX.NewRowPosition.BottomRow;
			this._SectionsJanusGrid.CellValueChanged += new Janus.Windows.GridEX.ColumnActionEventHandler(this.OnSectionsJanusGrid_CellValueChanged);
			this._SectionsJanusGrid.ColumnHeaderClick += new Janus.Windows.GridEX.ColumnActionEventHandler(this.OnSectionsColumnHeader_Click);
			// 
			// _PathGroupBox
			// 
			resources.ApplyResources(this._PathGroupBox, "_PathGroupBox");
			this._PathGroupBox.Controls.Add(this._ReportPathLabel);
			this._PathGroupBox.Controls.Add(this._BrowseCtrl);
			this._PathGroupBox.Name = "_PathGroupBox";
			this._PathGroupBox.TabStop = false;
			// 
			// _ReportPathLabel
			// 
			resources.ApplyResources(this._ReportPathLabel, "_ReportPathLabel");
			this._ReportPathLabel.Name = "_ReportPathLabel";
			// 
			// _BrowseCtrl
			// 
			resources.ApplyResources(this._BrowseCtrl, "_BrowseCtrl");
			this._BrowseCtrl.BrowseDirTitle = null;
			this._BrowseCtrl.Name = "_BrowseCtrl";
			this._BrowseCtrl.SelectedDir = "C:\\Users\\jdoe\\Desktop";
			this._BrowseCtrl.ShowNewFolderButton = true;
			// 
			// _IncludeItemsGroupBox
			// 
			resources.ApplyResources(this._IncludeItemsGroupBox, "_IncludeItemsGroupBox");
			this._IncludeItemsGroupBox.Controls.Add(this._AddPageBreakChkBox);
			this._IncludeItemsGroupBox.Name = "_IncludeItemsGroupBox";
			this._IncludeItemsGroupBox.TabStop = false;
			// 
			// SectionsSelectorForm
			// 
			this.AcceptButton = this.buttonOK;
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.buttonCancel;
			this.Controls.Add(this._PathGroupBox);
			this.Controls.Add(this._SectionsJanusGrid);
			this.Controls.Add(this.buttonCancel);
			this.Controls.Add(this.buttonOK);
			this.Controls.Add(this._IncludeItemsGroupBox);
			this.DoubleBuffered = true;
			this.MaximizeBox = false;
			this.Name = "SectionsSelectorForm";
			this.ShowIcon = false;
			this.ShowInTaskbar = false;
			this.Load += new System.EventHandler(this.OnForm_Load);
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.OnForm_Closing);
			((System.ComponentModel.ISupportInitialize)(this._SectionsJanusGrid)).EndInit();
			this._PathGroupBox.ResumeLayout(false);
			this._PathGroupBox.PerformLayout();
			this._IncludeItemsGroupBox.ResumeLayout(false);
			this._IncludeItemsGroupBox.PerformLayout();
			this.ResumeLayout(false);

		}
		#endregion

		private System.Windows.Forms.Button buttonOK;
		private System.Windows.Forms.Button buttonCancel;
		private System.Windows.Forms.CheckBox _AddPageBreakChkBox;
		private Janus.Windows.GridEX.GridEX _SectionsJanusGrid;
		private System.Windows.Forms.GroupBox _PathGroupBox;
		private System.Windows.Forms.Label _ReportPathLabel;
		private WinForm.BrowseCtrl _BrowseCtrl;
		private System.Windows.Forms.GroupBox _IncludeItemsGroupBox;
	}
}
