using System;
using System.Collections.Generic;
using DRAVEVIO.PCM.DataTypes;
namespace DRAVEVIO.PCM.Tools.GIT.Logic
{
    /// <summary>
    /// Class to store each calibration value
    /// </summary>
    [Serializable]
    public class Reading
    {
        /// <summary>
        /// The four-argument constructor sets only the impedances, deviation and timestamp; the
        /// other fields keep their defaults until set.
        /// </summary>
        ComplexNumber measuredImpedance;
        DateTime timeStamp;
        ComplexNumber avgImpedance;
        double deviation;
        /// <summary>
        /// These six deviation factors are plain storage and are not computed in this class.
        /// </summary>
        ComplexNumber positiveDevFactor;
        ComplexNumber positiveDevFactor1;
        ComplexNumber positiveDevfactor2;
        ComplexNumber negativeDevFactor;
        ComplexNumber negativeDevFactor1;
        ComplexNumber negativeDevFactor2;
        /// <summary>
        /// The calculated values and the RMS values are separate fields, so the two can differ for
        /// the same reading.
        /// </summary>
        double calcAmpVoltage;
        double calcAmpCurrent;
        double rMSVoltage;
        double rMSCurrent;

        /// <summary>
        /// Default Constructor
        /// </summary>
        public Reading()
        {
        }

        /// <summary>
        /// Parameterized Constructor of the class Reading.
        /// </summary>
        /// <param name="measuredImpedance"></param>
        /// <param name="avgImpedance"></param>
        /// <param name="deviation"></param>
        /// <param name="timeStamp"></param>
        public Reading(ComplexNumber measuredImpedance, ComplexNumber avgImpedance, double deviation, DateTime timeStamp)
        {
            this.measuredImpedance = measuredImpedance;
            this.avgImpedance = avgImpedance;
            this.deviation = deviation;
            this.timeStamp = timeStamp;
        }

        /// <summary>
        /// Gets or Set For Calculated Secondary Voltage
        /// </summary>
        public double CalcAmpVoltage
        {
            get
            {
                return this.calcAmpVoltage;
            }
            set
            {
                this.calcAmpVoltage = value;
            }
        }

        /// <summary>
        /// Gets or Set For Calculated Secondary Current
        /// </summary>
        public double CalcAmpCurrent
        {
            get
            {
                return this.calcAmpCurrent;
            }
            set
            {
                this.calcAmpCurrent = value;
            }
        }

        /// <summary>
        /// Gets or Set For RMS Secondary Voltage
        /// </summary>
        public double RMSVoltage
        {
            get
            {
                return this.rMSVoltage;
            }
            set
            {
                this.rMSVoltage = value;
            }
        }

        /// <summary>
        /// Gets or Set For RMS Secondary Current
        /// </summary>
        public double RMSCurrent
        {
            get
            {
                return this.rMSCurrent;
            }
            set
            {
                this.rMSCurrent = value;
            }
        }

        /// <summary>
        /// Gets or Sets Measured Impedance
        /// </summary>
        public ComplexNumber MeasuredImpedance
        {
            get
            {
                return measuredImpedance;
            }
            set
            {
                measuredImpedance = value;
            }
        }

        /// <summary>
        /// Gets or Sets Positve deviation factor
        /// </summary>
        public ComplexNumber PositiveDevFactor
        {
            get
            {
                return positiveDevFactor;
            }
            set
            {
                positiveDevFactor = value;
            }
        }

        /// <summary>
        /// Gets or Sets Positve deviation factor1
        /// </summary>
        public ComplexNumber PositiveDevFactor1
        {
            get
            {
                return positiveDevFactor1;
            }
            set
            {
                positiveDevFactor1 = value;
            }
        }

        /// <summary>
        /// Gets or Sets Positve deviation factor2
        /// </summary>
        public ComplexNumber PositiveDevfactor2
        {
            get
            {
                return positiveDevfactor2;
            }
            set
            {
                positiveDevfactor2 = value;
            }
        }
        /// <summary>
        /// Gets or Sets negative deviation factor
        /// </summary>
        public ComplexNumber NegativeDevFactor
        {
            get
            {
                return negativeDevFactor;
            }
            set
            {
                negativeDevFactor = value;
            }
        }

