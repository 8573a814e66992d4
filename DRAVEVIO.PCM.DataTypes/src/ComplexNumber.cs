using System;
using System.Collections;
using System.Globalization;

namespace DRAVEVIO.PCM.DataTypes
{
	/// <summary>
	/// Description: This is the Complex class to represent a complex number.
	/// A complex number is represented in rectangular form as 
	/// z = x + y(i) or z = x + y(j)
	/// where z is the complex number
	/// x and y are the components of a complex number, real & imaginary.
	/// and i denotes a complex component 
	/// </summary>
	[Serializable]
	public class ComplexNumber : IComparable, ICloneable
	{
		//Variable to hold the real component of the complex number
		private double real;

		//Variable to hold the imaginary component of the complex number
		private double imaginary;

		/// <summary>      
		/// Initializes a new instance of the <see cref="ComplexNumber"/> class.      
		/// </summary>      
		public ComplexNumber()
		{
		}

		/// <summary>      
		/// Initializes a new instance of the <see cref="ComplexNumber"/> class.      
		/// </summary>      
		/// <param name="real">Ral component of the complex number</param>      
		/// <param name="imaginary">Imaginary component of the complex number</param>      
		public ComplexNumber(double real, double imaginary)
		{
			this.real = real;
			this.imaginary = imaginary;
		}

		/// <summary>      
		/// Initializes a new instance of the <see cref="ComplexNumber"/> class.      
		/// </summary>      
		/// <param name="real">Ral component of the complex number</param>      
		/// <param name="imaginary">Imaginary component of the complex number</param>        
		public ComplexNumber(float real, float imaginary)
		{
			// A float widens to double exactly, so the format provider does not change the value.
			this.real = Convert.ToDouble(real, System.Globalization.CultureInfo.CurrentCulture.NumberFormat);
			this.imaginary = Convert.ToDouble(imaginary, System.Globalization.CultureInfo.CurrentCulture.NumberFormat);
		}

		/// <summary>      
		/// To get the string representation of the complex number      
		/// </summary>      
		/// <returns>String representation of complex number</returns>      
		public override string ToString()
		{
			// A positive imaginary part needs an explicit plus sign; a negative one already
			// carries its minus sign, so 3 and -2 give "3-2j".
			if(imaginary >= 0)
			{
				return string.Format("{0}+{1}j", this.real, this.imaginary);
			}
			else
			{
				return string.Format("{0}{1}j", this.real, this.imaginary);
			}
		}

		/// <summary>      
		/// Overriden Equals() method supports value equality rather than reference equality.      
		/// </summary>      
		/// <param name="o">An object that is to compared with the current instance</param>      
		/// <returns>Ture (Success) / False (Failure)</returns>      
		public override bool Equals(Object o)
		{
			if (o is ComplexNumber)
			{
				ComplexNumber complex = (ComplexNumber)o;
				// This delegates to the == operator, so Equals and == always agree on exact
				// component equality.
				return (this == complex);
			}
			else
			{
				return false;
			}
		}

		/// <summary>      
		/// GetHashCode() method implementation to generate hash codes for the class      
		/// </summary>      
		/// <returns>Hash code</returns>        
		public override int GetHashCode()
		{
			//Computing the hashcode for the object
			return this.real.GetHashCode() ^ this.imaginary.GetHashCode();
		}
		/// <summary>      
		/// Unary plus operator overload      
		/// </summary>      
		/// <param name="complexNumber">Single complex number</param>      
		/// <returns>Complex number with +ve sign</returns>      
		public static ComplexNumber operator +(ComplexNumber complexNumber)
		{
			// The same instance is returned, not a copy, so changes through Real or Imaginary show
			// up in both references.
			return complexNumber;
		}

		#region Addition Operators

		/// <summary>      
		/// Binary plus operator overload for adding two complex numbers      
		/// </summary>      
		/// <param name="firstComplexNumber">First complex number</param>      
		/// <param name="secondComplexNumber">Second complex number</param>      
		/// <returns>Complex number</returns>        
		public static ComplexNumber operator +(ComplexNumber firstComplexNumber, ComplexNumber secondComplexNumber)
		{
			//Computing the sum of two complex numbers and return the sum
			try
			{
				return new ComplexNumber(firstComplexNumber.real + secondComplexNumber.real, firstComplexNumber.imaginary + secondComplexNumber.imaginary);

			}
			catch(NullReferenceException nullRefException)
			{
				// Reaching this branch with a non-null first operand means the second operand was
				// null.
				if (firstComplexNumber == null)
				{
					// The caught exception's InnerException is usually null, so the original
					// NullReferenceException is not chained.
					throw new ComplexNumberException(Dyn_Resources.NULL_MSG, nullRefException.InnerException);
				}
				else
				{
					throw new ComplexNumberException(Dyn_Resources.EXPECTED_VALUE_NULL, nullRefException.InnerException);
				}
			}
		}

