/*
 * A WPF user control that hosts a Windows Forms DataGridView and adds a right-click context menu,
 * hit tracking and colour cues while numbers are edited. The constructor builds the grid and menu,
 * loads the XAML, wires the grid's events and then makes the grid the child of formHost. Mouse and
 * key handlers keep HitRowIndex, and on right clicks HitColumnPropertyName, current for callers.
 * During an edit, numeric text cells are tinted green, the editor turns green or red as its text
 * parses or not, and the tint is cleared when the edit ends.
 */
using System;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;

namespace CommonControls
{
    public partial class DataGridForms : System.Windows.Controls.UserControl
    {
        private DataGridView innerDataGrid;
        private ContextMenuStrip contextMenu;
        /// <summary>
        /// Set by grid_CellBeginEdit to the edited cell's numeric value as a double; ints pass
        /// through their string form, so 5 becomes 5.0.
        /// </summary>
        private double editStartValue;
        private int hitColumnIndex;
        /// <summary>
        /// Holds -1 when a click misses every row, because HitTest then reports row index -1.
        /// </summary>
        private int hitRowIndex;
        private double sectionWidthValue;
        /// <summary>
        /// Data property name of the right-clicked column, or null when the click fell in the row
        /// header, where the column index is negative.
        /// </summary>
        private string hitColumnPropertyName;

        /// <summary>
        /// Callers fill the menu through this collection; grid_MouseClick only sets visibility when
        /// it holds exactly one or four items.
        /// </summary>
        public ToolStripItemCollection ContextMenuItems
        {
            get
            {
                return contextMenu.Items;
            }
        }

        public int HitColumnIndex
        {
            get
            {
                return hitColumnIndex;
            }
            set
            {
                hitColumnIndex = value;
            }
        }

        public int HitRowIndex
        {
            get
            {
                return hitRowIndex;
            }
            // Private, so only the grid's key and mouse handlers change the row index.
            private set
            {
                hitRowIndex = value;
            }
        }

        public double SectionWidthVaule
        {
            get
            {
                return sectionWidthValue;
            }
            set
            {
                sectionWidthValue = value;
            }
        }

        public ContextMenuStrip ContextMenu
        {
            get
            {
                return contextMenu;
            }
        }

        public string HitColumnPropertyName
        {
            get
            {
                return hitColumnPropertyName;
            }
            set
            {
                hitColumnPropertyName = value;
            }
        }

        public DataGridForms()
        {
            innerDataGrid = new DataGridView();
            contextMenu = new ContextMenuStrip();
            ns(this);

            _contentLoaded = true;
            AssemblyName assemblyName = GetType().Assembly.GetName();
            // Replace strips every occurrence of the assembly name, not only a leading one: type
            // Lib.Controls.DataGridForms in assembly Lib gives .Controls.DataGridForms, then
            // /Controls/DataGridForms.
            string componentResourceKey = GetType().FullName.Replace(assemblyName.Name, null).Replace('.', '/');
            // Loads the XAML by a relative pack URI built from the assembly name, version and the
            // type's path. For a type whose full name begins with the assembly name, the remainder
            // has its dots turned into slashes, so the URI ends in that path plus ".xaml".
            System.Windows.Application.LoadComponent(this, new Uri($"/{assemblyName.Name};v{assemblyName.Version};component{componentResourceKey}.xaml", UriKind.Relative));
            InitializeComponent();

            contextMenu.Name = "InnerGridContextMenu";
            contextMenu.Size = new Size(153, 70);
            // Each grid event is routed to a handler below; the editing-control hook adds
            // per-editor handlers later.
            innerDataGrid.KeyUp += grid_KeyUp;
            innerDataGrid.MouseClick += grid_MouseClick;
            innerDataGrid.CellBeginEdit += grid_CellBeginEdit;
            innerDataGrid.DataError += grid_DataError;
            innerDataGrid.CellEndEdit += grid_CellEndEdit;
            innerDataGrid.EditingControlShowing += InnerDataGrid_EditingControlShowing;
            // Only after this assignment does the WinForms grid appear inside the WPF control.
            formHost.Child = innerDataGrid;
        }

        /// <summary>
        /// Keeps HitRowIndex in step with keyboard moves; it is left unchanged when the grid has no
        /// current row.
        /// </summary>
        protected void grid_KeyUp(object sender, KeyEventArgs e)
        {
            if (innerDataGrid.CurrentRow != null)
            {
                HitRowIndex = innerDataGrid.CurrentRow.Index;
            }
        }

        /// <summary>
        /// Undoes the green tint from grid_CellBeginEdit, but only if the cell still has exactly
        /// that colour; the grid is then repainted.
        /// </summary>
        protected void grid_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            DataGridViewTextBoxCell dataGridViewTextBoxCell = InnerDataGrid[e.ColumnIndex, e.RowIndex] as DataGridViewTextBoxCell;
            if (dataGridViewTextBoxCell != null && dataGridViewTextBoxCell.Style != null
                && dataGridViewTextBoxCell.Style.BackColor == Color.FromArgb(153, 255, 153))
            {
                dataGridViewTextBoxCell.Style.BackColor = Color.FromArgb(255, 255, 255);
            }
            InnerDataGrid.Refresh();
        }

