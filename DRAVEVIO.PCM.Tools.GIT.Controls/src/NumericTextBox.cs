namespace DRAVEVIO.PCM.Tools.GIT.Controls
{
    using System.ComponentModel;
    using System.Globalization;
    using System.Windows.Forms;

    /// <summary>
    /// A text box into which only the characters of a number can be typed: digits, the decimal
    /// separator and the minus sign. Only typed keys are filtered; text set from code is kept as
    /// it is, and the callers validate the whole text themselves.
    /// </summary>
    public class NumericTextBox : TextBox
    {
        /// <summary>
        /// Gets or sets whether an exponent (e or E, with a + or - sign) may be typed.
        /// </summary>
        [Description("Whether an exponent (e or E) may be typed.")]
        public bool AllowExponential { get; set; }

        /// <summary>
        /// Gets or sets whether only whole numbers may be typed, so the decimal separator is refused.
        /// </summary>
        [Description("Whether only whole numbers may be typed.")]
        public bool AllowInteger { get; set; }

        /// <summary>
        /// Gets or sets whether a space may be typed.
        /// </summary>
        [Description("Whether a space may be typed.")]
        public bool AllowSpace { get; set; }

        protected override void OnKeyPress(KeyPressEventArgs e)
        {
            base.OnKeyPress(e);

            NumberFormatInfo numberFormat = CultureInfo.CurrentCulture.NumberFormat;
            string keyInput = e.KeyChar.ToString();

            if (char.IsDigit(e.KeyChar) || e.KeyChar == '\b' || keyInput == numberFormat.NegativeSign
                || (keyInput == numberFormat.NumberDecimalSeparator && !this.AllowInteger)
                || (this.AllowExponential && (e.KeyChar == 'e' || e.KeyChar == 'E' || keyInput == numberFormat.PositiveSign))
                || (this.AllowSpace && e.KeyChar == ' ')
                || (Control.ModifierKeys & (Keys.Control | Keys.Alt)) != 0)
            {
                return;
            }

            // Any other key is swallowed.
            e.Handled = true;
        }
    }
}