		/// <summary>      
		/// Binary plus operator overload for adding real and complex numbers      
		/// </summary>      
		/// <param name="realNumber">Real Number</param>      
		/// <param name="complexNumber">Complex Number</param>      
		/// <returns>Complex Number</returns>        
		public static ComplexNumber operator +(double realNumber, ComplexNumber complexNumber)
		{
			return new ComplexNumber(complexNumber.real + realNumber, complexNumber.imaginary);
		}

		/// <summary>      
		/// Binary plus operator overload for adding real and complex numbers      
		/// </summary>      
		/// <param name="complexNumber">Complex number</param>      
		/// <param name="realnumber">Real Number</param>      
		/// <returns>Complex Number</returns>        
		public static ComplexNumber operator +(ComplexNumber complexNumber, double realnumber)
		{
			return new ComplexNumber(complexNumber.real + realnumber, complexNumber.imaginary);
		}

		#endregion

		#region Subtraction Operators

		/// <summary>      
		/// Binary minus operator overload for subtracting two complex numbers      
		/// </summary>      
		/// <param name="firstComplexNumber">First complex number</param>      
		/// <param name="secondComplexNumber">Second complex number</param>      
		/// <returns>Complex number after subtraction</returns>        
		public static ComplexNumber operator -(ComplexNumber firstComplexNumber, ComplexNumber secondComplexNumber)
		{
			return new ComplexNumber(firstComplexNumber.real - secondComplexNumber.real, firstComplexNumber.imaginary - secondComplexNumber.imaginary);
		}

		/// <summary>      
		/// Binary operator overload for subtracting real from complex number      
		/// </summary>      
		/// <param name="complexNumber">The complex number</param>      
		/// <param name="realNumber">The real number</param>      
		/// <returns>Complex number</returns>        
		public static ComplexNumber operator -(ComplexNumber complexNumber, double realNumber)
		{
			return new ComplexNumber(complexNumber.real - realNumber, complexNumber.imaginary);
		}

		/// <summary>      
		/// Binary operator overload for subtracting complex from a real number      
		/// </summary>      
		/// <param name="realNumber">A real number</param>      
		/// <param name="complexNumber">A complex number</param>      
		/// <returns>Complex number</returns>      
		public static ComplexNumber operator -(double realNumber, ComplexNumber complexNumber)
		{
			// Subtracting from zero keeps the imaginary part as the negation of the operand, for
			// example 5 - (2+3j) = 3-3j.
			return new ComplexNumber(realNumber - complexNumber.real, 0 - complexNumber.imaginary);
		}
		#endregion

		#region Multiplication Operators
		/// <summary>      
		/// Binary multiplication operator overload for multiplying two complex numbers      
		/// </summary>      
		/// <param name="firstComplexNumber">First complex number</param>      
		/// <param name="secondComplexNumber">Second complex number</param>      
		/// <returns>Complex number</returns>        
		public static ComplexNumber operator *(ComplexNumber firstComplexNumber, ComplexNumber secondComplexNumber)
		{
			// (a+bj)(c+dj) = (ac-bd) + (ad+bc)j; for example (1+2j)(3+4j) = -5+10j.
			return new ComplexNumber(firstComplexNumber.real * secondComplexNumber.real - firstComplexNumber.imaginary * secondComplexNumber.imaginary, firstComplexNumber.real * secondComplexNumber.imaginary + firstComplexNumber.imaginary * secondComplexNumber.real);
		}

		/// <summary>      
		/// Binary multiplication operator overload for multiplying complex and real number      
		/// </summary>      
		/// <param name="complexNumber">Complex number</param>      
		/// <param name="realNumber">Real number</param>      
		/// <returns>Complex number</returns>        
		public static ComplexNumber operator *(ComplexNumber complexNumber, double realNumber)
		{
			return new ComplexNumber(complexNumber.real * realNumber, complexNumber.imaginary * realNumber);
		}

		/// <summary>      
		/// Binary multiplication operator overload for multiplying real and complex number      
		/// </summary>      
		/// <param name="realNumber">Real number</param>      
		/// <param name="complexNumber">Complex number</param>      
		/// <returns>Complex number</returns>        
		public static ComplexNumber operator *(double realNumber, ComplexNumber complexNumber)
		{
			return new ComplexNumber(complexNumber.real * realNumber, complexNumber.imaginary * realNumber);
		}

		#endregion

		#region Division Operators