        protected void grid_DataError(object sender, DataGridViewDataErrorEventArgs e)
        {
            // No exception escapes from the grid's data errors raised during editing or
            // formatting.
            e.ThrowException = false;
        }

        /// <summary>
        /// Right clicks record the row even when it is -1, but then return before any column name
        /// is stored or the menu is shown.
        /// </summary>
        protected void grid_MouseClick(object sender, MouseEventArgs e)
        {
            DataGridView dataGridView = sender as DataGridView;

            if (e.Button == MouseButtons.Right && dataGridView != null)
            {
                DataGridView.HitTestInfo hitTestInfo = dataGridView.HitTest(e.X, e.Y);
                HitRowIndex = hitTestInfo.RowIndex;
                if (hitTestInfo.RowIndex < 0 || contextMenu.Items == null)
                {
                    return;
                }

                HitColumnPropertyName = hitTestInfo.ColumnIndex >= 0
                    ? dataGridView.Columns[hitTestInfo.ColumnIndex].DataPropertyName
                    : null;
                // The mouse position is converted with the WPF PointToScreen, then truncated to
                // whole pixels for ContextMenuStrip.Show.
                System.Windows.Point point = PointToScreen(new System.Windows.Point(e.X, e.Y));

                ToolStripItemCollection items = contextMenu.Items;
                // With four items the first is hidden and the rest are shown; with one item it is
                // hidden; any other count shows no menu.
                if (items.Count == 4)
                {
                    items[0].Visible = false;
                    items[1].Visible = true;
                    items[2].Visible = true;
                    items[3].Visible = true;
                    contextMenu.Show(new Point((int)point.X, (int)point.Y));
                }
                else if (items.Count == 1)
                {
                    items[0].Visible = false;
                    contextMenu.Show(new Point((int)point.X, (int)point.Y));
                }
                return;
            }

            // Left clicks only update the row index and never open the menu.
            if (e.Button == MouseButtons.Left && dataGridView != null)
            {
                DataGridView.HitTestInfo hitTest = dataGridView.HitTest(e.X, e.Y);
                HitRowIndex = hitTest.RowIndex;
            }
        }

        /// <summary>
        /// Acts only on text cells whose value is a double or int and whose Style is not null; any
        /// other cell is left as it is.
        /// </summary>
        protected void grid_CellBeginEdit(object sender, DataGridViewCellCancelEventArgs e)
        {
            DataGridViewTextBoxCell dataGridViewTextBoxCell = InnerDataGrid[e.ColumnIndex, e.RowIndex] as DataGridViewTextBoxCell;
            if (dataGridViewTextBoxCell == null)
            {
                return;
            }
            if (!(dataGridViewTextBoxCell.Value is double) && !(dataGridViewTextBoxCell.Value is int))
            {
                return;
            }
            if (dataGridViewTextBoxCell.Style == null)
            {
                return;
            }

            dataGridViewTextBoxCell.Style.BackColor = Color.FromArgb(153, 255, 153);
            if (dataGridViewTextBoxCell.Value is double)
            {
                editStartValue = (double)dataGridViewTextBoxCell.Value;
            }
            else if (dataGridViewTextBoxCell.Value is int)
            {
                editStartValue = double.Parse(dataGridViewTextBoxCell.Value.ToString());
            }
        }

        /// <summary>
        /// Gives each text editor shown the parse-colour and key handlers; other editor types are
        /// skipped.
        /// </summary>
        protected void InnerDataGrid_EditingControlShowing(object sender, DataGridViewEditingControlShowingEventArgs e)
        {
            DataGridViewTextBoxEditingControl dataGridViewTextBoxEditingControl = e.Control as DataGridViewTextBoxEditingControl;
            if (dataGridViewTextBoxEditingControl == null)
            {
                return;
            }
            dataGridViewTextBoxEditingControl.TextChanged += editor_TextChanged;
            dataGridViewTextBoxEditingControl.KeyDown += editor_KeyDown;
        }

        protected void editor_KeyDown(object sender, KeyEventArgs e)
        {

            // Leaving Return unhandled lets the grid still process Enter as usual.
            if (e.KeyCode == Keys.Return)
            {
                e.Handled = false;
            }
        }

        /// <summary>
        /// The colour follows each keystroke: "3.5" parses and turns green, while "abc" or an empty
        /// box turns red. Parsing uses the current culture.
        /// </summary>
        protected void editor_TextChanged(object sender, EventArgs e)
        {
            DataGridViewTextBoxEditingControl dataGridViewTextBoxEditingControl = sender as DataGridViewTextBoxEditingControl;
            if (dataGridViewTextBoxEditingControl == null)
            {
                return;
            }

            double result;
            if (double.TryParse(dataGridViewTextBoxEditingControl.Text, out result))
            {
                dataGridViewTextBoxEditingControl.BackColor = Color.FromArgb(153, 255, 153);
            }
            else
            {
                dataGridViewTextBoxEditingControl.BackColor = Color.FromArgb(240, 128, 128);
            }
        }

        /// <summary>
        /// Gives callers direct access to the hosted grid for columns, data source and other
        /// settings.
        /// </summary>
        public DataGridView InnerDataGrid
        {
            get
            {
                return innerDataGrid;
            }
        }
    }
}
