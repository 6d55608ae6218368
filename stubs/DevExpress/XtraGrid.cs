// Stand-in for the DevExpress controls that the FC2005 remote window uses. DevExpress is a
// third-party library that is not served here, so this file gives the few types the form names,
// built on Windows Forms. This part: the grid. GridControl holds a DataGridView in virtual mode
// that shows the rows of DataSource in the columns of its MainView.
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;

namespace DevExpress.XtraGrid
{
    /// <summary>
    /// Shows the rows of DataSource (a list, or a BindingSource over one) in the columns of
    /// MainView. The rows are a copy of the list taken by RefreshData while holding the list's lock,
    /// so other threads may change the list in between; the cells read the rows' current values.
    /// </summary>
    public class GridControl : Control, ISupportInitialize
    {
        private readonly DataGridView grid;
        private object dataSource;
        private BaseView mainView;
        private object[] rows = new object[0];
        private bool initializing;

        public GridControl()
        {
            grid = new DataGridView
            {
                Dock = DockStyle.Fill,
                VirtualMode = true,
                AutoGenerateColumns = false,
                AllowUserToAddRows = false,
                AllowUserToDeleteRows = false,
                AllowUserToResizeRows = false,
                SelectionMode = DataGridViewSelectionMode.FullRowSelect,
                MultiSelect = false,
                AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill,
                BackgroundColor = SystemColors.Window
            };
            grid.CellValueNeeded += Grid_CellValueNeeded;
            grid.CellValuePushed += Grid_CellValuePushed;
            grid.RowPostPaint += Grid_RowPostPaint;
            grid.CellMouseDown += Grid_CellMouseDown;
            grid.KeyUp += (sender, e) => (mainView as GridView)?.RaiseKeyUp(e);
            grid.DataError += (sender, e) => e.ThrowException = false;
            Controls.Add(grid);
        }

        public ItemCollection<BaseView> ViewCollection { get; } = new ItemCollection<BaseView>();
        public GridNavigator EmbeddedNavigator { get; } = new GridNavigator();
        public object MenuManager { get; set; }

        public object DataSource
        {
            get { return dataSource; }
            set
            {
                if (dataSource is IBindingList oldList)
                {
                    oldList.ListChanged -= DataSource_ListChanged;
                }
                dataSource = value;
                if (dataSource is IBindingList newList)
                {
                    newList.ListChanged += DataSource_ListChanged;
                }
                RefreshRows();
            }
        }

        public BaseView MainView
        {
            get { return mainView; }
            set
            {
                mainView = value;
                if (mainView != null)
                {
                    mainView.GridControl = this;
                }
                BuildColumns();
            }
        }

        void ISupportInitialize.BeginInit()
        {
            initializing = true;
        }

        void ISupportInitialize.EndInit()
        {
            initializing = false;
            BuildColumns();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && dataSource is IBindingList list)
            {
                list.ListChanged -= DataSource_ListChanged;
            }
            base.Dispose(disposing);
        }

        protected override void OnContextMenuStripChanged(EventArgs e)
        {
            base.OnContextMenuStripChanged(e);
            grid.ContextMenuStrip = ContextMenuStrip;
        }

        internal object FocusedRow
        {
            get
            {
                int index = grid.CurrentCellAddress.Y;
                return index >= 0 && index < rows.Length ? rows[index] : null;
            }
        }

        /// <summary>
        /// Makes one grid column for each visible column of the main view, in VisibleIndex order.
        /// The columns fill the grid's width, shared in proportion to their Width.
        /// </summary>
        internal void BuildColumns()
        {
            if (initializing)
            {
                return;
            }
            grid.Columns.Clear();
            if (mainView is GridView view)
            {
                foreach (GridColumn column in view.Columns.Where(c => c.Visible && c.VisibleIndex >= 0).OrderBy(c => c.VisibleIndex))
                {
                    DataGridViewTextBoxColumn gridColumn = new DataGridViewTextBoxColumn
                    {
                        Name = column.Name,
                        HeaderText = column.Caption,
                        FillWeight = Math.Max(1, column.Width),
                        MinimumWidth = Math.Max(2, column.MinWidth),
                        ReadOnly = !column.OptionsColumn.AllowEdit,
                        SortMode = DataGridViewColumnSortMode.NotSortable,
                        Tag = column
                    };
                    if (column.DisplayFormat.FormatType != FormatType.None)
                    {
                        gridColumn.DefaultCellStyle.Format = column.DisplayFormat.FormatString;
                    }
                    grid.Columns.Add(gridColumn);
                }
            }
            SyncRowCount();
        }