		/// <summary>      
		/// Binary division operator overload for dividing two complex numbers      
		/// </summary>      
		/// <param name="firstComplexNumber">First complex number</param>      
		/// <param name="secondComplexNumber">Second complex number</param>      
		/// <returns>Complex number</returns>        
		public static ComplexNumber operator /(ComplexNumber firstComplexNumber, ComplexNumber secondComplexNumber)
		{
			double normSquared;
			double realPart;
			double imaginaryPart;
			//dividing two complex number
			try 
			{ 
				normSquared =  (secondComplexNumber.real * secondComplexNumber.real) + (secondComplexNumber.imaginary * secondComplexNumber.imaginary);
				// Dividing by zero does not throw here and returns 0+0j. The division by a real
				// number below throws instead.
				if(normSquared == 0)
				{
					return new ComplexNumber(0f,0f);
				}
				else
				{
					// This multiplies by the conjugate of the divisor. For example, (1+2j)/(3+4j)
					// gives (11 + 2j)/25 = 0.44+0.08j.
					realPart = (firstComplexNumber.real * secondComplexNumber.real) + (firstComplexNumber.imaginary * secondComplexNumber.imaginary);
					imaginaryPart = (firstComplexNumber.imaginary * secondComplexNumber.real) - (firstComplexNumber.real * secondComplexNumber.imaginary);
					return new ComplexNumber((realPart / normSquared), (imaginaryPart / normSquared));
				}
			}
			catch(NullReferenceException nullRefException)
			{
				if (firstComplexNumber == null)
				{
					throw new ComplexNumberException(Dyn_Resources.NULL_MSG, nullRefException.InnerException);
				}
				else
				{
					throw new ComplexNumberException(Dyn_Resources.EXPECTED_VALUE_NULL, nullRefException.InnerException);
				}
			}
		}

		/// <summary>      
		/// Binary division operator overload for dividing complex by real number      
		/// </summary>      
		/// <param name="complexNumber">Complex number</param>      
		/// <param name="realNumber">Real number</param>      
		/// <returns>Complex number</returns>        
		public static ComplexNumber operator /(ComplexNumber complexNumber, double realNumber)
		{
			// Only an exact zero is rejected; a very small divisor can still overflow to infinity.
			if (realNumber != 0)
			{
				return new ComplexNumber(complexNumber.real / realNumber, complexNumber.imaginary / realNumber);
			}
			else
			{
				throw new DivideByZeroException();
			}
		}

		#endregion
		#region Logical Operators
		/// <summary>      
		/// Unary Negation Operator overload for negating a complex number      
		/// </summary>      
		/// <param name="complexNumber">Complex number</param>      
		/// <returns>Complex number</returns>        
		public static ComplexNumber operator -(ComplexNumber complexNumber)
		{
			return new ComplexNumber(-complexNumber.real, -complexNumber.imaginary);
		}

		/// <summary>      
		/// Binary equality operator overload compares two instances of the complex class      
		/// </summary>      
		/// <param name="firstComplexNumber">Complex number</param>      
		/// <param name="secondComplexNumber">Complex number</param>      
		/// <returns>Ture(Success)/False(Failure)</returns>        
		public static bool operator ==(ComplexNumber firstComplexNumber, ComplexNumber secondComplexNumber)
		{
			// The casts to object make these comparisons by reference, so they do not call this
			// operator again and recurse.
			if (((object)firstComplexNumber != null) && ((object)secondComplexNumber != null))
			{
				// Components are compared with exact double equality, so NaN components never
				// compare equal and values that differ only by rounding are unequal.
				if (firstComplexNumber.real == secondComplexNumber.real && firstComplexNumber.imaginary == secondComplexNumber.imaginary)
				{
					return true;
				}
			}
			else if(IsNull(firstComplexNumber) && IsNull(secondComplexNumber))
			{
				return true;
			}
			return false;
		}

		/// <summary>      
		/// Binary inequality operator overload compares two instances of the complex class      
		/// </summary>      
		/// <param name="firstComplexNumber">Complex number</param>      
		/// <param name="secondComplexNumber">Complex number</param>      
		/// <returns>Ture(Success)/False(Failure)</returns>        
		public static bool operator !=(ComplexNumber firstComplexNumber, ComplexNumber secondComplexNumber)
		{
			return (!(firstComplexNumber == secondComplexNumber));
		}
		#endregion

