using System;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using DRAVEVIO.PCM.DataTypes;
using System.Globalization;
using System.Windows;


namespace DRAVEVIO.PCM.Tools.GIT.Controls
{
    /// <summary>
    /// Exposes static methods to validate string values
    /// </summary>
    public static class ValidationUtility
    {
        /// <summary>
        /// Field to store decimal separator.
        /// </summary>
        private static string decimalSeparator = string.Empty;

        /// <summary>
        /// Checks whether the specified string is number
        /// </summary>
        /// <param name="strNumber">string to be checked</param>
        /// <returns>true, if the specified string is number else false</returns>
        public static bool IsNumber(string strNumber)
        {
            // The separator is re-read from the current culture on every call, so validation
            // follows culture changes. It is inserted into character classes without escaping.
            decimalSeparator = CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator;
            // Any character other than digits, the separator or a minus sign makes the string
            // fail.
            string pattern = @"[^0-9" + decimalSeparator + "-]";
            // Rejects strings made only of signs and separators, such as "-" or "-.", when the
            // separator is ".".
            string orphanPattern = @"^([-]+|[" + decimalSeparator + "]+|[" + decimalSeparator + "-]+)$";
            // Rejects strings with two separators anywhere, such as "1.2.3".
            string multiplePattern = @"[0-9]*[" + decimalSeparator + "][0-9]*[" + decimalSeparator + "][0-9]*";
            // Rejects strings with two minus signs anywhere, so a minus can appear only once.
            string negativeMultiplePattern = @"[0-9]*[-][0-9]*[-][0-9]*";

            string intPattern = @"^([-]|[0-9])[0-9]*$";
            // Allows a leading sign or separator, for example "-.5" or ".5" with "." as the
            // separator. The string must end in a digit.
            string decPattern = @"^([-]|[" + decimalSeparator + "]|[-" + decimalSeparator + "]|[0-9])[0-9]*[" + decimalSeparator + "]*[0-9]+$";
            Regex objNotNumberPattern = new Regex(pattern);
            Regex objOrphanPattern = new Regex(orphanPattern);
            Regex objMultipleDotPattern = new Regex(multiplePattern);
            Regex objNegativeMultiplePattern = new Regex(negativeMultiplePattern);
            Regex objNumberPattern = new Regex("(" + decPattern + ")|(" + intPattern + ")");
            return !objNotNumberPattern.IsMatch(strNumber) && !objOrphanPattern.IsMatch(strNumber) &&
                   !objMultipleDotPattern.IsMatch(strNumber) && !objNegativeMultiplePattern.IsMatch(strNumber) && objNumberPattern.IsMatch(strNumber);
        }

        /// <summary>
        /// Checks whether the specified string is a positive number
        /// </summary>
        /// <param name="strNumber">string to be checked</param>
        /// <returns>true, if the specified string is a positive number else false</returns>
        public static bool IsPositiveNumber(string strNumber)
        {
            decimalSeparator = CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator;
            // Disallows a minus sign entirely, so zero passes while negatives fail.
            string pattern = @"[^0-9" + decimalSeparator + "]";
            // The second alternative is not anchored at the start. Leading junk is rejected only
            // by the character check above.
            string intPattern = @"^[" + decimalSeparator + "][0-9]+$|[0-9]*[" + decimalSeparator + "]*[0-9]+$";
            string multiplePattern = @"[0-9]*[" + decimalSeparator + "][0-9]*[" + decimalSeparator + "][0-9]*";
            Regex objNotPositiveNumberPattern = new Regex(pattern);
            Regex objPositiveNumberPattern = new Regex(intPattern);
            Regex objMultipleDotPattern = new Regex(multiplePattern);
            return !objNotPositiveNumberPattern.IsMatch(strNumber) &&
                   objPositiveNumberPattern.IsMatch(strNumber) && !objMultipleDotPattern.IsMatch(strNumber);
        }

