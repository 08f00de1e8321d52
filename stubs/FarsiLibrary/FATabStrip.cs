/*
 * Stand-in for the FarsiLibrary.Win tab strip control library (FATabStrip, FATabStripItem), which
 * is not served by any package registry. Only the members the program calls are here: a strip of
 * titled tabs along the top; clicking a tab selects it and shows its item (a panel holding its
 * Controls) below, the other items are hidden. No close buttons or menu glyph are drawn.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace FarsiLibrary.Win
{
    /// <summary>
    /// The strip keeps one selected item: setting SelectedItem flags and shows only that item, and
    /// the collection's Add selects the first item added, or any item added that is already marked
    /// Selected. Tab rectangles are worked out again on each paint and each click, from the
    /// measured title width plus 12, and 18 more with an image, so a click is tested against the
    /// same layout that was drawn. The top padding of 22 keeps docked items below the strip.
    /// AlwaysShowClose, AlwaysShowMenuGlyph, CanClose and IsDrawn are only stored.
    /// </summary>
    public class FATabStrip : Panel, ISupportInitialize
    {
        private const int stripHeight = 22;
        private FATabStripItem selectedItem = null;
        private FATabStripItemCollection items;

        public FATabStrip()
        {
            items = new FATabStripItemCollection(this);
            this.SetStyle(ControlStyles.ResizeRedraw | ControlStyles.OptimizedDoubleBuffer | ControlStyles.AllPaintingInWmPaint, true);
            this.Padding = new Padding(1, stripHeight, 1, 1);
        }

        public bool AlwaysShowClose { get; set; }

        public bool AlwaysShowMenuGlyph { get; set; }

        public FATabStripItemCollection Items
        {
            get { return items; }
        }

        public FATabStripItem SelectedItem
        {
            get { return selectedItem; }
            set
            {
                selectedItem = value;
                foreach (FATabStripItem item in items)
                {
                    item.selected = (item == value);
                    item.Visible = item.selected;
                }
                Invalidate();
            }
        }

        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }

        /// <summary>Left edge and width of each tab title, in item order.</summary>
        private Rectangle TabBounds(Graphics g, int index)
        {
            int x = 2;
            for (int i = 0; i <= index; i++)
            {
                FATabStripItem item = items[i];
                int width = (int)g.MeasureString(item.Title ?? "", Font).Width + 12 + (item.Image != null ? 18 : 0);
                if (i == index)
                    return new Rectangle(x, 2, width, stripHeight - 2);
                x += width;
            }
            return Rectangle.Empty;
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            e.Graphics.DrawLine(SystemPens.ControlDark, 0, stripHeight - 1, Width, stripHeight - 1);
            for (int i = 0; i < items.Count; i++)
            {
                FATabStripItem item = items[i];
                Rectangle bounds = TabBounds(e.Graphics, i);
                e.Graphics.FillRectangle(item.Selected ? SystemBrushes.Window : SystemBrushes.Control, bounds);
                e.Graphics.DrawRectangle(SystemPens.ControlDark, bounds);
                int textLeft = bounds.X + 6;
                if (item.Image != null)
                {
                    e.Graphics.DrawImage(item.Image, bounds.X + 4, bounds.Y + 2, 16, 16);
                    textLeft += 18;
                }
                TextRenderer.DrawText(e.Graphics, item.Title, Font, new Point(textLeft, bounds.Y + 3), ForeColor);
            }
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            using (Graphics g = CreateGraphics())
            {
                for (int i = 0; i < items.Count; i++)
                {
                    if (TabBounds(g, i).Contains(e.Location))
                    {
                        SelectedItem = items[i];
                        break;
                    }
                }
            }
        }

        public class FATabStripItemCollection : List<FATabStripItem>
        {
            private FATabStrip owner;

            internal FATabStripItemCollection(FATabStrip owner)
            {
                this.owner = owner;
            }

            public new void Add(FATabStripItem item)
            {
                base.Add(item);
                item.Dock = DockStyle.Fill;
                item.Visible = item.Selected;
                owner.Controls.Add(item);
                if (owner.selectedItem == null || item.Selected)
                    owner.SelectedItem = item;
            }

            public new void AddRange(IEnumerable<FATabStripItem> newItems)
            {
                foreach (FATabStripItem item in newItems)
                    Add(item);
            }
        }
    }

    public class FATabStripItem : Panel
    {
        internal bool selected = false;
        private string title = "";
        private Image image = null;

        public bool CanClose { get; set; }

        public bool IsDrawn { get; set; }

        public string Title
        {
            get { return title; }
            set { title = value; if (Parent != null) Parent.Invalidate(); }
        }

        public Image Image
        {
            get { return image; }
            set { image = value; if (Parent != null) Parent.Invalidate(); }
        }

        public bool Selected
        {
            get { return selected; }
            set
            {
                FATabStrip strip = Parent as FATabStrip;
                if (value && strip != null)
                    strip.SelectedItem = this;
                else
                    selected = value;
            }
        }
    }
}
