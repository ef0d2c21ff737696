/*
 * Builds a tab strip from a top-docked button panel and a stack of content panels, one per tab,
 * all placed at the same spot so that z-order picks which page shows. Each tab button, its child
 * close button and its page carry an int Tag equal to their index in tabButtons and tabPages.
 * Every add, remove and drag keeps these Tags, the two lists, tabCount and the running
 * buttonsWidth in step. AddTab places and indexes a new tab, SelectTab restyles the strip and
 * brings the page forward, and RemoveAt raises a cancellable event before removing anything. The
 * mouse handlers drag a button across its neighbours' midpoints, then OrderTabs snaps all buttons
 * into place, while a small scroll bar appears once the buttons are wider than the control and
 * shifts them sideways.
 */
using System;
using System.Drawing;
using System.Drawing.Text;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using System.Collections.Generic;

namespace EMPU
{
    /// <summary>
    /// Carries the index of the tab about to be removed and the Tag of the first control on its
    /// page (-1 for a page without content); a handler that sets Cancel to true keeps the tab.
    /// </summary>
    public class TabRemovedEventArgs : EventArgs
    {
        public int IndexRemoved { get; set; }
        public int RemovedTag { get; set; }
        public bool Cancel { get; set; }
    }

    /// <summary>
    /// Reports the newly selected index and the Tag of the first control on that tab's page (-1
    /// for a page without content).
    /// </summary>
    public class TabSelectedEventArgs : EventArgs
    {
        public int TabSelected { get; set; }
        public int AssociatedTag { get; set; }
    }

    /// <summary>
    /// Owns the button strip and the pages; every tab index used by the public methods is a
    /// position in both lists, from 0 to TabCount - 1.
    /// </summary>
    class TabPanel : Panel
    {
        public event EventHandler<TabRemovedEventArgs> TabRemoved;
        public event EventHandler<TabSelectedEventArgs> SelectionChanged;

        /// <summary>
        /// Kept equal to the length of tabPages and tabButtons by AddTab and RemoveAt.
        /// </summary>
        private int tabCount;
        private List<Panel> tabPages;
        private List<Button> tabButtons;
        private Panel buttonPanel;
        /// <summary>
        /// Height of the strip, chosen by DPI in the constructor; it sets tab button heights, the
        /// pages' top offset and the close button size.
        /// </summary>
        private int buttonPanelHeight;
        private DPI dpiMode;

        /// <summary>
        /// Values are the DpiX readings the constructor matches; any other reading falls back to
        /// Normal.
        /// </summary>
        private enum DPI
        {
            Normal = 96,
            Medium = 120,
            Large = 144
        }

        /// <summary>
        /// As AddTab and SelectTab apply them, the c-prefixed colors go to close buttons and the
        /// b-prefixed ones to tab buttons, while selectedColor and hoverColor are tab back colors.
        /// </summary>
        private Color selectedColor;
        private Color hoverColor;
        private Color cHoverColor;
        private Color cSelectedColor;
        private Color cForeColor;
        private Color cSelectedHoverBackColor;
        private Color bForeColor;
        private Color bBackColor;
        private Color bHoverForeColor;
        private Color bSelectedForeColor;
        private Color bSelectedHoverForeColor;

        private Font font;
        /// <summary>
        /// Index of the selected tab, or -1 while no tab is selected.
        /// </summary>
        private int selectedTab;

        private HScrollBar tabScroll;
        /// <summary>
        /// Sum of all tab button widths, which is also the x where a tab added at the end starts;
        /// compared with Width to decide whether the scroll bar shows.
        /// </summary>
        private int buttonsWidth;
        /// <summary>
        /// Pixels the buttons move per scroll bar unit.
        /// </summary>
        private int scrollAmt;

        /// <summary>
        /// One X image drawn in the constructor and shared by every close button, stretched to fit.
        /// </summary>
        private Bitmap closeImg;

        /// <summary>
        /// Side of the square close button, buttonPanelHeight - 9, e.g. 16 at the normal height of
        /// 25; recomputed on each AddTab.
        /// </summary>
        private int cbSize;

        /// <summary>
        /// These return the live lists, not copies; their order must match each tab's Tag, so
        /// changing them from outside leaves the Tags, tabCount and buttonsWidth out of step.
        /// </summary>
        public List<Panel> TabPages { get { return tabPages; } }
        public List<Button> TabButtons { get { return tabButtons; } }

        public int TabCount { get { return tabCount; } }