        /// <summary>
        /// Checks whether the specified string is exponential number or not
        /// </summary>
        /// <param name="strNumber">string to be checked</param>
        /// <returns>true, if the specified string is an exponential number else false</returns>
        public static bool IsValidExponentialNumber(string strNumber)
        {
            decimalSeparator = CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator;
            // Requires a mantissa digit followed by e or E and an integer exponent. For example
            // "1.5e-3" passes and "1e" fails.
            string exponentialNumberPattern = @"^([+]|[-]|[" + decimalSeparator + "]|[+" + decimalSeparator + "]|[-" + decimalSeparator + "]|[+-]?[0-9]*[" +
                                              decimalSeparator + "])?[0-9]+[eE][+-]?[0-9]+$";
            Regex objExponentialNumberPattern = new Regex(exponentialNumberPattern);
            return objExponentialNumberPattern.IsMatch(strNumber);
        }

        /// <summary>
        /// Checks whether the specified string is an integer
        /// </summary>
        /// <param name="strNumber">string to be checked</param>
        /// <returns>true, if the specified string is an integer else false</returns>
        private static bool IsInteger(string strNumber)
        {
            string pattern = @"[^0-9-]";
            // Accepts an optional leading minus with digits only. An empty string fails.
            string integerPattern = @"^-[0-9]+$|^[0-9]+$";
            Regex objNotIntPattern = new Regex(pattern);
            Regex objIntPattern = new Regex(integerPattern);

            return !objNotIntPattern.IsMatch(strNumber) && objIntPattern.IsMatch(strNumber);
        }

        /// <summary>
        /// Checks whether the specified number is in the range between the specified lower and upper boundary numbers
        /// </summary>
        /// <param name="number">number to be checked</param>
        /// <param name="lowerLevel">lower limit boundary</param>
        /// <param name="upperLevel">upper limit boundary</param>
        /// <returns>true, if the specified number is in the range between the specified lower and upper boundary numbers else false</returns>
        private static bool IsWithinRange(double number, double lowerLevel, double upperLevel)
        {
            return (number >= lowerLevel && number <= upperLevel);
        }

        /// <summary>
        /// Checks whether the specified complex number is valid impedance value
        /// </summary>
        /// <param name="impedance">impedance value to be validated</param>
        /// <returns>true, if the specified impedance value is valid else false</returns>
        public static bool IsValidImpedance(ComplexNumber impedance)
        {
            //check the real part is a positive number
            //check the magnitude of the complex number is not more than 100000
            if (ComplexNumber.IsNull(impedance)){return false;}
            else
            {
                // The real part is formatted with the current culture so that it matches the
                // separator IsPositiveNumber expects. This means a negative real part fails. The
                // modulus cap of 100000 is inclusive.
                return
                    (IsPositiveNumber(
                        Convert.ToString(impedance.Real,
                            NumberFormatInfo.CurrentInfo))
                    && impedance.GetModulus() <= 100000.0);
            }
        }

        /// <summary>
        /// Checks whether the specified string is valid log interval or not
        /// </summary>
        /// <param name="logInterval">logInterval string to check</param>
        /// <returns>true if the specified string is valid else false</returns>
        public static bool IsValidLogInterval(string logInterval)
        {
            // Null and empty strings are rejected before parsing.
            if (logInterval == null || logInterval.Length == 0)
            {
                return false;
            }
            double parsedInterval;
            return IsInteger(logInterval) && IsPositiveNumber(logInterval) ||
                   (double.TryParse(logInterval, NumberStyles.Float | NumberStyles.AllowThousands, CultureInfo.InvariantCulture, out parsedInterval) &&
                    IsValidFloatInterval(parsedInterval));
        }

        /// <summary>
        /// Checks whether the specified string is valid log period or not
        /// </summary>
        /// <param name="logPeriod">logPeriod string to check</param>
        /// <returns>true if the specified string is valid else false</returns>
        public static bool IsValidLogPeriod(string logPeriod)
        {
            if (logPeriod == null || logPeriod.Length == 0)
            {
                return false;
            }
            // Periods must be non-negative integers, and fractions are rejected.
            return IsInteger(logPeriod) && IsPositiveNumber(logPeriod);
        }

        /// <summary>
        /// Method to validate log interval having floating point.
        /// </summary>
        /// <param name="logInterval">Value to validate.</param>
        /// <returns>true if floating point and less than 1 and greater than 0.</returns>
        public static bool IsValidFloatInterval(double logInterval)
        {
            // Both bounds are exclusive, so 0 and 1 fail.
            return (logInterval < 1 && logInterval > 0);
        }
    }
}