		#region Explicit Conversions
		/// <summary>      
		/// Conversion operator overload to convert a string to a complex number      
		/// </summary>      
		/// <param name="stringComplexNumber">String to be converted to complex</param>      
		/// <returns>Complex number</returns>        
		public static explicit operator ComplexNumber(string stringComplexNumber)
		{
			try
			{
				// Parsing always uses the current culture's decimal separator.
				return GetComplexNumber(stringComplexNumber, CultureInfo.CurrentCulture.NumberFormat);
			}
			catch(ArgumentNullException argNullException)
			{
				throw new ComplexNumberException(Dyn_Resources.UNABLE_TO_CONVERT, argNullException.InnerException);			
			}
			catch(FormatException formatException)
			{
				throw new ComplexNumberException(Dyn_Resources.INVALID_FORMAT, formatException.InnerException);	
			}
			catch(Exception exception)
			{
				throw new ComplexNumberException(Dyn_Resources.ERROR_MSG, exception.InnerException);
			}
		}

		/// <summary>      
		/// Conversion operator overload to convert an int to a complex number      
		/// </summary>      
		/// <param name="number">Real number</param>      
		/// <returns>Complex number</returns>        
		public static explicit operator ComplexNumber(int number)
		{
			return new ComplexNumber((double)number, 0);
		}

		/// <summary>      
		/// Conversion operator overload to convert a double to a complex number      
		/// </summary>      
		/// <param name="number">double to convert to complex number</param>      
		/// <returns>Complex number</returns>      
		public static explicit operator ComplexNumber(double number)
		{
			return new ComplexNumber(number, 0);
		}
		#endregion

		/// <summary>      
		/// To check the object is empty or not      
		/// </summary>      
		/// <param name="o">Object</param>      
		/// <returns>Ture (Success) / False (Failure)</returns>        
		public static bool IsNull(Object o)
		{
			if (o == null)
			{
				return true;
			}
			else
			{
				return false;
			}
		}

		#region Parse String
		/// <summary>      
		/// To parse the string to complex number      
		/// </summary>      
		/// <param name="stringComplexNumber">String representation of complex number</param>      
		/// <param name="numberFormat">NumberFormat</param>      
		/// <returns>ComplexNumber</returns>        
		public static ComplexNumber Parse(string stringComplexNumber, System.Globalization.NumberFormatInfo numberFormat)
		{
			try
			{
				return GetComplexNumber(stringComplexNumber, numberFormat);
			}
			catch(ArgumentNullException argumentNullException)
			{
				throw new ComplexNumberException(Dyn_Resources.INPUT_NULL_MSG, argumentNullException.InnerException);
			}
			catch(FormatException formatException)
			{
				throw new ComplexNumberException(Dyn_Resources.INPUT_NOT_STRING, formatException.InnerException);
			}
			catch(Exception exception)
			{
				throw new ComplexNumberException(Dyn_Resources.PARSING_FAILED_MSG, exception.InnerException);
			}
		}
		#endregion
        #region TryParse String
		/// <summary>      
		/// TryParse of string to complex number      
		/// </summary>      
		/// <param name="stringComplexNumber">String representation of complex number</param>      
		/// <param name="complexNumber">Complex Number</param>      
		/// <param name="numberFormat">NumberFormat</param>      
		/// <returns>Ture (Success) / False (Failure)</returns>        
		public static bool TryParse(string stringComplexNumber, out ComplexNumber complexNumber, NumberFormatInfo numberFormat)
		{
			// Validation runs before parsing so that TryParse can return false instead of
			// throwing; a null string still throws from Trim.
			if(!IsValidComplexString(stringComplexNumber, numberFormat.NumberDecimalSeparator))
			{
				// On failure the out value is 0+0j rather than null.
				complexNumber = new ComplexNumber(0f,0f);
				return false;
			}
			complexNumber = GetComplexNumber(stringComplexNumber,numberFormat);
			return true;
		}

		#endregion