        public Color TabSelectedBackColor { get { return selectedColor; } set { selectedColor = value; } }
        public Color TabBackColor { get { return bBackColor; } set { bBackColor = value; } }
        public Color TabForeColor { get { return bForeColor; } set { bForeColor = value; } }
        public Color TabSelectedForeColor { get { return bSelectedForeColor; } set { bSelectedForeColor = value; } }
        public Color TabSelectedHoverForeColor { get { return bSelectedHoverForeColor; } set { bSelectedHoverForeColor = value; } }
        public Color TabHoverForeColor { get { return bHoverForeColor; } set { bHoverForeColor = value; } }

        public Color CloseSelectedBackColor { get { return cSelectedColor; } set { cSelectedColor = value; } }

        public Color CloseForeColor { get { return cForeColor; } set { cForeColor = value; } }

        public Color TabHoverBackColor { get { return hoverColor; } set { hoverColor = value; } }

        public Color CloseSelectedHoverBackColor { get { return cSelectedHoverBackColor; } set { cSelectedHoverBackColor = value; } }

        public Color CloseHoverBackColor { get { return cHoverColor; } set { cHoverColor = value; } }


        /// <summary>
        /// Height of the area below the strip, where pages sit.
        /// </summary>
        public int ContentHeight { get { return Height - buttonPanelHeight; } }

        /// <summary>
        /// Stored in its own field instead of the base property.
        /// </summary>
        public override Font Font { get { return font; } set { font = value; } }

        /// <summary>
        /// Read by AddTab to choose where a new tab goes; defaults to Right.
        /// </summary>
        public TabPlacement NewTabPlacement { get; set; }

        public Panel ButtonPanel { get { return buttonPanel; } }

        public int SelectedTab { get { return selectedTab; } }

        public TabPanel()
            : base()
        {
            //Control must be rendered and created to access Graphics
            DPI x;
            using (Graphics dpiGraphics = CreateGraphics()) x = (DPI)((int)dpiGraphics.DpiX);
            // Maps the horizontal DPI to one of three modes; a reading such as 168 falls to
            // Normal.
            switch (x)
            {
                case DPI.Normal:
                    dpiMode = DPI.Normal;
                    break;
                case DPI.Medium:
                    dpiMode = DPI.Medium;
                    break;
                case DPI.Large:
                    dpiMode = DPI.Large;
                    break;
                default:
                    dpiMode = DPI.Normal;
                    break;
            }

            // Painting through a back buffer reduces flicker while buttons move during drags.
            DoubleBuffered = true;

            font = new Font("Segoe UI", 8.5f);

            tabCount = 0;
            // -1 means no tab is selected; NextToCurrent placement checks for it.
            selectedTab = -1;
   
            tabPages = new List<Panel>();
            tabButtons = new List<Button>();

            buttonPanel = new Panel();
            // Strip height per DPI mode; each mode up gets 3 more pixels.
            if (dpiMode == DPI.Normal) buttonPanelHeight = 25;
            else if (dpiMode == DPI.Medium) buttonPanelHeight = 28;
            else if (dpiMode == DPI.Large) buttonPanelHeight = 31;
            buttonsWidth = 0;

            NewTabPlacement = TabPlacement.Right;

            // Default Colors
            selectedColor = Color.FromArgb(0, 122, 204);
            hoverColor = Color.FromArgb(28, 151, 234);
            cHoverColor = Color.FromArgb(82, 176, 239);
            cSelectedColor = Color.FromArgb(14, 98, 154);
            // Taken from the button panel's back color at this moment; the X below is painted in
            // it once, so later changes to CloseForeColor do not repaint the image.
            cForeColor = buttonPanel.BackColor;

            bBackColor = Color.FromArgb(250, 250, 250);
            bForeColor = Color.Black;
            bHoverForeColor = SystemColors.Control;
            bSelectedForeColor = SystemColors.Control;
            bSelectedHoverForeColor = SystemColors.Control;

            cSelectedHoverBackColor = Color.FromArgb(82, 176, 239);

            BorderStyle = BorderStyle.None;

            buttonPanel.BorderStyle = BorderStyle.None;
            buttonPanel.Height = buttonPanelHeight;
            buttonPanel.Dock = DockStyle.Top;
            // Docked to the top so the strip sits above the pages, which start at y =
            // buttonPanelHeight.
            Controls.Add(buttonPanel);

            // Hidden until the buttons overflow; pinned at the strip's right end, bottom-aligned,
            // and re-pinned each time visibility is rechecked.
            tabScroll = new HScrollBar();
            tabScroll.Visible = false;
            
            tabScroll.Width = 38;
            tabScroll.Location = new Point(buttonPanel.Width - tabScroll.Width, buttonPanelHeight - tabScroll.Height);
            tabScroll.Scroll += tabScroll_Scroll;
            scrollAmt = 10;
            buttonPanel.Controls.Add(tabScroll);

            isMovingTab = false;

            // The glyph is drawn on a 70 by 90 canvas and scaled into each small close button by
            // the Stretch layout.
            closeImg = new Bitmap(70, 90);
            Graphics g = Graphics.FromImage(closeImg);

            RectangleF r;
            int fsize;
            // Offset and font size of the X inside the canvas per DPI mode; Medium and Large share
            // one setting.
            if (dpiMode == DPI.Normal)
            {
                r = new RectangleF(8, 12, 70, 90);
                fsize = 40;
            }
            else if (dpiMode == DPI.Medium)
            {
                r = new RectangleF(5, 10, 70, 90);
                fsize = 35;
            }
            else if(dpiMode == DPI.Large)
            {
                r = new RectangleF(5, 10, 70, 90);
                fsize = 35;
            }
            else
            {
                r = new RectangleF(8, 12, 70, 90);
                fsize = 40;
            }

            g.SmoothingMode = SmoothingMode.AntiAlias;
            g.TextRenderingHint = TextRenderingHint.AntiAliasGridFit;
            g.InterpolationMode = InterpolationMode.HighQualityBicubic;
            g.PixelOffsetMode = PixelOffsetMode.HighQuality;
            g.DrawString("X", new Font("Thaoma", fsize), new SolidBrush(cForeColor), r);
            g.Flush();
        }

