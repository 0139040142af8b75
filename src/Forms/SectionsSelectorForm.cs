/*
 * Shows a dialog that lists report sections as checkable rows and returns the chosen ones, along
 * with a page-break flag or an export folder depending on the action. The public constructor
 * stores the list and rearranges controls for export or print. OnForm_Load then checks the list
 * and calls InitGrid to bind it. Checking a row or clicking a header runs ProcessPageBreak, which
 * keeps the OK button and page-break box in step with the number of checked rows. On OK, an empty
 * selection sets DialogResult to Retry so OnForm_Closing cancels the close; otherwise
 * GenerateSectInfo fills CheckedSectionInfo.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Janus.Windows.GridEX;
using ContentManager.Configuration;

namespace ReportManager.Forms
{
    public partial class SectionsSelectorForm : Form
    {
        #region Properties ///////////////////////////////////////////////////////////////////////
        /// <summary>
        /// Set only by the public constructor, so a form built through the protected constructor
        /// reaches OnForm_Load with null and closes after the error message.
        /// </summary>
        IList<ISectionInfo> _InitialSectionInfo { get; set; }
        /// <summary>
        /// Assigned only in GenerateSectInfo, as an array, so it stays null after either
        /// OnForm_Load exit path or a Cancel, and callers cannot add to it.
        /// </summary>
        public IList<ISectionInfo> CheckedSectionInfo
        {
            get;
            private set;
        }
        public bool PageBreak
        {
            get
            {
                // A disabled box reports false even if it is checked; ProcessPageBreak also
                // unchecks it whenever it disables it.
                if (!_AddPageBreakChkBox.Enabled)
                {
                    return false;
                }
                return _AddPageBreakChkBox.Checked;
            }
        }
        /// <summary>
        /// The browse control sits in the path group, which is visible only in the export layout.
        /// </summary>
        public string SelectedDir
        {
            get
            {
                return _BrowseCtrl.SelectedDir;
            }
        }
        #endregion end - Properties
        /// <summary>
        /// Builds the controls only; the public constructor chains here first because it moves and
        /// resizes the designer-created controls.
        /// </summary>
        protected SectionsSelectorForm()
        {
            InitializeComponent();
        }

        public SectionsSelectorForm(IList<ISectionInfo> initSectInternName, SectionsSelectorAction action)
            : this()
        {
            this._InitialSectionInfo = initSectInternName;
            // Export hides the page-break box and moves the grid up by the box's height while
            // growing it by the same amount; with a 20-pixel box, a grid at Y=50 moves to Y=30 and
            // gains 20 in height.
            if (SectionsSelectorAction.Export == action)
            {
                this.buttonOK.Text = this.Text = Localization.Properties.Resources.g_strExport;
                this._AddPageBreakChkBox.Visible = false;
                this._SectionsJanusGrid.Height += this._AddPageBreakChkBox.Height;
                this._SectionsJanusGrid.Location = new Point(this._SectionsJanusGrid.Location.X, this._SectionsJanusGrid.Location.Y-this._AddPageBreakChkBox.Height);
            }
            else
            {
                // Print and print preview differ only in the title. The path group is hidden, and
                // the include-items group and the grid both move up and grow by its height to fill
                // the freed space.
                this.Text = (SectionsSelectorAction.Print == action) ? Localization.Properties.Resources.g_strPrint : Localization.Properties.Resources.g_strPrintPreview;
                this.buttonOK.Text = Localization.Properties.Resources.g_strGenerate;
                this._PathGroupBox.Visible = false;
                this._AddPageBreakChkBox.Visible = true;
                this._IncludeItemsGroupBox.Height += this._PathGroupBox.Height;
                this._IncludeItemsGroupBox.Location = new Point(this._IncludeItemsGroupBox.Location.X, this._IncludeItemsGroupBox.Location.Y - this._PathGroupBox.Height);
                this._SectionsJanusGrid.Height += this._PathGroupBox.Height;
                this._SectionsJanusGrid.Location = new Point(this._SectionsJanusGrid.Location.X, this._SectionsJanusGrid.Location.Y - this._PathGroupBox.Height);
            }
        }
        #region  Events /////////////////////////////////////////////////////////////////////////
        private void OnForm_Load(System.Object sender, System.EventArgs e)
        {
            // The form closes without setting any DialogResult and without showing the grid.
            if (this._InitialSectionInfo == null)
            {
                MessageBox.Show(Localization.Properties.Resources.g_strFailedToProcessReport, AppConfig.Title, MessageBoxButtons.OK, MessageBoxIcon.Error);
                this.Close();
                return;
            }
            if (this._InitialSectionInfo.Count == 0)
            {
                // An empty list still closes with OK so the caller can proceed, but
                // CheckedSectionInfo stays null; the warning appends the print-as-is text.
                this.DialogResult = DialogResult.OK;
                MessageBox.Show(Localization.Properties.Resources.g_strFailedToProcessReport + "\n" + Localization.Properties.Resources.g_strPrintAsIs, AppConfig.Title, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                this.Close();
                return;
            }
            this.InitGrid();    
        }

        public void OnButtonOK_Click(System.Object sender, System.EventArgs e)
        {//check checkBoxes list contains checked box, if NO - show error, return to GUI
            // The designer gives buttonOK a DialogResult of OK, so a click closes the form unless
            // this handler replaces it with Retry.
            if (!this._SectionsJanusGrid.HasCheckedRows)
            {   //Please select section(s) to print
                MessageBox.Show(Localization.Properties.Resources.g_strSectionNotSelected, AppConfig.Title, MessageBoxButtons.OK, MessageBoxIcon.Error);
                this.DialogResult = DialogResult.Retry;
                return;
            }
            this.GenerateSectInfo();
        }

        public void OnForm_Closing(System.Object sender, System.Windows.Forms.FormClosingEventArgs e)
        {
            // Only the Retry value from OnButtonOK_Click blocks closing; OK, Cancel and a close
            // with no result pass through.
            if (DialogResult.Retry == this.DialogResult)
            {
                e.Cancel = true;
            }
        }

        private void OnSectionsJanusGrid_CellValueChanged(System.Object sender, Janus.Windows.GridEX.ColumnActionEventArgs e)
        {
            // The text column is NoEdit, so in practice only the checkbox selector column gets
            // past this check.
            if (null == e || EditType.CheckBox != e.Column.EditType)
            {
                return;
            }
            this.ProcessPageBreak();
        }

        private void OnSectionsColumnHeader_Click(System.Object sender, Janus.Windows.GridEX.ColumnActionEventArgs e)
        {
            if (null == e)
            {
                return;
            }
            // Any header click rechecks the state, so the controls stay in step if the click
            // changed which rows are checked.
            this.ProcessPageBreak();
        }
        private void ProcessPageBreak()//can be changed, if so, update help file
        {
            // With zero checked rows, OK is disabled and the page-break box is forced off and
            // disabled.
            if (!this._SectionsJanusGrid.HasCheckedRows)
            {//without checkbox checked other control-settings have no sence
                this.buttonOK.Enabled = false;
                this._AddPageBreakChkBox.Enabled = this._AddPageBreakChkBox.Checked = false;
                return;
            }
            //there were checked items
            this.buttonOK.Enabled = true;
            GridEXRow[] rowCheck = _SectionsJanusGrid.GetCheckedRows();
            // The box is enabled only for two or more checked rows; with one row it is disabled
            // and unchecked, and with three it is enabled and keeps its state.
            this._AddPageBreakChkBox.Enabled = (null != rowCheck && 1 < rowCheck.Length);
            if (!this._AddPageBreakChkBox.Enabled)
            {
                this._AddPageBreakChkBox.Checked = false;
            }
        }
        #endregion end - Events

        /// <summary>
        /// Binds the list, lets the grid build columns from the items, then clears them so only a
        /// selector checkbox column and the LocalizedName text column remain; it always returns
        /// true, and OnForm_Load ignores the result.
        /// </summary>
        private bool InitGrid()
        {
            Debug.Assert(_InitialSectionInfo != null);
            //JanusGrid must contain check-boxes of report sections and one record
            //so that they should be assigned to single column of Grid
            _SectionsJanusGrid.SetDataBinding(this._InitialSectionInfo, string.Empty);
            _SectionsJanusGrid.RetrieveStructure();

            //work with column 
            GridEXTable table = _SectionsJanusGrid.RootTable;
            table.Columns.Clear();

            //require col:column which contains checkBox 
            GridEXColumn col = table.Columns.Add("", ColumnType.CheckBox);
            col.ColumnType = ColumnType.CheckBox;
            col.EditType = EditType.CheckBox;
            // The selector column drives row checking, which HasCheckedRows and GetCheckedRows
            // read.
            col.ActAsSelector = true;
            col.AllowSize = false;
            col.Width = 40;
            //bind column which CONTAINS text to LocalizedName
            col = table.Columns.Add("LocalizedName", ColumnType.Text);
            col.Caption=Localization.Properties.Resources.g_strSection;
            col.EditType = EditType.NoEdit;            
            return true;
        }
        private void GenerateSectInfo()
        {
            // Keeps each checked row's bound item that is an ISectionInfo, skips any other, and
            // stores them in the order GetCheckedRows returns.
            this.CheckedSectionInfo = _SectionsJanusGrid.GetCheckedRows().Aggregate(new List<ISectionInfo>(), (lst, dataRow) =>
            {
                ISectionInfo block = dataRow.DataRow as ISectionInfo;
                if (null != block)
                {
                    lst.Add(block);
                }
                return lst;
            }).ToArray();
        }

    }
}