		#region Get Complex Number
		/// <summary>      
		/// internal method for stringComlexNumber      
		/// </summary>      
		/// <param name="stringComplexNumber">string</param>      
		/// <param name="numberFormat">NumberFormat</param>      
		/// <returns>ComplexNumber</returns>        
		private static ComplexNumber GetComplexNumber(string stringComplexNumber, NumberFormatInfo numberFormat)
		{
			try
			{
				string decimalCharacter = numberFormat.NumberDecimalSeparator;
			    double imagineryComponent = 0;
				double realComponent = 0;
			    int realSign = 1;
			    int imagineryComponentSign = 1;
				string imagineryComponentString = "";
				ArrayList complexComponents = new ArrayList();
				bool isImagineryOneString = true;
				if(!System.Text.RegularExpressions.Regex.IsMatch(stringComplexNumber, "[\\dij]"))
				{
					throw new FormatException();
				}
				// Because of the capturing group, the sign characters are kept as separate items,
				// so "3-4j" splits into "3", "-", "4j".
				string[] splitStrings = System.Text.RegularExpressions.Regex.Split(stringComplexNumber.Trim(),"([+-])");
				
				for(int i=0; i < splitStrings.Length; i++)
				{
					// Split yields empty strings, for example before a leading sign, and they are
					// dropped so that index i-1 always refers to the preceding token.
					if(splitStrings[i]!="")
					{
						complexComponents.Add(splitStrings[i]);
					}
				}
				
				for(int i=0; i < complexComponents.Count; i++)
				{
                    // The decimal separator is escaped so that a "." is matched literally.
                    string regExformat1 = "^\\d*\\"+decimalCharacter+"?\\d+$";
                    if(System.Text.RegularExpressions.Regex.IsMatch(complexComponents[i].ToString().Trim(),regExformat1))
                    {
				     // If several tokens look like plain numbers, the last one wins.
				     realComponent = double.Parse(complexComponents[i].ToString(), numberFormat);
                     // A token is negative only when the token directly before it is a lone "-".
                     realSign = (i>0 && complexComponents[i-1].ToString()=="-")?-1:1;
                    }
				}
				for(int i=0; i < complexComponents.Count; i++)
				{
                    // Any token that contains i or j is taken as the imaginary term, and again the
                    // last such token wins.
                    if(System.Text.RegularExpressions.Regex.IsMatch(complexComponents[i].ToString().Trim(),"[ij]"))
					{
						imagineryComponentString = complexComponents[i].ToString();
						imagineryComponentSign = (i>0 && complexComponents[i-1].ToString()=="-")?-1:1;
					}
				}
				
				if(imagineryComponentString != "")
				{
					// The capturing split keeps the i/j letter as its own element; the first
					// element that contains a digit is the coefficient.
					string[] imagineryString = System.Text.RegularExpressions.Regex.Split(imagineryComponentString,"(i|j)");
					
					for(int i=0; i < imagineryString.Length; i++)
					{
						if(System.Text.RegularExpressions.Regex.IsMatch(imagineryString[i],"\\d+"))
						{
							imagineryComponent = double.Parse(imagineryString[i], numberFormat);
							isImagineryOneString = false;
							break;
						}
					}
					if(isImagineryOneString)
					{
						// A bare "j" or "-i" has no digits, so its coefficient is 1.
						imagineryComponent=1;
					}
				}
				
				return new ComplexNumber(realComponent*realSign,imagineryComponent*imagineryComponentSign);
			}
			catch(Exception)
			{
				// The original exception is discarded. An empty string is mapped to
				// NullReferenceException, which the callers then handle through their general
				// catch.
				if(stringComplexNumber == "")
				{
					throw new NullReferenceException();
				}
				else if(stringComplexNumber==null)
				{
					throw new FormatException();
				}
				else
				{
					throw new Exception();
				}
			}
		}

		#endregion
		#region Valid Complex String
		/// <summary>      
		/// To check whether string is valid or not for conversion to complex number      
		/// </summary>      
		/// <param name="stringComplexNumber">String complex number</param>      
		/// <returns>Ture (Success) / False (Failure)</returns>        
		public static bool IsValidComplexString(string stringComplexNumber)
		{
			// Without a given format, validation uses the current culture's decimal separator.
			string decimalCharacter = System.Globalization.CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator;
			return IsValidComplexString(stringComplexNumber, decimalCharacter);
		}

