/*
 * Checks how CustomGridPanel places its controls. A subclass exposes the paint pass so the layout
 * can run without showing the grid, and the test traces one control's position as more controls
 * are added, the grid is resized and the cell size is set.
 */
using System.Drawing;
using System.Windows.Forms;
using CRS290NET.gui;
using Xunit;

namespace CRS290NET.Tests
{
    public class GridTest
    {
        /// <summary>
        /// A grid whose layout pass can be run without showing it.
        /// </summary>
        class Grid : CustomGridPanel
        {
            public Grid() : base(2, 2) { }

            public void paint()
            {
                // OnPaint is where the grid positions its controls; calling it with null runs that
                // layout with no real paint event.
                OnPaint(null);
            }
        }

        [Fact]
        public void ControlsStayCentredInCellsThatFollowTheGridsSize()
        {
            Grid grid = new Grid();
            grid.Size = new Size(200, 100);
            Control first = new Control();
            first.Size = new Size(40, 20);
            grid.addControl(first);
            grid.paint();
            // A 2 by 2 grid of 200x100 gives 100x50 cells; the 40x20 control is centred at
            // ((100-40)/2, (50-20)/2) = (30, 15).
            Assert.Equal(new Point(30, 15), first.Location);

            grid.addControl(new Control());
            grid.paint();
            // The second control goes into another cell and does not move the first.
            Assert.Equal(new Point(30, 15), first.Location);

            grid.Size = new Size(400, 100);
            grid.paint();
            // Doubling the width to 400 makes the cells 200 wide, so x = (200-40)/2 = 80 while y
            // stays 15.
            Assert.Equal(new Point(80, 15), first.Location);

            grid.CellSize = new Size(50, 50);
            grid.paint();
            // A fixed 50x50 cell replaces the size taken from the grid: x = (50-40)/2 = 5 and y =
            // (50-20)/2 = 15.
            Assert.Equal(new Point(5, 15), first.Location);
        }
    }
}