        /// <summary>Takes the list's current contents and repaints; from another thread it is queued to the UI thread.</summary>
        internal void RefreshRows()
        {
            if (IsDisposed)
            {
                return;
            }
            if (InvokeRequired)
            {
                BeginInvoke(new MethodInvoker(RefreshRows));
                return;
            }
            rows = Snapshot(ResolveList(), rows);
            SyncRowCount();
            grid.Invalidate();
        }

        private IList ResolveList()
        {
            if (dataSource is BindingSource source)
            {
                return source.List;
            }
            if (dataSource is IListSource listSource)
            {
                return listSource.GetList();
            }
            return dataSource as IList;
        }

        // Writers of the list lock the list itself, so the copy is taken under the same lock. A
        // writer that does not lock may still change it meanwhile; then the last copy is kept.
        private static object[] Snapshot(IList list, object[] previous)
        {
            if (list == null)
            {
                return new object[0];
            }
            try
            {
                lock (list)
                {
                    object[] copy = new object[list.Count];
                    list.CopyTo(copy, 0);
                    return copy;
                }
            }
            catch (ArgumentException)
            {
                return previous;
            }
            catch (InvalidOperationException)
            {
                return previous;
            }
        }

        private void SyncRowCount()
        {
            int count = grid.ColumnCount > 0 ? rows.Length : 0;
            if (grid.RowCount != count)
            {
                grid.RowCount = count;
            }
        }

        private void DataSource_ListChanged(object sender, ListChangedEventArgs e)
        {
            RefreshRows();
        }

        private PropertyDescriptor FindProperty(int rowIndex, int columnIndex, out object row)
        {
            row = rowIndex >= 0 && rowIndex < rows.Length ? rows[rowIndex] : null;
            GridColumn column = columnIndex >= 0 ? grid.Columns[columnIndex].Tag as GridColumn : null;
            if (row == null || column == null || string.IsNullOrEmpty(column.FieldName))
            {
                return null;
            }
            return TypeDescriptor.GetProperties(row)[column.FieldName];
        }

        private void Grid_CellValueNeeded(object sender, DataGridViewCellValueEventArgs e)
        {
            PropertyDescriptor property = FindProperty(e.RowIndex, e.ColumnIndex, out object row);
            if (property != null)
            {
                e.Value = property.GetValue(row);
            }
        }

        // An edited cell writes its value back into the row object's property.
        private void Grid_CellValuePushed(object sender, DataGridViewCellValueEventArgs e)
        {
            PropertyDescriptor property = FindProperty(e.RowIndex, e.ColumnIndex, out object row);
            if (property == null || property.IsReadOnly)
            {
                return;
            }
            object value = e.Value == DBNull.Value ? null : e.Value;
            try
            {
                if (value != null && !property.PropertyType.IsInstanceOfType(value))
                {
                    value = property.Converter.ConvertFrom(value);
                }
                property.SetValue(row, value);
            }
            catch (Exception ex) when (ex is FormatException || ex is NotSupportedException || ex is ArgumentException)
            {
                // A value the property cannot take leaves the row unchanged.
            }
        }

        // The row header shows the text that the view's CustomDrawRowIndicator handlers give it.
        private void Grid_RowPostPaint(object sender, DataGridViewRowPostPaintEventArgs e)
        {
            if (!(mainView is GridView view) || !grid.RowHeadersVisible)
            {
                return;
            }
            string text = view.RaiseCustomDrawRowIndicator(e.RowIndex);
            if (string.IsNullOrEmpty(text))
            {
                return;
            }
            Rectangle bounds = new Rectangle(e.RowBounds.Left, e.RowBounds.Top, grid.RowHeadersWidth - 4, e.RowBounds.Height);
            Font font = grid.RowHeadersDefaultCellStyle.Font ?? grid.Font;
            TextRenderer.DrawText(e.Graphics, text, font, bounds, SystemColors.ControlText,
                TextFormatFlags.Right | TextFormatFlags.VerticalCenter | TextFormatFlags.SingleLine);
        }