		/// <summary>      
		/// To check whether string is valid for the given decimal separator      
		/// </summary>      
		/// <param name="stringComplexNumber">String complex number</param>      
		/// <param name="decimalCharacter">Decimal separator</param>      
		/// <returns>Ture (Success) / False (Failure)</returns>        
		private static bool IsValidComplexString(string stringComplexNumber, string decimalCharacter)
		{
			// This pattern rejects digits straight after i/j, a separator right before i/j, a
			// trailing sign or separator, and repeated separators.
			string invalidRegExpFormat = "(\\d\\s*[ij]\\s*[" + decimalCharacter + "\\d])|(\\"+decimalCharacter+"\\s*[ij])|([ij]\\s*\\"+decimalCharacter+"[^0-9])|([+-"+decimalCharacter+"]$)|(["+decimalCharacter+"]{2,})";
			string validRegExpFormat = "^[\\s\\w"+decimalCharacter+"+-]+$";
			string validRegExpFormat2 = "^([+-]?\\s*[ij]?\\s*[0-9]*(\\"+decimalCharacter+"[0-9]+)?\\s*[ij]?[^+-])*$";
			if(System.Text.RegularExpressions.Regex.Matches(stringComplexNumber.Trim(),invalidRegExpFormat).Count > 0)
			{
				return false;
			}
			else
			{
				// All four checks must pass: only word, space, sign and separator characters are
				// allowed; no letters other than i and j; at most one i or j in total; and the
				// token structure must match.
				if(System.Text.RegularExpressions.Regex.IsMatch(stringComplexNumber.Trim(),validRegExpFormat) &&
					System.Text.RegularExpressions.Regex.IsMatch(stringComplexNumber.Trim(),"^[^a-hk-zA-Z]+$")&&
				    System.Text.RegularExpressions.Regex.Matches(stringComplexNumber.Trim(),"(i|j)").Count <= 1 &&
				   System.Text.RegularExpressions.Regex.IsMatch(stringComplexNumber.Trim(),validRegExpFormat2))
				{
					return true;
				}
				else
				{
					return false;
				}
			}
		}
		#endregion
		#region Comparison of numbers
		/// <summary>      
		/// To find the maximum complex number from an array of complex numbers      
		/// </summary>      
		/// <param name="complexNumbers">An array of complex numbers</param>      
		/// <returns>Complex number</returns>        
		public static ComplexNumber GetMaximumOf(params ComplexNumber[] complexNumbers)
		{
			try
			{
				int maximumIndex = 0;
				// An empty array fails at index 0 and is reported through the out-of-range
				// message; a null array or a null element goes to the general message.
				double maximum = Math.Sqrt((complexNumbers[0].real * complexNumbers[0].real) + (complexNumbers[0].imaginary *complexNumbers[0].imaginary));
				
				for (int i = 1; i < complexNumbers.Length; i++)
				{
					double modulus = Math.Sqrt((complexNumbers[i].real * complexNumbers[i].real) + (complexNumbers[i].imaginary *complexNumbers[i].imaginary));
					// Comparison is strict, so on equal moduli the first such element is returned.
					if (modulus > maximum)
					{
						maximum = modulus;
						maximumIndex = i;
					}
				}
				return complexNumbers[maximumIndex];
			}
			catch(IndexOutOfRangeException indexOutOfRangeException)
			{
				throw new ComplexNumberException(Dyn_Resources.ARRAY_INDEX_OUT_OF_BOUND, indexOutOfRangeException.InnerException);
			}
			catch(Exception exception)
			{
				throw new ComplexNumberException(Dyn_Resources.INVALID_INPUT_MSG,exception.InnerException);
			}
		}

		/// <summary>      
		/// To find the minimum complex number from an array of complex numbers      
		/// </summary>      
		/// <param name="complexNumbers">An array of complex numbers</param>      
		/// <returns>Complex number</returns>        
		public static ComplexNumber GetMinimumOf(params ComplexNumber[] complexNumbers)
		{
			try
			{
				int minimumIndex = 0;
				double minimum = Math.Sqrt((complexNumbers[0].real * complexNumbers[0].real) + (complexNumbers[0].imaginary *complexNumbers[0].imaginary));
				for (int index = 1; index < complexNumbers.Length; index++)
				{
					double modulus = Math.Sqrt((complexNumbers[index].real * complexNumbers[index].real) + (complexNumbers[index].imaginary * complexNumbers[index].imaginary));
					// Comparison is strict, so on equal moduli the first such element is returned.
					if (modulus < minimum)
					{
						minimum = modulus;
						minimumIndex = index;
					}
				}
				return complexNumbers[minimumIndex];
			}
			catch(IndexOutOfRangeException indexOutOfRangeException)
			{
				throw new ComplexNumberException(Dyn_Resources.ARRAY_INDEX_OUT_OF_BOUND1, indexOutOfRangeException.InnerException);
			}
			catch(Exception exception)
			{
				throw new ComplexNumberException(Dyn_Resources.INVALID_INPUT_MSG,exception.InnerException);
			}
		}

		#endregion

		#region Swap Method

		/// <summary>      
		/// Swap to complex numbers      
		/// </summary>      
		/// <param name="firstComplexNumber">Complex number</param>      
		/// <param name="secondComplexNumber">Complex number</param>        
		public static void Swap(ref ComplexNumber firstComplexNumber, ref ComplexNumber secondComplexNumber)
		{
			// This swap exchanges the references through a temporary, so the values are kept
			// exactly.
			ComplexNumber temporaryComplexNumber = firstComplexNumber;
			firstComplexNumber = secondComplexNumber;
			secondComplexNumber = temporaryComplexNumber;
		}

		#endregion

		#region Unit Complex Number
		/// <summary>      
		/// Computing unit complex number      
		/// </summary>      
		/// <returns>Complex Number</returns>        
		public ComplexNumber Normalize()
		{
			try
			{
				 double modulus = this.GetModulus();
				 // An exact zero is rejected because dividing by a modulus of zero would produce
				 // NaN components.
				 if(modulus == 0)
				 {
				 	throw new DivideByZeroException();
				 }
				 // This changes the current instance in place and returns it, unlike the other
				 // operations, which return new objects.
				 this.real = this.real/modulus;
				 this.imaginary = this.imaginary/modulus;
           		return this;
			}
            catch (DivideByZeroException divByZeroException)
            {
                throw new ComplexNumberException(Dyn_Resources.DIV_ERROR_MSG, divByZeroException.InnerException);
            }
            catch(Exception exception)
            {
                throw new ComplexNumberException(Dyn_Resources.EXCEPTION_ERROR_MSG, exception.InnerException);
            }		
		}

