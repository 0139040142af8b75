// Stand-in for Janus.Windows.GridEX, a commercial grid that no registry serves: a WinForms
// DataGridView showing a list, one row an item, whose check-box column marks the checked rows.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;

namespace Janus.Windows.GridEX
{
    public enum ColumnType
    {
        Text,
        CheckBox
    }

    public enum EditType
    {
        NoEdit,
        CheckBox
    }

    public enum CellToolTip
    {
        None
    }

    public enum HideSelection
    {
        Highlight
    }

    public enum NewRowPosition
    {
        BottomRow
    }

    public class ColumnActionEventArgs : EventArgs
    {
        public ColumnActionEventArgs(GridEXColumn column)
        {
            Column = column;
        }

        public GridEXColumn Column { get; private set; }
    }

    public delegate void ColumnActionEventHandler(object sender, ColumnActionEventArgs e);

    public class GridEXRow
    {
        public GridEXRow(object dataRow)
        {
            DataRow = dataRow;
        }

        /// <summary>The bound item this row shows.</summary>
        public object DataRow { get; private set; }
    }

    public class GridEXColumn
    {
        private EditType editType;

        public GridEXColumn(DataGridViewColumn column, ColumnType columnType)
        {
            Column = column;
            ColumnType = columnType;
            column.Tag = this;
        }

        public DataGridViewColumn Column { get; private set; }

        public ColumnType ColumnType { get; set; }

        public EditType EditType
        {
            get { return editType; }
            set { editType = value; Column.ReadOnly = value == EditType.NoEdit; }
        }

        /// <summary>Its check boxes mark the checked rows.</summary>
        public bool ActAsSelector { get; set; }

        public bool AllowSize
        {
            get { return Column.Resizable != DataGridViewTriState.False; }
            set
            {
                Column.Resizable = value ? DataGridViewTriState.True : DataGridViewTriState.False;
                if (!value) Column.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
            }
        }

        public int Width
        {
            get { return Column.Width; }
            set { Column.Width = value; }
        }

        public string Caption
        {
            get { return Column.HeaderText; }
            set { Column.HeaderText = value; }
        }
    }

    public class GridEXColumnCollection : List<GridEXColumn>
    {
        private readonly GridEX grid;

        public GridEXColumnCollection(GridEX grid)
        {
            this.grid = grid;
        }

        public new void Clear()
        {
            base.Clear();
            grid.Columns.Clear();
        }

        /// <summary>A check-box column, or a text column showing the items' property named key.</summary>
        public GridEXColumn Add(string key, ColumnType columnType)
        {
            DataGridViewColumn column = columnType == ColumnType.CheckBox
                ? (DataGridViewColumn)new DataGridViewCheckBoxColumn()
                : new DataGridViewTextBoxColumn();
            column.Name = key;
            column.HeaderText = key;
            grid.Columns.Add(column);
            grid.Fill(column, columnType);
            GridEXColumn result = new GridEXColumn(column, columnType);
            Add(result);
            return result;
        }
    }

    public class GridEXTable
    {
        public GridEXTable(GridEX grid)
        {
            Columns = new GridEXColumnCollection(grid);
        }

        public GridEXColumnCollection Columns { get; private set; }
    }

    public class GridEX : DataGridView
    {
        private IList items = new object[0];

        public GridEX()
        {
            AllowUserToAddRows = false;
            RowHeadersVisible = false;
            RootTable = new GridEXTable(this);
            CurrentCellDirtyStateChanged += (sender, e) => CommitEdit(DataGridViewDataErrorContexts.Commit);
            base.CellValueChanged += (sender, e) => Raise(CellValueChanged, e.ColumnIndex);
            ColumnHeaderMouseClick += (sender, e) => Raise(ColumnHeaderClick, e.ColumnIndex);
        }

        public new event ColumnActionEventHandler CellValueChanged;

        public event ColumnActionEventHandler ColumnHeaderClick;

        public GridEXTable RootTable { get; private set; }

        public bool AllowColumnDrag
        {
            get { return AllowUserToOrderColumns; }
            set { AllowUserToOrderColumns = value; }
        }

        /// <summary>
        /// Only stored in this stub, so clicking a header never sorts, whereas Janus's GridEX sorts
        /// by the clicked column when AutomaticSort is true.
        /// </summary>
        public bool AutomaticSort { get; set; }

        public CellToolTip CellToolTip
        {
            // This stub's getter gives None whatever was set, and setting any value only turns
            // cell tooltips off; Janus's GridEX keeps and applies the chosen mode.
            get { return CellToolTip.None; }
            set { ShowCellToolTips = false; }
        }

        public bool ColumnAutoResize
        {
            get { return AutoSizeColumnsMode == DataGridViewAutoSizeColumnsMode.Fill; }
            set { AutoSizeColumnsMode = value ? DataGridViewAutoSizeColumnsMode.Fill : DataGridViewAutoSizeColumnsMode.None; }
        }

        /// <summary>This grid has no group-by box.</summary>
        public bool GroupByBoxVisible { get; set; }

        public HideSelection HideSelection { get; set; }

        public NewRowPosition NewRowPosition { get; set; }

        public bool HasCheckedRows
        {
            get { return GetCheckedRows().Length > 0; }
        }

        public void SetDataBinding(object dataSource, string dataMember)
        {
            items = (IList)ListBindingHelper.GetList(dataSource, dataMember);
        }

        /// <summary>One text column for each property of the items.</summary>
        public void RetrieveStructure()
        {
            RootTable.Columns.Clear();
            foreach (PropertyDescriptor property in ListBindingHelper.GetListItemProperties(items))
                RootTable.Columns.Add(property.Name, ColumnType.Text);
        }

        /// <summary>Gives each item its row, and a text column the items' values.</summary>
        internal void Fill(DataGridViewColumn column, ColumnType columnType)
        {
            if (Rows.Count == 0 && items.Count > 0) Rows.Add(items.Count);
            PropertyDescriptor property = ListBindingHelper.GetListItemProperties(items).Find(column.Name, false);
            if (columnType == ColumnType.CheckBox || property == null) return;
            for (int i = 0; i < items.Count; i++) Rows[i].Cells[column.Index].Value = property.GetValue(items[i]);
        }

        /// <summary>The rows whose selector check box is checked, in grid order.</summary>
        public GridEXRow[] GetCheckedRows()
        {
            GridEXColumn selector = RootTable.Columns.FirstOrDefault(column => column.ActAsSelector);
            if (selector == null) return new GridEXRow[0];
            return Rows.Cast<DataGridViewRow>()
                .Where(row => true.Equals(row.Cells[selector.Column.Index].Value))
                .Select(row => new GridEXRow(items[row.Index]))
                .ToArray();
        }

        private void Raise(ColumnActionEventHandler handler, int columnIndex)
        {
            GridEXColumn column = columnIndex >= 0 ? Columns[columnIndex].Tag as GridEXColumn : null;
            if (handler != null && column != null) handler(this, new ColumnActionEventArgs(column));
        }
    }
}