        /// <summary>
        /// Rechecks overflow on every size change and re-pins the scroll bar to the strip's right
        /// end.
        /// </summary>
        protected override void OnResize(EventArgs eventargs)
        {
            base.OnResize(eventargs);
            tabScroll.Visible = Width < buttonsWidth;
            if (tabScroll.Visible)
            {
                tabScroll.Location = new Point(buttonPanel.Width - tabScroll.Width, buttonPanelHeight - tabScroll.Height);
            }

            //Recalulate all the tab locations when the tabs become visible
            if (Width > buttonsWidth && tabCount > 0 && tabButtons[0].Left != 0)
            {
                int tempLoc = 0;
                for (int i = 0; i < tabCount; i++)
                {
                    tabButtons[i].Left = tempLoc;
                    tempLoc += tabButtons[i].Width;
                }
            }
        }

        /// <summary>
        /// The delegate is copied first so the null check and the call see the same handler list.
        /// </summary>
        protected virtual void OnTabRemoved(TabRemovedEventArgs e)
        {
            EventHandler<TabRemovedEventArgs> handler = TabRemoved;
            if (handler != null)
            {
                handler(this, e);
            }
        }

        protected virtual void OnSelectionChanged(TabSelectedEventArgs e)
        {
            EventHandler<TabSelectedEventArgs> handler = SelectionChanged;
            if (handler != null)
            {
                handler(this, e);
            }
        }

        /// <summary>
        /// Overloads pass null for missing content and menu.
        /// </summary>
        public Button AddTab(string text)
        {
            return AddTab(text, null);
        }

        public Button AddTab(string text, Control content)
        {
            return AddTab(text, content, null);
        }

