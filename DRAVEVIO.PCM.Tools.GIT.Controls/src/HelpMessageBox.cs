/*
 * Builds a modal message box by hand, placing an icon at the top left, the message beside it and a
 * row of buttons below, right-aligned. The constructor presets the result field to the answer that
 * closing the box gives, and each button's click handler overwrites that field and closes the box.
 * Show creates the box, runs it modally and returns the field. GetChoices turns the buttons value
 * into the ordered list of results, one per button, and GetIcon picks the system icon.
 */
namespace DRAVEVIO.PCM.Tools.GIT.Controls
{
    using System;
    using System.Collections.Generic;
    using System.Drawing;
    using System.Windows.Forms;

    /// <summary>
    /// A message box whose buttons may include Help. The Help button closes the box too, so the
    /// caller opens the help topic when Show returns HelpMessageBoxResult.Help.
    /// </summary>
    public class HelpMessageBox : Form
    {
        /// <summary>
        /// Preset in the constructor, so closing the box from its title bar still returns the
        /// Cancel, No or first choice.
        /// </summary>
        private HelpMessageBoxResult result;

        private HelpMessageBox(string message, string caption, HelpMessageBoxButtons buttons, HelpMessageBoxIcon icon)
        {
            this.Text = caption;
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;

            PictureBox picture = new PictureBox();
            picture.Image = GetIcon(icon).ToBitmap();
            picture.Bounds = new Rectangle(12, 12, 32, 32);
            this.Controls.Add(picture);

            Label label = new Label();
            label.Text = message;
            label.Location = new Point(56, 12);
            // Sizes the label from its text, with 400 as the proposed width; the button row's top
            // and the box width below are derived from the label's bounds.
            label.Size = label.GetPreferredSize(new Size(400, 0));
            this.Controls.Add(label);

            // GetChoices never returns an empty list, so choices[0] below always exists.
            List<HelpMessageBoxResult> choices = GetChoices(buttons);
            // Closing the box without a button counts as its Cancel or No button, else its first.
            this.result = choices.Contains(HelpMessageBoxResult.Cancel) ? HelpMessageBoxResult.Cancel :
                choices.Contains(HelpMessageBoxResult.No) ? HelpMessageBoxResult.No : choices[0];

            // The buttons start 12 pixels below the lower of the icon (bottom 44) and the label.
            int top = Math.Max(picture.Bottom, label.Bottom) + 12;
            // Each button is 75 wide plus a 6-pixel gap, so 81 per button; with three buttons and
            // a short label, width = 3*81+18 = 261 and left = 261-243-6 = 12. The last button's
            // right edge then lies at width-12.
            int width = Math.Max(label.Right + 12, choices.Count * 81 + 18);
            int left = width - choices.Count * 81 - 6;
            foreach (HelpMessageBoxResult choice in choices)
            {
                Button button = new Button();
                // The caption is the enum member's name, such as OK, Yes or Help.
                button.Text = choice.ToString();
                button.Bounds = new Rectangle(left, top, 75, 23);
                // The copy gives each handler its own choice, however the compiler scopes the
                // foreach variable.
                HelpMessageBoxResult value = choice;
                button.Click += delegate { this.result = value; this.Close(); };
                this.Controls.Add(button);
                // Enter clicks the leftmost button.
                if (this.AcceptButton == null)
                {
                    this.AcceptButton = button;
                }
                // Escape clicks the button that matches the close default, so Escape and closing
                // the window agree; with YesNoWithHelp both give No.
                if (choice == this.result)
                {
                    this.CancelButton = button;
                }
                left += 81;
            }
            // The height leaves room for a 23-pixel button and a 12-pixel bottom margin.
            this.ClientSize = new Size(width, top + 35);
        }

        /// <summary>
        /// Shows the message box and returns the button the user chose.
        /// </summary>
        public static HelpMessageBoxResult Show(string message, string caption, HelpMessageBoxButtons buttons, HelpMessageBoxIcon icon)
        {
            using (HelpMessageBox box = new HelpMessageBox(message, caption, buttons, icon))
            {
                box.ShowDialog();
                return box.result;
            }
        }

        /// <summary>
        /// The list order is the left-to-right button order. Any value without a case gives a
        /// single OK button.
        /// </summary>
        private static List<HelpMessageBoxResult> GetChoices(HelpMessageBoxButtons buttons)
        {
            switch (buttons)
            {
                case HelpMessageBoxButtons.Help:
                    return new List<HelpMessageBoxResult> { HelpMessageBoxResult.Help };
                case HelpMessageBoxButtons.Cancel:
                    return new List<HelpMessageBoxResult> { HelpMessageBoxResult.Cancel };
                case HelpMessageBoxButtons.OKHelp:
                    return new List<HelpMessageBoxResult> { HelpMessageBoxResult.OK, HelpMessageBoxResult.Help };
                case HelpMessageBoxButtons.OKCancel:
                    return new List<HelpMessageBoxResult> { HelpMessageBoxResult.OK, HelpMessageBoxResult.Cancel };
                case HelpMessageBoxButtons.OKHelpCancel:
                    return new List<HelpMessageBoxResult> { HelpMessageBoxResult.OK, HelpMessageBoxResult.Help, HelpMessageBoxResult.Cancel };
                case HelpMessageBoxButtons.YesNoWithHelp:
                    return new List<HelpMessageBoxResult> { HelpMessageBoxResult.Yes, HelpMessageBoxResult.No, HelpMessageBoxResult.Help };
                default:
                    return new List<HelpMessageBoxResult> { HelpMessageBoxResult.OK };
            }
        }

        /// <summary>
        /// Any value without a case gives the Information icon.
        /// </summary>
        private static Icon GetIcon(HelpMessageBoxIcon icon)
        {
            switch (icon)
            {
                case HelpMessageBoxIcon.Error:
                    return SystemIcons.Error;
                case HelpMessageBoxIcon.Exclamation:
                    return SystemIcons.Exclamation;
                case HelpMessageBoxIcon.Warning:
                    return SystemIcons.Warning;
                case HelpMessageBoxIcon.Question:
                    return SystemIcons.Question;
                default:
                    return SystemIcons.Information;
            }
        }
    }
}