		#endregion

		#region Square root of -1 (i or j)
		/// <summary>      
		/// To get square root of -1 (as complex number)      
		/// </summary>      
		/// <returns>Complex Number</returns>        
		public static ComplexNumber GetSquareRootOfMinusOne()
		{
			return new ComplexNumber(0, 1);
		}
		#endregion

		#region Computing Power of a complex number
		/// <summary>      
		/// To get the power of a complex number      
		/// </summary>      
		/// <param name="complexNumber">Complex number</param>      
		/// <param name="exponent">exponent</param>      
		/// <returns>Complex number</returns>        
		public static ComplexNumber Pow(ComplexNumber complexNumber, double exponent)
		{
			double real1 = complexNumber.real;
			double imaginary1 = complexNumber.imaginary;
			
			// The squared modulus is raised to exponent/2, which equals the modulus raised to the
			// exponent without taking a separate square root.
			double r = Math.Pow((real1*real1+imaginary1*imaginary1), 0.5*exponent);
			// The angle comes from Atan2, which lies in (-pi, pi], so for a fractional exponent
			// this gives the principal value.
			double theta = Math.Atan2(imaginary1, real1)*exponent;

			return new ComplexNumber(r*Math.Cos(theta), r*Math.Sin(theta));
		}
		#endregion

		#region Complex Square root of Complex number
		/// <summary>      
		/// To get the square root of complex number      
		/// </summary>      
		/// <param name="complexNumber">Complex number</param>      
		/// <returns>Complex number</returns>        
		public static ComplexNumber GetSquareRoot(ComplexNumber complexNumber)
		{
			double absoluteValue = Math.Sqrt(complexNumber.real*complexNumber.real+complexNumber.imaginary*complexNumber.imaginary);
			// A zero imaginary part counts as positive, so the square root of -4 gives +2j.
			int imaginaryDeterminer = (complexNumber.imaginary < 0)?-1:1;
			ComplexNumber squareRootComplex = new ComplexNumber();
			// This is the half-angle form. For 3+4j the modulus is 5, so the real part is
			// sqrt(8/2) = 2 and the imaginary part is sqrt(2/2) = 1, giving 2+1j.
			squareRootComplex.real = (1.0/Math.Sqrt(2.0))*Math.Sqrt(absoluteValue + complexNumber.real);
			squareRootComplex.imaginary = (1.0/Math.Sqrt(2.0))*imaginaryDeterminer*Math.Sqrt(absoluteValue - complexNumber.real);
			return squareRootComplex;
		}
		#endregion

		#region Complex Multiplicative Inverse of Complex number
		/// <summary>      
		/// To determine the multiplicative inverse of a complex number      
		/// </summary>      
		/// <returns>Complex number</returns>        
		public ComplexNumber GetMultiplicativeInverse()
		{
            try
            {
                double mod = Math.Sqrt(this.real * this.real + this.imaginary * this.imaginary);
                if(mod == 0)
    			{
    				throw new DivideByZeroException();
    			}
			    // The inverse is the conjugate divided by |z|^2; for example 1/(3+4j) =
			    // 0.12-0.16j.
			    return new ComplexNumber(this.real / (mod * mod), -this.imaginary / (mod * mod));
            }
            catch (DivideByZeroException divByZeroException)
            {
                throw new ComplexNumberException(Dyn_Resources.DIV_BY_ZERO, divByZeroException.InnerException);
            }
            catch(Exception exception)
            {
                throw new ComplexNumberException(Dyn_Resources.EXCEPTION_MSG, exception.InnerException);
            }
		}
		#endregion

		#region Additive Inverse of Complex number
		/// <summary>      
		/// To determine the additive inverse of an instance of complex number      
		/// </summary>      
		/// <returns>Complex number</returns>        
		public ComplexNumber GetAdditiveInverse()
		{
			return new ComplexNumber(-this.real,-this.imaginary);
		}

		#endregion
		#region Complex Conjugate of Complex Number

		/// <summary>      
		/// To find the complex conjugate number      
		/// </summary>      
		/// <returns>Complex number</returns>        
		public ComplexNumber GetComplexConjugate()
		{
			return new ComplexNumber(this.real, -this.imaginary);
		}
		#endregion
		#region Modulus & Argument of Complex Number