        /// <summary>
        /// Creates a page panel, a tab button and a child close button, places them by
        /// NewTabPlacement, gives all three the new index as Tag, inserts them into both lists at
        /// that index and returns the tab button. The new tab is not selected.
        /// </summary>
        public Button AddTab(string text, Control content, ContextMenuStrip menu)
        {
            Panel p = new Panel();
            Button b = new Button();
            Button b2 = new Button();

            // Incremented first, so tabCount - 1 is the new tab's index for Right placement and
            // the number of old tabs in the loops below.
            tabCount += 1;           

            cbSize = buttonPanelHeight - 9;

            // Pages fill the area under the strip and stretch with the control through all four
            // anchors.
            p.Height = Height - buttonPanelHeight;
            p.Width = Width;
            p.Location = new Point(0, buttonPanelHeight);
            p.Anchor = (AnchorStyles.Top | AnchorStyles.Bottom) | (AnchorStyles.Left | AnchorStyles.Right);
            Controls.Add(p);

            // Content becomes the page's first control, which SelectTab and RemoveAt read for the
            // event Tag.
            if (content != null)
            {
                p.Controls.Add(content);
            }

            b.TextAlign = ContentAlignment.MiddleLeft;
            b.ForeColor = bForeColor;
            b.FlatStyle = FlatStyle.Flat;
            b.FlatAppearance.BorderSize = 0;
            b.FlatAppearance.MouseOverBackColor = hoverColor;
            b.FlatAppearance.MouseDownBackColor = selectedColor;

            b.Height = buttonPanelHeight;
            b.Font = buttonPanel.Font;
            // Text is set before TextChanged is hooked below, so the width is worked out here:
            // text width plus the close button plus 13 pixels, e.g. 40 + 16 + 13 = 69 at normal
            // DPI.
            b.Text = text;
            b.Width = TextRenderer.MeasureText(b.Text, b.Font).Width + cbSize + 13;

            switch (NewTabPlacement)
            {
                // Left: every existing button moves right by the new width and every existing
                // index rises by one, so the new tab takes index 0.
                case TabPlacement.Left:
                    foreach (Button bu in tabButtons)
                    {
                        bu.Left += b.Width;
                    }
                    b.Location = new Point(0, 0);
                    for (int i = 0; i < (tabCount - 1); i++)
                    {
                        tabButtons[i].Tag = (int)tabButtons[i].Tag + 1;
                        tabButtons[i].Controls[0].Tag = tabButtons[i].Tag;
                        tabPages[i].Tag = tabButtons[i].Tag;
                    }
                    p.Tag = 0;
                    b.Tag = 0;
                    b2.Tag = 0;
                    break;
                // Right: placed at the current end, whose x is buttonsWidth because buttonsWidth
                // has not yet grown by this tab.
                case TabPlacement.Right:
                    b.Location = new Point(buttonsWidth, 0);
                    p.Tag = tabCount - 1;
                    b.Tag = tabCount - 1;
                    b2.Tag = tabCount - 1;
                    break;
                // Only tabs after the selected one shift and renumber; with tabs 0 to 3 and tab 1
                // selected, tabs 2 and 3 move right and become 3 and 4, and the new tab becomes 2,
                // starting at tab 1's right edge. With no selection it acts like Right.
                case TabPlacement.NextToCurrent:
                    if (selectedTab != -1)
                    {
                        for (int i = selectedTab + 1; i < (tabCount - 1); i++)
                        {
                            tabButtons[i].Left += b.Width;
                            tabButtons[i].Tag = (int)tabButtons[i].Tag + 1;
                            tabButtons[i].Controls[0].Tag = tabButtons[i].Tag;
                            tabPages[i].Tag = tabButtons[i].Tag;
                        }
                        b.Location = new Point(tabButtons[selectedTab].Location.X + tabButtons[selectedTab].Width, 0);
                        p.Tag = selectedTab + 1;
                        b.Tag = selectedTab + 1;
                        b2.Tag = selectedTab + 1;
                    }
                    else 
                    {
                        b.Location = new Point(buttonsWidth, 0);
                        p.Tag = tabCount - 1;
                        b.Tag = tabCount - 1;
                        b2.Tag = tabCount - 1;
                    }
                    break;
            }

            b.Click += tabButton_Click;
            b.MouseDown += tabButton_MouseDown;
            b.MouseEnter += tabButton_MouseEnter;
            b.MouseLeave += tabButton_MouseLeave;
            b.TextChanged += tabButton_TextChanged;
            b.MouseMove += tabButton_MouseMove;
            b.MouseUp += tabButton_MouseUp;

            if (menu != null)
            {
                b.ContextMenuStrip = menu;
            }

            // Grows only after placement, because Right placement needed the old total as the new
            // tab's x.
            buttonsWidth += b.Width;

            b2.Height = cbSize;
            b2.Width = cbSize;
            b2.FlatStyle = FlatStyle.Flat;
            b2.FlatAppearance.MouseOverBackColor = cHoverColor;
            b2.FlatAppearance.MouseDownBackColor = cSelectedColor;
            b2.FlatAppearance.BorderSize = 0;
            b2.BackgroundImage = closeImg;
            b2.BackgroundImageLayout = ImageLayout.Stretch;

            // The close button sits 4 pixels from the tab's right edge and 5 from the top, e.g. x
            // = 69 - 4 - 16 = 49; every DPI mode uses the same formula.
            if (dpiMode == DPI.Normal)
            {
                b2.Location = new Point(b.Width - 4 - cbSize, 5);
            }
            else if (dpiMode == DPI.Medium)
            {
                b2.Location = new Point(b.Width - 4 - cbSize, 5);
            }
            else if (dpiMode == DPI.Large)
            {
                b2.Location = new Point(b.Width - 4 - cbSize, 5);
            }
            else
            {
                b2.Location = new Point(b.Width - 4 - cbSize, 5);
            }

            b2.MouseEnter += closeButton_MouseEnter;
            b2.MouseLeave += closeButton_MouseLeave;
            b2.Click += closeButton_Click;

            // The close button is the tab button's only child, which is why other methods reach it
            // as Controls[0].
            b.Controls.Add(b2);
            buttonPanel.Controls.Add(b);

            // Inserting at the Tag keeps list position and Tag equal; for Left this is index 0,
            // which pushes existing items up to match their incremented Tags.
            tabPages.Insert((int)p.Tag, p);
            tabButtons.Insert((int)b.Tag, b); 

            // Rechecks overflow now that buttonsWidth includes the new tab.
            tabScroll.Visible = Width < buttonsWidth;
            if (tabScroll.Visible)
            {
                tabScroll.Location = new Point(buttonPanel.Width - tabScroll.Width, buttonPanelHeight - tabScroll.Height);
            }

            return b;
        }

