/*
 * Turns calibrated impedance readings into a stability score, one reading per GetStabilityValue
 * call. The first initialCalcWindow readings only measure the noise band (max minus min modulus)
 * and return the initial scale value; later ones return the width of a floating average's
 * one-standard-deviation band divided by that noise band. GetDeviation gives the largest drift of
 * that average from its baseline, in noise units.
 */
#region Using directives

using DRAVEVIO.PCM.DataTypes;


#endregion

namespace DRAVEVIO.PCM.Tools.GIT.Logic
{
    public class StabilityCalculator
    {
        #region Private Variables

        private ReadingCollection impReadingCollection;
        private ComplexNumber presentAdditionfactorK2;	// k2
        private ComplexNumber presentMultiplicationFactorK1;			// k1		

        private ComplexNumber cumilativeImpedance;
        private ComplexNumber initialCumilativeImpedance;
        private ComplexNumber floatingAverageFirst;

        private double q;
        private double standardDeviation;
        private int readingNumber;
        private int windowOne = (int)Constants.Calibration.Criteria_WindowOne;
        private int n;
        private int initialCalcWindow = (int)Constants.Calibration.Criteria_InitialCalcWindow;
        private double noiseLevel;
        private double positiveDeviatedFloatingAvg;
        private double negativeDeviatedFloatingAvg;
        private double max;
        /// <summary>
        /// min starts high so the first modulus replaces it.
        /// </summary>
        private double min = 10000000;
        private double tenthFloatingAverage;
        private double averageDiff;
        private double averageMaxDiff;
        private float stabilityValue = (float)Constants.Calibration.Criteria_ScaleInitVal;

        #endregion

        #region Constructor
        public StabilityCalculator(ReadingCollection impReadingCollection, ComplexNumber multiFactor, ComplexNumber additionFactor)
        {
            this.impReadingCollection = impReadingCollection;
            presentMultiplicationFactorK1 = multiFactor;
            presentAdditionfactorK2 = additionFactor;
            initialCumilativeImpedance = new ComplexNumber(0, 0);
            floatingAverageFirst = new ComplexNumber(0, 0);
        }
        #endregion

        #region Public Methods
        public float GetStabilityValue()
        {
            // readingNumber is 1-based and grows on every call, so the collection needs at least
            // as many readings as calls made.
            readingNumber++;

            ComplexNumber temp = impReadingCollection[readingNumber - 1].MeasuredImpedance;
            // Inverts measured = k1 * actual + k2.
            temp = (temp - presentAdditionfactorK2) / presentMultiplicationFactorK1;

            // Until windowOne readings the average is a plain mean of all readings so far;
            // afterwards each new reading weighs 1/windowOne.
            if (readingNumber < windowOne)
                n = readingNumber;
            else
                n = windowOne;

            // The first reading past the initial window reseeds q from the noise band instead of
            // continuing the running update.
            if (readingNumber == (initialCalcWindow + 1))
                q = System.Math.Pow(noiseLevel, 2) * 1000;
            else
                q = q + (System.Math.Pow(temp.GetModulus() - floatingAverageFirst.GetModulus(), 2) - q) / n;

            standardDeviation = System.Math.Sqrt(q);
            floatingAverageFirst += (temp - floatingAverageFirst) / (double)n;

            positiveDeviatedFloatingAvg = floatingAverageFirst.GetModulus() + standardDeviation;
            negativeDeviatedFloatingAvg = floatingAverageFirst.GetModulus() - standardDeviation;
            if (readingNumber <= initialCalcWindow)
            {
                if (temp.GetModulus() > max)
                    max = temp.GetModulus();
                if (temp.GetModulus() < min)
                    min = temp.GetModulus();
                noiseLevel = max - min;
                // Baseline for the later drift check.
                if (readingNumber == initialCalcWindow)
                    tenthFloatingAverage = floatingAverageFirst.GetModulus();

                stabilityValue = (float)Constants.Calibration.Criteria_ScaleInitVal;
            }
            else
            {
                // Zero noise keeps the previous score. The band is twice the deviation, so sd 0.5
                // and noise 2 score 1 / 2 = 0.5.
                if (noiseLevel != 0)
                    stabilityValue = (float)((positiveDeviatedFloatingAvg - negativeDeviatedFloatingAvg) / noiseLevel);
                averageDiff = floatingAverageFirst.GetModulus() - tenthFloatingAverage;
                if (System.Math.Abs(averageDiff) > averageMaxDiff)
                    averageMaxDiff = System.Math.Abs(averageDiff);
            }
            return stabilityValue;
        }
        public double GetDeviation()
        {
            // A zero noise level gives NaN or infinity here rather than an exception.
            return averageMaxDiff / noiseLevel;
        }
        #endregion
    }
}
