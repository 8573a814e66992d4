/*
 * Lets the user type a complex number into two boxes, one for the real part and one for the
 * imaginary part, and keeps a ComplexNumber equal to the typed values multiplied by UnitValue. The
 * Value setter works the other way, dividing by UnitValue for display. UnitValue must therefore be
 * set before Value for the boxes to show the right scale, and changing it later does not refresh
 * them. The TextChanged handlers only update the two invalid flags. The Validating handlers and
 * ClearContent rebuild the stored value through CalculateValue. Exceptions in the handlers are
 * caught and wrapped in PCMToolException instead of reaching the form.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Globalization;
using DRAVEVIO.PCM.Utility.Exceptions;
using DRAVEVIO.PCM.Utility.Logging;

namespace DRAVEVIO.PCM.Tools.GIT.Controls
{
    using DRAVEVIO.PCM.DataTypes;

    public partial class ComplexNumberControl : UserControl
    {
// PRQA S 3264 ++
        private double unitValue = 1;
// PRQA S 3264 --
        private bool readOnly;
        /// <summary>
        /// True when the real box holds non-empty text that is neither a plain nor an exponential
        /// number; it is set on every text change and again on validation.
        /// </summary>
        private bool invalidRealValue;
        /// <summary>
        /// Same rule as the real flag, applied to the imaginary box.
        /// </summary>
        private bool invalidImaginaryValue;
        /// <summary>
        /// Held in base units, that is the box value times unitValue; null when both boxes were
        /// empty at the last recalculation or a null Value was assigned.
        /// </summary>
        private ComplexNumber value;

        public ComplexNumberControl()
        {
            InitializeComponent();
            // Runs after InitializeComponent so this caption replaces whatever the resources
            // applied to the group box; TitleText can still override it later.
            this.parameterGroupBox.Text = Dyn_Resources.COMPLEXNUMBERCONTROL_CAPTION_TEXT;
        }

        /// <summary>
        /// Gets or Set the title like Voltage,ComplexNumber,etc.
        /// </summary>
        [Localizable(true)]
        [Description("Gets or Set the title like Voltage,ComplexNumber,etc.")]
        public string TitleText
        {
            get
            {
                return this.parameterGroupBox.Text;
            }

            set
            {
                this.parameterGroupBox.Text = value;
            }
        }

        /// <summary>
        /// Used to set unit of parameter
        /// like V for voltage,etc
        /// </summary>
        [Localizable(true)]
        [Description("Used to set unit of parameter like V for voltage,etc.")]
        public string UnitText
        {
            get
            {
                return this.realUnitLabel.Text;
            }

            set
            {
                this.realUnitLabel.Text = value;

                if (this.realUnitLabel.Text.ToString() != null)
                {
                    // Both boxes share one unit, so the imaginary label mirrors the real one, and
                    // the getter reads only the real label.
                    this.imginaryUnitLabel.Text = this.realUnitLabel.Text;
                }
            }
        }


        /// <summary>
        /// Used to set unit of parameter
        /// like V for voltage,etc
        /// </summary>
        [Description("Used to set unit of parameter like V for voltage,etc.")]
        public double UnitValue
        {
            get
            {
                return this.unitValue;
            }

            set
            {
                // Only affects later conversions: the boxes are not redrawn and the stored value
                // is not rescaled, so assign Value again after changing it.
                this.unitValue = value;
            }
        }






        /// <summary>
        /// Gets or Sets the readonly property of textBox.
        /// </summary>
        [Description("Gets or Sets the readonly property of textBox.")]
        public bool ReadOnly
        {
            get
            {
                return this.readOnly;
            }

            set
            {
                this.readOnly = value;
                // Applied to both boxes at once; the field only echoes it back for the getter.
                this.realNumericTextBox.ReadOnly = value;
                this.imaginaryNumericTextBox.ReadOnly = value;
            }
        }

        /// <summary>
        /// Gets or sets a complex number
        /// </summary>
        [Description("Gets or sets a complex number")]
        public ComplexNumber Value
        {
            get
            {
                // Whatever ComplexNumber.IsNull treats as empty is reported to callers as a plain
                // null.
                if (ComplexNumber.IsNull(this.value) == true)
                {
                    return null;
                }
                else
                {
                    return this.value;
                }
            }

            set
            {
                if (ComplexNumber.IsNull(value) == false)
                {
                    this.value = value;
// PRQA S 3670 L1
                    this.realNumericTextBox.Text = Convert.ToString(this.value.Real / this.unitValue, CultureInfo.CurrentCulture.NumberFormat);
                    // Display divides by unitValue, e.g. Real 5000 with unitValue 1000 shows 5.
                    // Setting Text raises TextChanged, which refreshes the invalid flags, but no
                    // recalculation runs, so the stored value stays the assigned instance.
                    this.imaginaryNumericTextBox.Text = Convert.ToString(this.value.Imaginary / this.unitValue, CultureInfo.CurrentCulture.NumberFormat);
// PRQA S 3670 L1
                }
                else
                {
                    // A null value clears the boxes and the stored field.
                    this.value = null;
                    // Emptying the boxes raises TextChanged, which clears both invalid flags
                    // because empty text counts as valid.
                    this.realNumericTextBox.Text = string.Empty;
                    this.imaginaryNumericTextBox.Text = string.Empty;
                }
            }
        }

        public void ClearContent()
        {
            // Clear empties each box and, through TextChanged, resets both invalid flags;
            // CalculateValue then rebuilds the value from the emptied boxes.
            this.realNumericTextBox.Clear();
            this.imaginaryNumericTextBox.Clear();
            this.CalculateValue();
        }

        /// <summary>
        /// Validates the textbox value.
        /// </summary>
        /// <param name="strToBeValidated">String to be checked for the textbox</param>
        /// <param name="textBox">Textbox whose value has to be validated</param>
        /// <returns>true is the entered content is true else false </returns>
        // PRQA S 3445 ++
        private bool ValidateTextBox(string strToBeValidated, TextBox textBox)
        // PRQA S 3445 --
        {
            try
            {
                // Empty text passes so a box may be left blank. Only accepted text triggers a
                // recalculation, so rejected text leaves the previous value in place.
                if (ValidationUtility.IsNumber(strToBeValidated) ||
                        ValidationUtility.IsValidExponentialNumber(strToBeValidated) || strToBeValidated.Length == 0)
                {
                    // PRQA S 3803 L1
                    this.CalculateValue();
                    return true;
                }

                return false;
            }
            catch (Exception ex)
            {
                // Any failure, including a number conversion throwing inside CalculateValue, is
                // reported as invalid input rather than propagated.
                PCMToolException pcmEx = new PCMToolException(ex.ToString(), Category.Exception);
                return false;
            }
        }

        private void CalculateValue()
        {
            // Direct path: when either box is in exponential form, each box is converted on its
            // own with the current culture and an empty box counts as 0, e.g. real "1e3" and
            // imaginary "" give 1000 + 0j before scaling.
            if (ValidationUtility.IsValidExponentialNumber(this.realNumericTextBox.Text) ||
                    ValidationUtility.IsValidExponentialNumber(this.imaginaryNumericTextBox.Text))
            {
                double real = 0;

                if (this.realNumericTextBox.Text != string.Empty)
                {
                    // PRQA S 3803 L1
                    real = Convert.ToDouble(this.realNumericTextBox.Text.Trim(), CultureInfo.CurrentCulture.NumberFormat);
                }

                double imaginary = 0;

                if (this.imaginaryNumericTextBox.Text != string.Empty)
                {
                    // PRQA S 3803 L1
                    imaginary = Convert.ToDouble(this.imaginaryNumericTextBox.Text.Trim(), CultureInfo.CurrentCulture.NumberFormat);
                }

// PRQA S 3212 L1
                this.value = new ComplexNumber(real, imaginary);
// PRQA S 3212 L1
            }
            else
            {
                // Both boxes empty means no value at all; returning here also skips the unit
                // scaling below.
                if (this.imaginaryNumericTextBox.Text.Length == 0 && this.realNumericTextBox.Text.Length == 0)
                {
                    this.value = null;
                    return;
                }

                ComplexNumber complex = new ComplexNumber();
                string imaginaryText = string.Empty;

                // Otherwise both boxes are joined into one string for ComplexNumber.TryParse,
                // supplying a sign for the imaginary part: real "3" with imaginary "4" gives
                // "3+4j", imaginary "-4" gives "3-4j", and an empty imaginary box gives "3+0j".
                if (this.imaginaryNumericTextBox.Text.Length == 0)
                {
                    imaginaryText = "+0" + this.imaginaryNumericTextBox.Text;
                }
                else if (this.imaginaryNumericTextBox.Text.Contains("-") == true)
                {
                    imaginaryText = this.imaginaryNumericTextBox.Text;
                }
                else
                {
                    imaginaryText = "+" + this.imaginaryNumericTextBox.Text;
                }

// PRQA S 3670 L1
                if (ComplexNumber.TryParse(this.realNumericTextBox.Text + imaginaryText + "j", out complex, CultureInfo.CurrentCulture.NumberFormat))
// PRQA S 3670 L1
                {
                    this.value = complex; // PRQA S 3212
                }
                else
                {
                    // A failed parse leaves the previous value unchanged and unscaled.
                    return;
                }
            }

            // PRQA S 3862 L1
            if (this.value != null)
            {
                // Converts from display units to base units in place, e.g. a box value of 2.5 with
                // unitValue 1000 stores 2500. Only freshly built instances reach this point, so
                // the scaling is applied once per recalculation.
                this.value.Real *= this.unitValue;
                this.value.Imaginary *= this.unitValue;
            }
        }

        private void realNumericTextBox_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            try
            {
                // e.Cancel is never set, so focus can leave the box even when the text is
                // rejected; callers have to read InvalidRealValue to find out.
                this.invalidRealValue = !this.ValidateTextBox(this.realNumericTextBox.Text, this.realNumericTextBox);
            }
            catch (Exception ex)
            {
                // PRQA S 3803 L1
                PCMToolException exception = new PCMToolException(ex.Message, Category.SystemOperation);
                PCMToolException pcmEx = new PCMToolException(ex.ToString(), Category.Exception);
                // PRQA S 3803 L1
            }
        }

        private void imaginaryNumericTextBox_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            try
            {
                // Mirrors the real-box handler for the imaginary part, including leaving e.Cancel
                // untouched.
                this.invalidImaginaryValue = !this.ValidateTextBox(this.imaginaryNumericTextBox.Text, this.imaginaryNumericTextBox);
            }
            catch (Exception ex)
            {
                // PRQA S 3803 L1
                PCMToolException exception = new PCMToolException(ex.Message, Category.SystemOperation);
                PCMToolException pcmEx = new PCMToolException(ex.ToString(), Category.Exception);
                // PRQA S 3803 L1
            }
        }

        /// <summary>
        /// Reflects whichever ran last for the real box: the text-change check or the validation
        /// result.
        /// </summary>
        public bool InvalidRealValue
        {
            get
            {
                return this.invalidRealValue;
            }
        }

        public bool InvalidImaginaryValue
        {
            get
            {
                return this.invalidImaginaryValue;
            }
        }

        private void realNumericTextBox_TextChanged(object sender, EventArgs e)
        {
            try
            {
                // PRQA S 3670 L1
                this.invalidRealValue = (!ValidationUtility.IsNumber(this.realNumericTextBox.Text)
                                                && !ValidationUtility.IsValidExponentialNumber(this.realNumericTextBox.Text)
                                                && this.realNumericTextBox.Text.Length != 0);
                // PRQA S 3670 L1
            }
            catch (Exception ex)
            {
                // PRQA S 3803 L1
                PCMToolException exception = new PCMToolException(ex.Message, Category.SystemOperation);
                PCMToolException pcmEx = new PCMToolException(ex.ToString(), Category.Exception);
                // PRQA S 3803 L1
            }
        }

        private void imaginaryNumericTextBox_TextChanged(object sender, EventArgs e)
        {
            try
            {
                // PRQA S 3670 L1
                this.invalidImaginaryValue = (!ValidationUtility.IsNumber(this.imaginaryNumericTextBox.Text)
                                                && !ValidationUtility.IsValidExponentialNumber(this.imaginaryNumericTextBox.Text)
                                                && this.imaginaryNumericTextBox.Text.Length != 0);
                // PRQA S 3670 L1
            }
            catch (Exception ex)
            {
                // PRQA S 3803 L1
                PCMToolException exception = new PCMToolException(ex.Message, Category.SystemOperation);
                PCMToolException pcmEx = new PCMToolException(ex.ToString(), Category.Exception);
                // PRQA S 3803 L1
            }
        }
    }
}
