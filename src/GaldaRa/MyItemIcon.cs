/*
 * Draws an image in a list view cell by keeping it in the sub-item's Tag and owner-drawing the
 * list; cells without an image, and all headers, use default drawing.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace GaldaRa
{
    // shows an image in a cell of a MyListView; the image goes with the item
    public class MyItemIcon
    {
        public void ShowImage(MyListView lv, int row, int col, ImageList imgs, int index)
        {
            // The handlers are hooked only when the list switches to owner draw, so repeated calls
            // do not add them twice.
            if (!lv.OwnerDraw)
            {
                lv.OwnerDraw = true;
                lv.DrawColumnHeader += new DrawListViewColumnHeaderEventHandler(DrawHeader);
                lv.DrawSubItem += new DrawListViewSubItemEventHandler(DrawSubItem);
            }

            ListViewItem.ListViewSubItem sub = lv.Items[row].SubItems[col];
            (sub.Tag as Image)?.Dispose();
            sub.Tag = imgs.Images[index];
            lv.Invalidate(sub.Bounds);
        }

        private void DrawHeader(object sender, DrawListViewColumnHeaderEventArgs e)
        {
            e.DrawDefault = true;
        }

        private void DrawSubItem(object sender, DrawListViewSubItemEventArgs e)
        {
            Image img = e.SubItem.Tag as Image;

            if (img == null)
            {
                e.DrawDefault = true;
                return;
            }

            e.DrawBackground();
            // Drawn 2 pixels in and centred vertically: a 15-pixel image in a 19-pixel cell starts
            // 2 pixels down.
            e.Graphics.DrawImage(img, e.Bounds.X + 2, e.Bounds.Y + (e.Bounds.Height - img.Height) / 2, img.Width, img.Height);
        }
    }
}