        /// <summary>
        /// Restyles every tab as unselected, then styles the chosen one, brings its page above the
        /// others and raises SelectionChanged after selectedTab is updated. index must be valid,
        /// and a page's first control, if it has one, must carry an int Tag, or the reads below
        /// throw.
        /// </summary>
        public void SelectTab(int index)
        {
            TabSelectedEventArgs tsEvent = new TabSelectedEventArgs();
            tsEvent.TabSelected = index;
            tsEvent.AssociatedTag = tabPages[index].Controls.Count > 0 ? (int)tabPages[index].Controls[0].Tag : -1;

            //Reset all 'selected' tabs
            foreach (Button b in tabButtons)
            {
                b.BackColor = bBackColor;
                b.FlatAppearance.MouseOverBackColor = hoverColor;
                b.ForeColor = bForeColor;
                b.Controls[0].ForeColor = cForeColor;
                ((Button)b.Controls[0]).FlatAppearance.MouseOverBackColor = cHoverColor;
            }

            tabButtons[index].BackColor = selectedColor;
            tabButtons[index].FlatAppearance.MouseOverBackColor = selectedColor;
            tabButtons[index].ForeColor = bSelectedForeColor;
            tabButtons[index].Controls[0].Show();
            tabButtons[index].Controls[0].ForeColor = cForeColor;
            ((Button)tabButtons[index].Controls[0]).FlatAppearance.MouseOverBackColor = cSelectedHoverBackColor;

            // All pages share one location, so z-order alone decides which page is visible.
            tabPages[index].BringToFront();

            selectedTab = index;

            OnSelectionChanged(tsEvent);
        }

        /// <summary>
        /// Out-of-range indexes are ignored. TabRemoved fires before anything changes, so handlers
        /// still see the tab, and setting Cancel stops the removal.
        /// </summary>
        public void RemoveAt(int index)
        {
            if (index >= 0 && index < tabCount)
            {
                // The removed button's spot becomes the start for packing later buttons leftwards.
                Point prevLoc = tabButtons[index].Location;

                TabRemovedEventArgs trEvent = new TabRemovedEventArgs();
                trEvent.RemovedTag = tabPages[index].Controls.Count > 0 ? (int)tabPages[index].Controls[0].Tag : -1;
                trEvent.IndexRemoved = index;
                OnTabRemoved(trEvent);
                if (!trEvent.Cancel)
                {
                    // Mono throws when a page is removed while a validation of its editor is
                    // pending (after a focus move to the menu): a tab button takes the focus first.
                    tabButtons[index].Focus();
                    buttonPanel.Controls.Remove(tabButtons[index]);
                    Controls.Remove(tabPages[index]);

                    // Each later button takes the previous slot and its index drops by one; e.g.
                    // removing tab 1 of widths 60, 70, 80 at x 0, 60, 130 moves the 80-wide tab to
                    // x 60 with index 1.
                    for (int i = index + 1; i < tabButtons.Count; i++)
                    {
                        tabButtons[i].Location = prevLoc;
                        prevLoc = new Point(prevLoc.X + tabButtons[i].Width, 0);
                        tabButtons[i].Tag = (int)tabButtons[i].Tag - 1;
                        tabButtons[i].Controls[0].Tag = tabButtons[i].Tag;
                        tabPages[i].Tag = tabButtons[i].Tag;
                    }

                    tabCount -= 1;
                    // The width is read while the button is still in the list, so this must stay
                    // ahead of the RemoveAt calls below.
                    buttonsWidth -= tabButtons[index].Width;

                    tabPages.RemoveAt(index);
                    tabButtons.RemoveAt(index);

                    // Removing the selected tab selects its left neighbour, or the new first tab
                    // when the first was removed, or none (-1) when it was the only one; removing
                    // a tab before the selection only lowers selectedTab so it keeps pointing at
                    // the same tab.
                    if (index == selectedTab)
                    {
                        if (index == 0 && tabCount > 0)
                        {
                            SelectTab(0);
                        }
                        else if (index - 1 >= 0 && index - 1 < tabCount)
                        {
                            SelectTab(index - 1);
                        }
                        else
                        {
                            selectedTab = -1;
                        }
                    }
                    else if (index < selectedTab)
                    {
                        selectedTab -= 1;
                    }
                    tabScroll.Visible = Width < buttonsWidth;
                    if (tabScroll.Visible)
                    {
                        tabScroll.Location = new Point(buttonPanel.Width - tabScroll.Width, buttonPanelHeight - tabScroll.Height);
                    }

                    // The focus leaves the removed button: to the selected tab's editor, or to the
                    // window when no tab is selected or its page is empty.
                    if (selectedTab >= 0 && tabPages[selectedTab].Controls.Count > 0)
                        tabPages[selectedTab].Controls[0].Focus();
                    else
                        FindForm().Focus();

                }
            }
        }

