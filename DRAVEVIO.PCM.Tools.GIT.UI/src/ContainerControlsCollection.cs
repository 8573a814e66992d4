/*
 * Stacks a list of WinForms controls vertically, moving every control below one whose size or
 * visibility changes. Add and InsertAt hook each control's SizeChanged and VisibleChanged events.
 * Each handler looks up the sender's position and walks the rest of the list. It places each later
 * control at the previous one's X, at that control's bottom edge plus a 5-pixel gap. A hidden
 * control takes no space, so the control after it takes its location. Positions change only when
 * these events fire, so adding or inserting a control does not move it.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;

namespace DRAVEVIO.PCM.Tools.GIT.UI
{
    class ContainerControlsCollection : IEnumerable<Control>
    {
        /// <summary>
        /// List order is the top-to-bottom stacking order that both handlers walk.
        /// </summary>
        List<Control> containerControls;

        internal ContainerControlsCollection()
        {
            this.containerControls = new List<Control>();
        }

        internal void Add(Control item)
        {
            this.containerControls.Add(item);
            // Adding the same control twice hooks its handlers twice, and IndexOf only ever finds
            // its first entry.
            item.SizeChanged += new EventHandler(item_SizeChanged);
            item.VisibleChanged += new EventHandler(item_VisibleChanged);
        }

        void item_VisibleChanged(object sender, EventArgs e)
        {
            // A sender that is not in the list gives -1, so neither branch runs and nothing moves.
            int index = this.containerControls.IndexOf(((Control)sender));
            if (index >= 0 && (this.containerControls[index]).Visible)
            {
                //Control expanded. Fix the location of the controls below this control
                for (int i = (index + 1); i < this.containerControls.Count; i++)
                {
                    // Example: if the previous control is at Y=10 with height 40, this one goes to
                    // Y=55.
                    this.containerControls[i].Location =
                        new System.Drawing.Point(this.containerControls[i - 1].Location.X,
                        this.containerControls[i - 1].Location.Y + this.containerControls[i - 1].Size.Height + 5);
                }
            }
            else if (index >= 0 && index < this.containerControls.Count - 1)
            {
                //Control collapsed. Fix the location of the controls below this control
                this.containerControls[index + 1].Location = this.containerControls[index].Location;
                // The next control has already taken the hidden control's spot, so stacking
                // resumes two places below the sender. If the hidden control is last, nothing
                // moves.
                for (int i = (index + 2); i < this.containerControls.Count; i++)
                {
                    this.containerControls[i].Location =
                        new System.Drawing.Point(this.containerControls[i - 1].Location.X,
                        this.containerControls[i - 1].Location.Y + this.containerControls[i - 1].Size.Height + 5);
                }
            }
        }

        void item_SizeChanged(object sender, EventArgs e)
        {
            // Unlike the visibility handler, this loop checks each earlier control's Visible flag,
            // so hidden controls further down are skipped.
            int index = this.containerControls.IndexOf(((Control)sender));
            if (index >= 0)
            {
                //Fix the location of the controls below this control
                for (int i = (index + 1); i < this.containerControls.Count; i++)
                {
                    if (!this.containerControls[i - 1].Visible)
                    {
                        // A hidden panel takes no space, so the next panel takes its spot.
                        this.containerControls[i].Location = this.containerControls[i - 1].Location;
                        continue;
                    }
                    this.containerControls[i].Location =
                        new System.Drawing.Point(this.containerControls[i - 1].Location.X,
                        this.containerControls[i - 1].Location.Y + this.containerControls[i - 1].Size.Height + 5);
                }
            }
        }

        internal int IndexOf(Control item)
        {
            return this.containerControls.IndexOf(item);
        }

        internal void InsertAt(int index, Control item)
        {
            this.containerControls.Insert(index, item);
            // The list position is chosen by the caller; existing controls are not moved until one
            // of them fires an event.
            item.SizeChanged += new EventHandler(item_SizeChanged);
            item.VisibleChanged += new EventHandler(item_VisibleChanged);
        }

        internal Control this[int index]
        {
            get
            {
                return this.containerControls[index];
            }
        }

        public IEnumerator<Control> GetEnumerator()
        {
            return this.containerControls.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return this.containerControls.GetEnumerator();
        }

        internal int Count
        {
            get { return this.containerControls.Count; }
        }
    }
}