        /// <summary>
        /// Gets or Sets Negative deviation factor1
        /// </summary>
        public ComplexNumber NegativeDevFactor1
        {
            get
            {
                return negativeDevFactor1;
            }
            set
            {
                negativeDevFactor1 = value;
            }
        }

        /// <summary>
        /// Gets or Sets negative deviation factor2
        /// </summary>
        public ComplexNumber NegativeDevFactor2
        {
            get
            {
                return negativeDevFactor2;
            }
            set
            {
                negativeDevFactor2 = value;
            }
        }

        /// <summary>
        /// Gets or Sets TimeStamp
        /// </summary>
        public DateTime TimeStamp
        {
            get
            {
                return timeStamp;
            }
            set
            {
                timeStamp = value;
            }
        }

        /// <summary>
        /// Gets or Sets Average Impedance
        /// </summary>
        public ComplexNumber AvgImpedance
        {
            get
            {
                return avgImpedance;
            }
            set
            {
                avgImpedance = value;
            }
        }

        /// <summary>
        /// Gets or Sets Deviation
        /// </summary>
        public double Deviation
        {
            get
            {
                return deviation;
            }
            set
            {
                deviation = value;
            }
        }
    }

    /// <summary>
    /// Collection of Reading class 
    /// </summary>
    [Serializable]
    public class ReadingCollection : List<Reading>
    {
        /// <summary>
        /// Gets fired when a new reading is added to the collection
        /// </summary>
        [field: NonSerialized]
        public event EventHandler<EventArgs> ReadingAdded;

        /// <summary>
        /// Gets fired when a reading is removed from the collection
        /// </summary>
        [field: NonSerialized]
        public event EventHandler<EventArgs> ReadingRemoved;

        /// <summary>
        /// Add the specified reading
        /// </summary>
        /// <param name="reading"></param>
        public new void Add(Reading reading)
        {
            // The event fires only after the list has changed, so handlers see the new count.
            base.Add(reading);
            if (this.ReadingAdded != null)
            {
                // This handler receives null event args, while the other methods pass
                // EventArgs.Empty.
                this.ReadingAdded(this, null);
            }
        }

        /// <summary>
        /// Remove the specified reading
        /// </summary>
        /// <param name="reading"></param>
        public new void Remove(Reading reading)
        {
            // ReadingRemoved fires even when the reading was not found and nothing was removed.
            base.Remove(reading);
            if (this.ReadingRemoved != null)
            {
                this.ReadingRemoved(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Remove the item present at specified Index
        /// </summary>
        /// <param name="index"></param>
        public new void RemoveAt(int index)
        {
            // An out-of-range index makes base.RemoveAt throw before the event is raised.
            base.RemoveAt(index);
            if (this.ReadingRemoved != null)
            {
                this.ReadingRemoved(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Clear the collection
        /// </summary>
        public new void Clear()
        {
            // Clear raises one ReadingRemoved event for the whole collection, even when it was
            // already empty.
            base.Clear();
            if (this.ReadingRemoved != null)
            {
                this.ReadingRemoved(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Insert the reading at the specified index 
        /// </summary>
        /// <param name="index"></param>
        /// <param name="reading"></param>
        public new void Insert(int index, Reading reading)
        {
            base.Insert(index, reading);
            if (this.ReadingAdded != null)
            {
                this.ReadingAdded(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Returns an array of Reading objects present in the collection
        /// </summary>
        /// <param name="index">The start index from where the Array should begin</param>
        /// <param name="length">The number of readings the Array needs to contain</param>
        /// <returns></returns>
        public Reading[] GetArray(int index, int length)
        {
            // This is a copy of length references starting at index. List.CopyTo throws if index +
            // length exceeds Count.
            Reading[] readings = new Reading[length];
            this.CopyTo(index, readings, 0, length);
            return readings;
        }
    }
}
