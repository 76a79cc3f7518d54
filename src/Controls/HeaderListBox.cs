using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace XenAdmin.Controls
{
    /// <summary>
    /// A list of rows under column headings, one row per object. A row's cells are given with the
    /// object, or (VirtualMode) asked for from the handler set with setCellValueNeededHandler,
    /// which also names each row's header. Rows can be dragged onto each other when
    /// DragRowEnabled.
    /// </summary>
    public partial class HeaderListBox : UserControl
    {
        public class Item
        {
            public readonly object TheObject;
            internal readonly string[] Cells;

            internal Item(object theObject, string[] cells)
            {
                TheObject = theObject;
                Cells = cells;
            }
        }

        public delegate void DragRowEventHandler(int from, int to);
        public delegate string RowHeaderNeededHandler(object rowObject);

        public event EventHandler SelectedIndexChanged;
        public event DragRowEventHandler DragRowHandler;

        private readonly List<Item> items = new List<Item>();
        private DataGridViewCellValueEventHandler cellValueNeeded;
        private RowHeaderNeededHandler rowHeaderNeeded;
        private int selectedIndex = -1;
        private bool virtualMode;
        private int dragFrom = -1;

        /// <summary>
        /// True while rows are rebuilt: the grid's own selection changes are ignored.
        /// </summary>
        private bool populating;

        public HeaderListBox()
        {
            InitializeComponent();
            SortColumn = -1;
        }

        public List<Item> Items
        {
            get { return items; }
        }

        public bool DragRowEnabled { get; set; }

        /// <summary>
        /// True when the rows' cells and headers come from the handlers, not with the objects.
        /// </summary>
        public bool VirtualMode
        {
            get { return virtualMode; }
            set
            {
                virtualMode = value;
                grid.RowHeadersVisible = value && rowHeaderNeeded != null;
            }
        }

        /// <summary>
        /// The column Sort orders by; -1 orders by the row objects themselves (IComparable).
        /// </summary>
        public int SortColumn { get; set; }

        public void setCellValueNeededHandler(DataGridViewCellValueEventHandler cellHandler, RowHeaderNeededHandler rowHeaderHandler)
        {
            cellValueNeeded = cellHandler;
            rowHeaderNeeded = rowHeaderHandler;
        }

        public void ClearColumns()
        {
            grid.Columns.Clear();
        }

        public DataGridViewColumn AddColumn(string header, DataGridViewAutoSizeColumnMode mode)
        {
            DataGridViewTextBoxColumn column = new DataGridViewTextBoxColumn();
            column.HeaderText = header;
            column.AutoSizeMode = mode;
            column.SortMode = DataGridViewColumnSortMode.NotSortable;
            grid.Columns.Add(column);
            return column;
        }

        public void ClearItems()
        {
            items.Clear();
            selectedIndex = -1;
            Populate();
        }

        /// <summary>
        /// A row whose cells the cell value handler gives.
        /// </summary>
        public void AddRow(object rowObject)
        {
            AddItem(rowObject, null);
        }

        public void AddItem(object theObject, string[] cells)
        {
            items.Add(new Item(theObject, cells));
            populating = true;
            AddGridRow(items.Count - 1);
            ShowSelection();
            populating = false;
        }

        public void RemoveAt(int index)
        {
            items.RemoveAt(index);
            if (selectedIndex >= index)
                selectedIndex = selectedIndex == index ? -1 : selectedIndex - 1;
            Populate();
            OnSelectedIndexChanged();
        }

        public void Sort()
        {
            object selected = SelectedItem;
            if (SortColumn < 0)
                items.Sort(delegate(Item a, Item b) { return ((IComparable)a.TheObject).CompareTo(b.TheObject); });
            else
                items.Sort(delegate(Item a, Item b) { return string.Compare(CellText(a, SortColumn), CellText(b, SortColumn)); });
            selectedIndex = IndexOf(selected);
            Populate();
        }

        /// <summary>
        /// Asks again for every cell, so edits of the row objects show.
        /// </summary>
        public override void Refresh()
        {
            for (int row = 0; row < grid.Rows.Count; row++)
                FillGridRow(row);
            base.Refresh();
        }

        public int SelectedIndex
        {
            get { return selectedIndex; }
            set
            {
                // While there are rows one is selected, as a grid always has a current row.
                int index = value >= 0 && value < items.Count ? value : items.Count > 0 ? 0 : -1;
                bool changed = index != selectedIndex;
                selectedIndex = index;
                populating = true;
                ShowSelection();
                populating = false;
                if (changed)
                    OnSelectedIndexChanged();
            }
        }

        /// <summary>
        /// The selected row's object; setting it selects the row whose object equals the value.
        /// </summary>
        public object SelectedItem
        {
            get { return selectedIndex < 0 ? null : items[selectedIndex].TheObject; }
            set { SelectedIndex = IndexOf(value); }
        }

        private int IndexOf(object o)
        {
            return o == null ? -1 : items.FindIndex(delegate(Item i) { return o.Equals(i.TheObject); });
        }

        private string CellText(Item item, int column)
        {
            object value = CellValue(item, items.IndexOf(item), column);
            return value == null ? "" : value.ToString();
        }

        private object CellValue(Item item, int row, int column)
        {
            if (item.Cells != null)
                return column < item.Cells.Length ? item.Cells[column] : null;
            if (cellValueNeeded == null)
                return null;
            DataGridViewCellValueEventArgs e = new DataGridViewCellValueEventArgs(column, row);
            cellValueNeeded(this, e);
            return e.Value;
        }

        private void Populate()
        {
            populating = true;
            grid.Rows.Clear();
            for (int row = 0; row < items.Count; row++)
                AddGridRow(row);
            ShowSelection();
            populating = false;
        }

        private void AddGridRow(int row)
        {
            grid.Rows.Add();
            FillGridRow(row);
        }

        private void FillGridRow(int row)
        {
            DataGridViewRow gridRow = grid.Rows[row];
            for (int column = 0; column < grid.Columns.Count; column++)
                gridRow.Cells[column].Value = CellValue(items[row], row, column);
            if (grid.RowHeadersVisible)
                gridRow.HeaderCell.Value = rowHeaderNeeded(items[row].TheObject);
        }

        private void ShowSelection()
        {
            if (selectedIndex < 0 || selectedIndex >= grid.Rows.Count)
            {
                grid.ClearSelection();
                return;
            }
            if (grid.Columns.Count > 0)
                grid.CurrentCell = grid.Rows[selectedIndex].Cells[0];
            grid.Rows[selectedIndex].Selected = true;
        }

        private void OnSelectedIndexChanged()
        {
            if (SelectedIndexChanged != null)
                SelectedIndexChanged(this, EventArgs.Empty);
        }

        private void grid_SelectionChanged(object sender, EventArgs e)
        {
            if (populating)
                return;
            int index = grid.SelectedRows.Count > 0 ? grid.SelectedRows[0].Index : -1;
            if (index == selectedIndex)
                return;
            selectedIndex = index;
            OnSelectedIndexChanged();
        }

        private void grid_MouseDown(object sender, MouseEventArgs e)
        {
            dragFrom = grid.HitTest(e.X, e.Y).RowIndex;
        }

        /// <summary>
        /// Dropping one row on another tells the owner, which renumbers the rows' objects; the
        /// rows are then sorted again.
        /// </summary>
        private void grid_MouseUp(object sender, MouseEventArgs e)
        {
            int to = grid.HitTest(e.X, e.Y).RowIndex;
            int from = dragFrom;
            dragFrom = -1;
            if (!DragRowEnabled || from < 0 || to < 0 || from == to || DragRowHandler == null)
                return;
            DragRowHandler(from, to);
            Sort();
        }
    }
}