        /// <summary>
        /// Resizes a tab to fit its new text, keeps buttonsWidth in step, moves the close button to
        /// the new right edge and shifts every later tab by the width change; e.g. growing from 69
        /// to 89 pixels moves later tabs 20 right.
        /// </summary>
        private void tabButton_TextChanged(object sender, EventArgs e)
        {
            Button b = (Button)sender;
            int tempWidth = b.Width;

            int computedWidth = TextRenderer.MeasureText(b.Text, b.Font).Width + cbSize + 13;
            buttonsWidth -= b.Width;
            b.Width = computedWidth;
            buttonsWidth += b.Width;

            Button b2 = (Button)b.Controls[0];
            if (dpiMode == DPI.Normal)
            {
                b2.Location = new Point(b.Width - 4 - cbSize, 5);
            }
            else if (dpiMode == DPI.Medium)
            {
                b2.Location = new Point(b.Width - 4 - cbSize, 5);
            }
            else if (dpiMode == DPI.Large)
            {
                b2.Location = new Point(b.Width - 4 - cbSize, 5);
            }
            else
            {
                b2.Location = new Point(b.Width - 4 - cbSize, 5);
            }

            // The Tag serves as the tab's index, so the loop starts at the next tab.
            for (int i = (int)b.Tag + 1; i < tabCount; i++)
            {
                tabButtons[i].Left += (computedWidth - tempWidth);
            }
        }

        /// <summary>
        /// Each scroll unit moves all buttons 10 pixels against the thumb: going from 0 to 1 gives
        /// (0 - 1) * 10 = -10, shifting buttons left. Left shifts happen only while the last
        /// button's right edge is past the scroll bar's left edge, and right shifts only while the
        /// first button starts left of 0.
        /// </summary>
        private void tabScroll_Scroll(object sender, ScrollEventArgs e)
        {
            if (tabCount > 0)
            {
                int tempScrollAmt = (e.OldValue - e.NewValue) * scrollAmt;
                int lastButtonWidth = tabButtons[tabCount - 1].Width;
                int lastButtonLeft = tabButtons[tabCount - 1].Left;
                if ((tempScrollAmt < 0 && lastButtonLeft + lastButtonWidth > tabScroll.Location.X) ||
                    (tempScrollAmt > 0 && tabButtons[0].Left < 0))
                {
                    foreach (Button b in tabButtons)
                    {
                        b.Left += tempScrollAmt;
                    }
                }   
            }
        }

        /// <summary>
        /// The close button's Tag tracks its tab's index, so this closes the tab it sits on.
        /// </summary>
        private void closeButton_Click(object sender, EventArgs e)
        {
            Button b = (Button)sender;
            RemoveAt((int)b.Tag);
        }

        /// <summary>
        /// Restores the parent tab's look; the bound check skips a Tag that no longer names a tab.
        /// </summary>
        private void closeButton_MouseLeave(object sender, EventArgs e)
        {
            Button b = (Button)sender;
            int tag = (int)b.Tag;
            if (tag < tabCount)
            {
                tabButtons[tag].BackColor = (tag == selectedTab) ? selectedColor : bBackColor;
                if (tag != selectedTab) tabButtons[tag].ForeColor = bForeColor;
            }
        }