		/// <summary>      
		/// To get the absolute value instance of a complex number      
		/// </summary>      
		/// <returns>Sqrt</returns>        
		public double GetModulus()
		{
			return Math.Sqrt((this.real * this.real) + (this.imaginary * this.imaginary));
		}

		/// <summary>      
		/// To get the phase of a complex number      
		/// </summary>      
		/// <returns>phase of a complex number</returns>        
		public double GetArgument()
		{
			return Math.Atan2(this.imaginary, this.real);
		}
		#endregion
		#region Sum of Complex numbers

		/// <summary>      
		/// To find the sum of an array of complex numbers      
		/// </summary>      
		/// <param name="complexNumbers">Array of complex numbers</param>      
		/// <returns>Complex number</returns>        
		public static ComplexNumber GetSumOf(params ComplexNumber[] complexNumbers)
		{
			double real = 0;
			double imaginary = 0;
			for(int i = 0; i < complexNumbers.Length; i++)
			{
				real += complexNumbers[i].real;
				imaginary += complexNumbers[i].imaginary;
			}
			return new ComplexNumber(real, imaginary);
		}
		#endregion
		#region Complex number from modulus and angle
		/// <summary>      
		/// To get the complex number from modulus and angle      
		/// </summary>      
		/// <param name="modulus">Modulus</param>      
		/// <param name="argument">Argument</param>      
		/// <returns>Complex number</returns>        
		public static ComplexNumber GetComplexFromModulusAndArgument(double modulus, double argument)
		{
			ComplexNumber complexNumber = new ComplexNumber();
			complexNumber.real = modulus * Math.Cos(argument);
			complexNumber.imaginary = modulus * Math.Sin(argument);
			return complexNumber;
		}
		#endregion

        #region Round off values
        public static ComplexNumber Round(ComplexNumber complexNumber, int numOfDecimals)
        {
            double real = Math.Round(complexNumber.Real, numOfDecimals);
            double imaginary = Math.Round(complexNumber.Imaginary, numOfDecimals);
            return new ComplexNumber(real, imaginary);
        }
        #endregion
	
		#region Properties

		/// <summary>      
		/// Real property      
		/// </summary>      
		public double Real
		{
			get
			{
				return real;
			}
			set
			{
				this.real = value;
			}
		}

		//Imaginary
		/// <summary>      
		/// Imaginary property      
		/// </summary>      
		public double Imaginary
		{
			get
			{
				return imaginary;
			}
			set
			{
				this.imaginary = value;
			}
		}
		//Maximum double Value
		/// <summary>      
		/// Complex number with the maximum double value in both components      
		/// </summary>      
		public static ComplexNumber MaxValue
		{
			get
			{
				return new ComplexNumber(Double.MaxValue, Double.MaxValue);
			}
		}

		//Minimum double Value
		/// <summary>      
		/// Complex number with the minimum double value in both components      
		/// </summary>      
		public static ComplexNumber MinValue
		{
			get
			{
				return new ComplexNumber(Double.MinValue, Double.MinValue);
			}
		}

		#endregion
		#region Method Implementations

		//Compares the input to the current instance
		/// <summary>      
		/// Compares the input to the current instance      
		/// </summary>      
		/// <param name="o">Input complex number</param>      
		/// <returns>integer</returns>        
		public int CompareTo(Object o)
		{
			// A null counts as smaller than any instance, which matches the usual IComparable
			// rule.
			if (o == null)
				return 1;
			if (o is ComplexNumber)
			{
				ComplexNumber complex = (ComplexNumber)o;
				// The ordering is by modulus only, so 3+4j and 5+0j compare as 0 even though ==
				// says they differ.
				if (this.GetModulus() > complex.GetModulus())
					return 1;
				else if (this.GetModulus() == complex.GetModulus())
					return 0;
				else if (this.GetModulus() < complex.GetModulus())
					return -1;
			}
			else if (o is Double)
				return this.GetModulus().CompareTo((Double)o);
            // This line is also reached when a modulus is NaN, because none of the three
            // comparisons above holds.
            throw new System.ArgumentException();
		}

		/// <summary>      
		/// Interface ICloneable method implementation represanting shallow copy object      
		/// </summary>      
		/// <returns>Copied of deep copy of current object</returns>        
		object ICloneable.Clone()
		{
			// Both fields are doubles, so this copy is a complete independent copy.
			return new ComplexNumber(this.real, this.imaginary);
		}

		/// <summary>      
		/// Method for deep copy      
		/// </summary>      
		/// <returns>Copied of deep copy of current object</returns>        
		public ComplexNumber Clone()
		{
			return new ComplexNumber(this.real, this.imaginary);
		}

		#endregion

	} // End of Class ComplexNumber
}