        // A right click focuses the row under the mouse before the context menu opens.
        private void Grid_CellMouseDown(object sender, DataGridViewCellMouseEventArgs e)
        {
            if (e.Button == MouseButtons.Right && e.RowIndex >= 0 && grid.ColumnCount > 0)
            {
                grid.CurrentCell = grid.Rows[e.RowIndex].Cells[Math.Max(e.ColumnIndex, 0)];
            }
        }
    }

    /// <summary>The grid's navigator bar; kept only as values.</summary>
    public class GridNavigator
    {
        public Padding Margin { get; set; }
    }
}

namespace DevExpress.XtraGrid.Columns
{
    /// <summary>A column of a GridView: shows the row property named FieldName under Caption.</summary>
    public class GridColumn
    {
        public string Name { get; set; } = "";
        public string Caption { get; set; } = "";
        public string FieldName { get; set; } = "";
        public bool Visible { get; set; }
        public int VisibleIndex { get; set; } = -1;
        public int Width { get; set; } = 75;
        public int MinWidth { get; set; }
        public ColumnOptions OptionsColumn { get; } = new ColumnOptions();
        public FormatInfo DisplayFormat { get; } = new FormatInfo();
    }

    public class ColumnOptions
    {
        public bool AllowEdit { get; set; } = true;
    }
}

namespace DevExpress.XtraGrid.Views.Base
{
    /// <summary>A way of showing the rows of a GridControl.</summary>
    public class BaseView : Component, ISupportInitialize
    {
        public string Name { get; set; } = "";
        public GridControl GridControl { get; set; }

        /// <summary>Shows the current contents of the grid's data source.</summary>
        public void RefreshData()
        {
            if (GridControl != null && GridControl.MainView == this)
            {
                GridControl.RefreshRows();
            }
        }

        void ISupportInitialize.BeginInit()
        {
        }

        void ISupportInitialize.EndInit()
        {
            if (GridControl != null && GridControl.MainView == this)
            {
                GridControl.BuildColumns();
            }
        }
    }
}

namespace DevExpress.XtraGrid.Views.Grid
{
    /// <summary>A table view. Its columns are read when the view is shown (MainView set, or EndInit).</summary>
    public class GridView : BaseView
    {
        public ItemCollection<GridColumn> Columns { get; } = new ItemCollection<GridColumn>();
        public GridOptionsView OptionsView { get; } = new GridOptionsView();
        public int DetailHeight { get; set; }
        public int IndicatorWidth { get; set; } = -1;

        public event KeyEventHandler KeyUp;
        public event RowIndicatorCustomDrawEventHandler CustomDrawRowIndicator;

        /// <summary>The object of the focused row, or null when no row is focused.</summary>
        public object GetFocusedRow()
        {
            return GridControl != null && GridControl.MainView == this ? GridControl.FocusedRow : null;
        }

        internal void RaiseKeyUp(KeyEventArgs e)
        {
            KeyUp?.Invoke(this, e);
        }

        internal string RaiseCustomDrawRowIndicator(int rowHandle)
        {
            RowIndicatorCustomDrawEventArgs e = new RowIndicatorCustomDrawEventArgs(rowHandle);
            CustomDrawRowIndicator?.Invoke(this, e);
            return e.Info.DisplayText;
        }
    }

    /// <summary>View display options; kept only as values.</summary>
    public class GridOptionsView
    {
        public bool ShowAutoFilterRow { get; set; }
        public bool ShowGroupPanel { get; set; } = true;
    }

    public delegate void RowIndicatorCustomDrawEventHandler(object sender, RowIndicatorCustomDrawEventArgs e);

    public class RowIndicatorCustomDrawEventArgs : EventArgs
    {
        public RowIndicatorCustomDrawEventArgs(int rowHandle)
        {
            RowHandle = rowHandle;
        }

        public int RowHandle { get; }
        public IndicatorInfo Info { get; } = new IndicatorInfo();
    }

    /// <summary>The row header being drawn; DisplayText is the text it shows.</summary>
    public class IndicatorInfo
    {
        public bool IsRowIndicator { get; set; } = true;
        public string DisplayText { get; set; } = "";
    }
}