        /// <summary>
        /// Hovering the close button also paints the parent tab as hovered unless it is selected;
        /// the fore color changes in both cases.
        /// </summary>
        private void closeButton_MouseEnter(object sender, EventArgs e)
        {
            Button b = (Button)sender;
            int tag = (int)b.Tag;
            if (tag != selectedTab)
            {
                tabButtons[tag].BackColor = hoverColor;
                tabButtons[tag].ForeColor = bHoverForeColor;
            }
            tabButtons[tag].ForeColor = bHoverForeColor;
        }

        /// <summary>
        /// Restores the look by selection state. Leaving while the mouse is still down ends the
        /// drag here and snaps the buttons into place.
        /// </summary>
        private void tabButton_MouseLeave(object sender, EventArgs e)
        {
            int tag = (int)((Button)sender).Tag;
            ((Button)sender).BackColor = (tag == selectedTab) ? selectedColor : bBackColor;
            if (tag != selectedTab) ((Button)sender).ForeColor = bForeColor;
            else ((Button)sender).ForeColor = bSelectedForeColor;
            if (mDown)
            {
                mDown = false;
                OrderTabs((Button)sender);
            }
        }

        private void tabButton_MouseEnter(object sender, EventArgs e)
        {
            if ((int)((Button)sender).Tag != selectedTab)
            {
                ((Button)sender).BackColor = hoverColor;
                ((Button)sender).ForeColor = bHoverForeColor;
            }
            else
            {
                ((Button)sender).ForeColor = bSelectedHoverForeColor;
            }
        }

        /// <summary>
        /// The Tag is the tab's current index.
        /// </summary>
        private void tabButton_Click(object sender, EventArgs e)
        {
            SelectTab((int)((Button)sender).Tag);
        }

        /// <summary>
        /// Drag state: mCurrentLoc is the last cursor point in strip coordinates, mDown is true
        /// from MouseDown until MouseUp or leaving, and leftButton and rightButton are the dragged
        /// tab's current neighbours, null at either end.
        /// </summary>
        private Point mCurrentLoc;
        private Point mNewLoc;
        private bool mDown;
        private Button leftButton;
        private Button rightButton;

        /// <summary>
        /// Starts a possible drag and selects the tab. BringToFront draws the dragged button over
        /// its neighbours, and the scroll bar is raised again so it stays above the buttons.
        /// </summary>
        private void tabButton_MouseDown(object sender, MouseEventArgs e)
        {
            mCurrentLoc = buttonPanel.PointToClient(Cursor.Position);
            mDown = true;
            int index = tabButtons.IndexOf((Button)sender);
            leftButton = (index == 0) ? null : tabButtons[index - 1];
            rightButton = (index == tabCount - 1) ? null : tabButtons[index + 1];
            ((Button)sender).BringToFront();
            tabScroll.BringToFront();
            SelectTab((int)((Button)sender).Tag);
        }

        /// <summary>
        /// Snaps the buttons only if a drag actually moved one.
        /// </summary>
        private void tabButton_MouseUp(object sender, MouseEventArgs e)
        {
            mDown = false;
            if (isMovingTab)
            {
                isMovingTab = false;
                OrderTabs((Button)sender);
            }
        }

        private bool isMovingTab;

