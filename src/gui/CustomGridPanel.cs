/*
 * Arranges child controls in a fixed grid of rows by columns, one control per cell, where each
 * cell is its own inner panel created up front. Cells get their size either from the grid's own
 * size divided by the counts or from a fixed CellSize. When scrolling is enabled, adding a larger
 * control grows the cells and the grid. The add and remove methods mostly just set a changed flag
 * and refresh; OnPaint then resizes, positions and centers everything in one pass. The navigation
 * helpers find the focused control and pick a neighbouring one by fixed rules over row and column.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace CRS290NET.gui
{
    public class CustomGridPanel : Panel
    {
        /// <summary>
        /// Grid dimensions are fixed at construction; panels is allocated with them and never
        /// resized.
        /// </summary>
        private int rows;
        private int colls;

        /// <summary>
        /// Current cell size in pixels; OnPaint recomputes it from Width and Height on every paint
        /// unless cellSizeSetted is true.
        /// </summary>
        private int widthInternalPanel;
        private int heightInternalPanel;

        /// <summary>
        /// One inner panel per cell, indexed [row, column]; each holds at most one control, always
        /// at Controls[0].
        /// </summary>
        Panel[,] panels;

        /// <summary>
        /// True once a cell size is given explicitly, which stops OnPaint from deriving the size
        /// from the grid.
        /// </summary>
        bool cellSizeSetted = false;
        // se maggiore dell'altezza/larghezza c'è lo scroll
        private bool verticalScroll = false;
        private bool horizontalScroll = false;
        /// <summary>
        /// Set by any change that needs a new layout; OnPaint clears it after laying out.
        /// </summary>
        bool changed = false;

        /// <summary>
        /// Docks to fill the parent and derives a first cell size from the current size. Rows and
        /// colls must be positive, because zero makes these divisions throw. The value is
        /// provisional: OnPaint recomputes it once the docked size is known.
        /// </summary>
        public CustomGridPanel(int rows, int colls)
            : base()
        {
            this.rows = rows;
            this.colls = colls;

            this.Dock = DockStyle.Fill;

            widthInternalPanel = Width / colls;
            heightInternalPanel = Height / rows;

            create();
        }

        public CustomGridPanel(int rows, int colls, Size cellSize)
            : base()
        {
            this.rows = rows;
            this.colls = colls;

            widthInternalPanel = cellSize.Width;
            heightInternalPanel = cellSize.Height;
            // With a fixed size, changed starts false, so no layout happens until a control is
            // added or CellSize is set.
            cellSizeSetted = true;

            create();
        }

        public int Colls
        {
            get
            {
                return colls;
            }
        }

        public int Rows
        {
            get
            {
                return rows;
            }
        }

        /// <summary>
        /// Only the getter is overridden, so assignments such as those in setSizePanel still go
        /// through the base setter.
        /// </summary>
        public override DockStyle Dock
        {
            get
            {
                return base.Dock;
            }
        }

        /// <summary>
        /// When true, a control taller than a cell makes setSizePanel grow every cell's height and
        /// the grid's height with it.
        /// </summary>
        public bool VerticalScrollEnable
        {
            get
            {
                return verticalScroll;
            }
            set
            {
                verticalScroll = value;
            }
        }

        /// <summary>
        /// The width counterpart of VerticalScrollEnable, applied by setSizePanel.
        /// </summary>
        public bool HorizontalScrollEnable
        {
            get
            {
                return horizontalScroll;
            }
            set
            {
                horizontalScroll = value;
            }
        }

        public Size CellSize
        {
            get
            {
                return new Size(widthInternalPanel, heightInternalPanel);
            }
            set
            {
                // Fixing the size here also stops later paints from deriving it from the grid
                // size.
                widthInternalPanel = value.Width;
                heightInternalPanel = value.Height;
                cellSizeSetted = true;

                // The new size is applied by the OnPaint that this refresh runs.
                changed = true;
                this.Refresh();
            }
        }

        /// <summary>
        /// Builds every cell panel once; each keeps its default size and position until the first
        /// layout pass.
        /// </summary>
        private void create()
        {
            panels = new Panel[rows, colls];
            for (int i = 0; i < rows; i++)
            {
                for (int k = 0; k < colls; k++)
                {
                    Panel p = new Panel();
                    panels[i, k] = p;
                    this.Controls.Add(p);
                }
            }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            // With a derived size, the cell is recomputed from the grid's current size and any
            // difference marks the layout stale; e.g. a 240 by 180 grid with 3 rows and 3 columns
            // gives 80 by 60 cells.
            if (!cellSizeSetted)
            {
                changed |= widthInternalPanel != Width / colls || heightInternalPanel != Height / rows;
                widthInternalPanel = Width / colls;
                heightInternalPanel = Height / rows;
            }

            
            // Layout is redone only after a control is added or removed or the cells are resized.
            if (changed)
            {
            for (int i = 0; i < rows; i++)
            {
                for (int k = 0; k < colls; k++)
                {
                    panels[i, k].Width = widthInternalPanel;
                    panels[i, k].Height = heightInternalPanel;
                    // Cells take the grid's background so they do not show as separate blocks.
                    panels[i, k].BackColor = BackColor;
                    // Only the first control of a cell is positioned. It is centered on each axis
                    // where it is smaller than the cell, and placed at 0 on an axis where it is
                    // not.
                    if (panels[i, k].Controls.Count != 0)
                    {
                        int hDelta = 0;
                        int vDelta = 0;
                        // allineamento controllo orizzontale
                        if (panels[i, k].Controls[0].Width < widthInternalPanel)
                        {
                            // e.g. a 40 wide control in an 80 wide cell is placed 20 from the left.
                            hDelta = (widthInternalPanel - panels[i, k].Controls[0].Width) / 2;
                        }
                        // allineamento controllo verticale
                        if (panels[i, k].Controls[0].Height < heightInternalPanel)
                        {
                            vDelta = (heightInternalPanel - panels[i, k].Controls[0].Height) / 2;
                        }

                        panels[i, k].Controls[0].Location = new Point(hDelta, vDelta);
                    }
                    // Row-major order means the left and upper neighbours are already placed, so
                    // each cell is placed relative to them: the first row from its left neighbour,
                    // the first column from the cell above, and the others take X from above and Y
                    // from the left.
                    if (i == 0 && k == 0)
                    {
                        panels[i, k].Location = new Point(0, 0);
                    }
                    if (i == 0 && k != 0)
                    {
                        panels[i, k].Location = new Point(panels[i, k - 1].Location.X + widthInternalPanel, 0);
                    }
                    if (i != 0 && k == 0)
                    {
                        panels[i, k].Location = new Point(0, panels[i - 1, k].Location.Y + heightInternalPanel);
                    }
                    if (i != 0 && k != 0)
                    {
                        // E.g. with 80 by 60 cells, cell [1,2] takes X 160 from [0,2] and Y 60
                        // from [1,1].
                        panels[i, k].Location = new Point(panels[i - 1, k].Location.X, panels[i, k - 1].Location.Y);
                    }

                }
            }

                changed = false;
            }
        }

        // 'r' corrisponde alla riga, 'c' corrisponde alla colonna
        // la riga 0 e la colonna 0 corrispondono agli indici 0 e 0
        public void addControl(Control ctrl, int r, int c)
        {
            // Replaces whatever the cell held; r and c outside the grid throw.
            if (panels[r, c].Controls.Count != 0)
            {
                panels[r, c].Controls.RemoveAt(0);
            }
            // Grows the cells first, when scrolling allows it, so the layout that follows uses the
            // new size.
            setSizePanel(ctrl);
            panels[r, c].Controls.Add(ctrl);
            panels[r, c].BackColor = BackColor;
            panels[r, c].Refresh();

            changed = true;
            this.Refresh();
        }

        /// <summary>
        /// Places the control in the first empty cell in row-major order; if every cell is
        /// occupied, the control is not added.
        /// </summary>
        public void addControl(Control ctrl)
        {
            setSizePanel(ctrl);

            for (int i = 0; i < rows; i++)
            {
                for (int k = 0; k < colls; k++)
                {
                        if (panels[i, k].Controls.Count == 0)
                        {
                            panels[i, k].Controls.Add(ctrl);
                            panels[i, k].Refresh();

                            changed = true;
                            this.Refresh();
                            return;
                        }
                }
            }
        }

        /// <summary>
        /// Returns null for an empty cell, and the navigation methods use that to skip gaps.
        /// </summary>
        public Control getControl(int r, int c)
        {
            if (panels[r, c].Controls.Count > 0)
            {
                return panels[r, c].Controls[0];
            }
            return null;
        }
        
        /// <summary>
        /// Calls RemoveAt(0) directly, so the cell must hold a control. Only the cell panel is
        /// refreshed, and changed is left as is.
        /// </summary>
        public void removeControl(int r, int c)
        {
            panels[r, c].Controls.RemoveAt(0);
            
            panels[r, c].Refresh();
        }

        /// <summary>
        /// Matches with Equals and removes the control from the first cell that holds it.
        /// </summary>
        public void removeControl(Control ctrl)
        {
            for (int i = 0; i < rows; i++)
            {
                for (int k = 0; k < colls; k++)
                {
                    if (panels[i, k].Controls.Count != 0 && panels[i, k].Controls[0].Equals(ctrl))
                    {
                        panels[i, k].Controls.RemoveAt(0);

                        // setSizePanel only ever enlarges cells, so running it again for the
                        // remaining controls leaves the cells at least at their current size.
                        updatePanelsSize();

                        panels[i, k].Refresh();

                        changed = true;
                        this.Refresh();
                        return;
                    }

                }
            }
        }

        /// <summary>
        /// Sets changed but does not refresh the grid, so the new layout waits for the next paint.
        /// </summary>
        public void removeAllControl()
        {
            for (int i = 0; i < rows; i++)
            {
                for (int k = 0; k < colls; k++)
                {
                    if (panels[i, k].Controls.Count != 0)
                    {
                        panels[i, k].Controls.RemoveAt(0);

                        panels[i, k].Refresh();

                        changed = true;
                    }

                }
            }
        }

        /// <summary>
        /// Docking to Top frees Height from the parent. Setting Height to cell height times rows
        /// keeps OnPaint's Height / rows equal to the grown cell; e.g. a 100 tall control with 4
        /// rows gives 100 tall cells and a 400 tall grid.
        /// </summary>
        private void setSizePanel(Control ctrl)
        {
            if (verticalScroll && (ctrl.Height > heightInternalPanel))
            {
                this.Dock = DockStyle.Top;
                heightInternalPanel = ctrl.Height;
                this.Height = heightInternalPanel * rows;
            }
            // Does the same for width: the grid docks to Top and its Width becomes cell width
            // times colls.
            if (horizontalScroll && (ctrl.Width > widthInternalPanel))
            {
                this.Dock = DockStyle.Top;
                widthInternalPanel = ctrl.Width;
                this.Width = widthInternalPanel * colls;
            }
        }

        /// <summary>
        /// Re-applies the growth rule for every control still in the grid.
        /// </summary>
        private void updatePanelsSize()
        {
            for (int i = 0; i < rows; i++)
            {
                for (int k = 0; k < colls; k++)
                {
                    if (panels[i, k].Controls.Count != 0)
                    {
                        setSizePanel(panels[i, k].Controls[0]);
                    }

                }
            }
        }

        /// <summary>
        /// Scans every cell and returns the focused control, or null if none has focus; if several
        /// report focus, the last one in row-major order is returned.
        /// </summary>
        public Control getFocusedControl()
        {
            Control prev = null;
            for (int i = 0; i < rows; i++)
            {
                for (int k = 0; k < colls; k++)
                {
                    if (panels[i, k].Controls != null && panels[i, k].Controls.Count > 0)
                    {
                        Control current = panels[i, k].Controls[0];

                        if (current != null && current.Focused)
                        {
                            prev = current;
                        }
                    }

                }
            }
            return prev;
        }

        /// <summary>
        /// Height that all rows need, e.g. 4 rows of 60 give 240; with a derived cell size this can
        /// be a few pixels under Height because of integer division.
        /// </summary>
        public int getHeight()
        {
            return rows * heightInternalPanel;
        }


        /// <summary>
        /// Returns null for a single-row grid or when no cell control has focus. Otherwise the
        /// result is picked from the focused cell's row and column by the rules below.
        /// </summary>
        public Control getPrevDownFocusedControl()
        {
            Control prev = null;
            if (rows > 1)
            {
                for (int i = 0; i < rows; i++)
                {
                    for (int k = 0; k < colls; k++)
                    {
                        if (panels[i, k].Controls != null && panels[i, k].Controls.Count > 0)
                        {
                            Control current = panels[i, k].Controls[0];

                            if (current != null && current.Focused)
                            {
                                // In column 0, it takes the rightmost control of the same row,
                                // scanning left past empty cells; e.g. in a full 3 by 3 grid,
                                // [0,0] gives [0,2]. If the row holds only this control, the scan
                                // ends on the focused control itself.
                                if (k == 0)
                                {
                                    int j = colls - 1;
                                    prev = getControl(i, j);
                                    while (prev == null && j > k)
                                    {
                                        j--;
                                        prev = getControl(i, j);
                                    }
                                }
                                else
                                {
                                    // In other columns, it moves to the column on the left: in the
                                    // next row if that row has a control in this column, otherwise
                                    // in row 0. E.g. in a full 3 by 3 grid, [1,2] gives [2,1] and
                                    // [2,2] gives [0,1]; an empty target cell yields null.
                                    if (i + 1 < rows && getControl(i + 1, k) != null)
                                    {
                                        prev = getControl(i + 1, k - 1);
                                    }
                                    else
                                    {
                                        prev = getControl(0, k - 1);
                                    }
                                }
                            }
                        }

                    }
                }
            }
            return prev;
        }

        /// <summary>
        /// Returns null for a single-row grid or when nothing has focus; otherwise the target
        /// depends on the focused cell, as traced below for a full 3 by 3 grid.
        /// </summary>
        public Control getPrevUpFocusedControl()
        {
            Control prev = null;
            if (rows > 1)
            {
                for (int i = 0; i < rows; i++)
                {
                    for (int k = 0; k < colls; k++)
                    {
                        if (panels[i, k].Controls != null && panels[i, k].Controls.Count > 0)
                        {
                            Control current = getControl(i, k);

                            if (current != null && current.Focused)
                            {
                                if (k == 0)
                                {
                                    int col;
                                    int row;
                                    // In column 0, row 2 and later rows go two rows up to the last
                                    // column, e.g. [2,0] gives [0,2]; an empty cell there yields
                                    // null.
                                    if (i-2 >= 0)
                                    {
                                        row = i-2;
                                        col = colls - 1;
                                        prev = getControl(row, col);
                                    }
                                    else
                                    {
                                        // Row 1 wraps to the last row and row 0 to the row before
                                        // it, then the scan takes the rightmost control found:
                                        // [1,0] gives [2,2] and [0,0] gives [1,2].
                                        if (i - 1 == 0)
                                        {
                                            row = rows - 1;
                                        }
                                        else
                                        {
                                            row = rows - 2;
                                        }
                                        col = colls - 1;
                                        prev = getControl(row, col);
                                        while (prev == null && col > 0)
                                        {
                                            col--;
                                            prev = getControl(row, col);
                                        }
                                    }
                                }
                                else
                                {
                                    // In other columns, it takes the cell up and to the left, e.g.
                                    // [2,2] gives [1,1]. In row 0 the search below is used, so
                                    // [0,1] gives [1,0].
                                    if (i - 1 >= 0)
                                    {
                                        prev = getControl(i - 1, k - 1);
                                    }
                                    else
                                    {
                                        // Starts from the second-to-last row and moves up until a
                                        // control is found in the column to the left; if no row
                                        // has one it stops at the top row and prev stays null.
                                        int l = rows-1;
                                        prev = getControl(l-1, k - 1);
                                        while (prev == null && l > 1)
                                        {
                                            l--;
                                            prev = getControl(l-1, k-1);
                                        }
                                        if (getControl(l, k) == null)
                                        {
                                            prev = getControl(l-1, k-1);
                                        }
                                    }
                                }
                            }
                        }

                    }
                }
            }
            return prev;
        }
    }
}
