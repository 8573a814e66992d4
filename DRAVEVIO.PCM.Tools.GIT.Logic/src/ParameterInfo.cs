using System;

namespace DRAVEVIO.PCM.Tools.GIT.Logic
{
    /// <summary>
    /// This class contains the parameter information to display it on GridEx
    /// </summary>
    [Serializable]
    public class ParameterInfo
    {
        // Variable Declaration
        private string name;
        /// <summary>
        /// Value is an object, so any type can be stored. Min and Max are kept next to it but are
        /// never checked against it here.
        /// </summary>
        private object value;
        private string unit;
        private double min;
        private double max;

        /// <summary>
        /// Default Constructor
        /// </summary>
        public ParameterInfo()
        {
        }

        /// <summary>
        /// parameterized Constructor
        /// </summary>
        /// <param name="name"></param>
        /// <param name="value"></param>
        /// <param name="unit"></param>
        /// <param name="max"></param>
        /// <param name="min"></param>
        public ParameterInfo(string name, object value, string unit, double min, double max)
        {
            this.name = name;
            this.value = value;
            this.unit = unit;
            this.min = min;
            this.max = max;
        }

        /// <summary>
        /// Gets or Sets Parameter Name
        /// </summary>
        public string Name
        {
            get
            {
                return name;
            }
            set
            {
                name = value;
            }
        }

        /// <summary>
        /// Gets or Sets Parameter Value
        /// </summary>
        public object Value
        {
            get
            {
                return value;
            }
            set
            {
                this.value = value;
            }
        }

        /// <summary>
        /// Gets or Sets Parameter unit 
        /// </summary>
        public string Unit
        {
            get
            {
                return unit;
            }
            set
            {
                unit = value;
            }
        }

        /// <summary>
        /// Gets or Sets Parameter Minimum limit
        /// </summary>
        public double Min
        {
            get
            {
                return min;
            }
            set
            {
                min = value;
            }
        }

        /// <summary>
        /// Gets or Sets Parameter Maximum limit
        /// </summary>
        public double Max
        {
            get
            {
                return max;
            }
            set
            {
                max = value;
            }
        }
    }
}