        /// <summary>
        /// Drags only with the left button held, more than one pixel of movement since the last
        /// event and at least two tabs; the button follows the cursor by that movement.
        /// </summary>
        private void tabButton_MouseMove(object sender, MouseEventArgs e)
        {
            Point newCurrentLoc = buttonPanel.PointToClient(Cursor.Position);
            
            int mouseDist = Math.Abs(newCurrentLoc.X - mCurrentLoc.X);

            if (e.Button == MouseButtons.Left && mDown && mouseDist > 1 && tabCount > 1)
            {
                isMovingTab = true;
                Button movingButton = (Button)sender;
                int newLeft = movingButton.Location.X;

                Point t = buttonPanel.PointToClient(Cursor.Position);
                if (mCurrentLoc.X < t.X)
                {
                    newLeft += (t.X - mCurrentLoc.X);
                }
                else
                {
                    newLeft -= (mCurrentLoc.X - t.X);
                }

                // Keeps the left edge between 0 and buttonsWidth minus the last tab's width; with
                // buttons 60, 70 and 80 wide, that is 0 to 130.
                newLeft = Clamp(0, buttonsWidth - tabButtons[tabCount - 1].Width, newLeft);

                // Moves the reference point to the cursor so the next event applies only the new
                // movement.
                mCurrentLoc.X = t.X;
                mNewLoc = new Point(newLeft, 0);

                movingButton.Location = mNewLoc;

                // Swap thresholds are the neighbours' midpoints; -1 marks a missing neighbour.
                int leftX = (leftButton != null) ? leftButton.Location.X + leftButton.Width / 2 : -1;
                int rightX = (rightButton != null) ? rightButton.Location.X + rightButton.Width / 2 : -1;

                // Crossing the left neighbour's midpoint: that neighbour slides right by the
                // dragged width and the two swap indexes. E.g. dragging tab 2 past tab 1's
                // midpoint leaves it at index 1 and the old tab 1 at index 2 in both lists, with
                // button and close button Tags matching, and new neighbours are taken from the new
                // order.
                if (leftX != -1 && newLeft < leftX)
                {
                    leftButton.Location = new Point(leftButton.Location.X + movingButton.Width, 0);
                    int oldTag = (int)leftButton.Tag;
                    int newTag = (int)movingButton.Tag;
                    leftButton.Controls[0].Tag = newTag;
                    tabPages[(int)leftButton.Tag].Tag = newTag;
                    leftButton.Tag = newTag;
                    MoveInList(oldTag, newTag, tabButtons);
                    MoveInList(oldTag, newTag, tabPages);

                    int temp = (int)movingButton.Tag - 1;
                    movingButton.Controls[0].Tag = temp;
                    tabPages[(int)movingButton.Tag].Tag = temp;
                    movingButton.Tag = temp;
                    MoveInList(newTag, temp, tabButtons);
                    MoveInList(newTag, temp, tabPages);
                    
                    rightButton = tabButtons[newTag];
                    leftButton = (temp == 0) ? null : tabButtons[temp - 1];
                }
                else if (rightX != -1 && newLeft + movingButton.Width > rightX)
                {
                    if (leftButton != null)
                    {
                        rightButton.Location = new Point(leftButton.Location.X + leftButton.Width, 0);
                    }
                    else
                    {
                        rightButton.Location = new Point(0, 0);
                    }
                    int oldTag = (int)rightButton.Tag;
                    int newTag = (int)movingButton.Tag;
                    rightButton.Controls[0].Tag = newTag;
                    tabPages[(int)rightButton.Tag].Tag = newTag;
                    rightButton.Tag = newTag;
                    MoveInList(oldTag, newTag, tabButtons);
                    MoveInList(oldTag, newTag, tabPages);

                    int temp = (int)movingButton.Tag + 1;
                    movingButton.Controls[0].Tag = temp;
                    tabPages[(int)movingButton.Tag].Tag = temp;
                    movingButton.Tag = temp;
                    MoveInList(newTag, temp, tabButtons);
                    MoveInList(newTag, temp, tabPages);

                    leftButton = tabButtons[newTag];
                    rightButton = (temp == tabCount - 1) ? null : tabButtons[temp + 1];
                }
            }
        }

        /// <summary>
        /// Argument order is min, max, then value.
        /// </summary>
        private int Clamp(int min, int max, int value)
        {
            if (value < min) return min;
            if (value > max) return max;
            return value;
        }

        /// <summary>
        /// Moves one item so it lands before the item that was at newIndex; moving forward lowers
        /// the index after removal. E.g. on A, B, C, D, MoveInList(0, 3) gives B, C, A, D, and
        /// MoveInList(3, 1) gives A, D, B, C.
        /// </summary>
        private void MoveInList<T>(int oldIndex, int newIndex, List<T> list)
        {
            T temp = list[oldIndex];
            list.RemoveAt(oldIndex);
            if (newIndex > oldIndex) newIndex -= 1;
            list.Insert(newIndex, temp);
        }

        /// <summary>
        /// Packs all buttons from x = 0 in list order, which snaps the dragged button into its slot
        /// and drops any scroll offset. It then reselects the dragged tab by its list index, so
        /// colors, page and SelectionChanged follow the final order.
        /// </summary>
        private void OrderTabs(Button btn)
        {
            int cur = 0;
            for (int i = 0; i < tabButtons.Count; i++)
            {
                if (tabButtons[i].Location.X != cur)
                {
                    tabButtons[i].Location = new Point(cur, 0);
                }
                cur += tabButtons[i].Width;
            }
            SelectTab(tabButtons.IndexOf(btn));
        }
    }
}
