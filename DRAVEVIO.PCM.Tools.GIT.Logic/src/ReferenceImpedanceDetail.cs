using DRAVEVIO.PCM.Tools.GIT.Enumerations;

namespace DRAVEVIO.PCM.Tools.GIT.Logic
{
    /// <summary>
    /// This ReferenceImpedanceDetail class contains details of reference impedance value.
    /// </summary>
    public class ReferenceImpedanceDetail
    {
        /// <summary>
        /// A variable to store Name of reference Impedance.
        /// </summary>
        private string name;

        /// <summary>
        /// A variable to store reference impedance index.
        /// </summary>
        private ReferenceImpedance value;

        /// <summary>
        /// Initializes a new instance of the <see cref="ReferenceImpedanceDetail"/> class.
        /// </summary>
        public ReferenceImpedanceDetail()
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ReferenceImpedanceDetail"/> class.
        /// </summary>
        /// <param name="value">The value of reference impedance.</param>
        /// <param name="name">The Name of reference impedance.</param>
        public ReferenceImpedanceDetail(ReferenceImpedance value, string name)
        {
            // Pairs a reference impedance enum value with its display name, for example for a
            // selection list. The name is stored exactly as given, and may be null.
            this.value = value;
            this.name = name;
        }

        #region Accessors

        /// <summary>
        /// Gets or sets the name.
        /// </summary>
        /// <value>The name.</value>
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
        /// Gets or sets the value.
        /// </summary>
        /// <value>The value.</value>
        public ReferenceImpedance Value
        {
            // Holds the enum member that identifies which reference impedance slot is meant, not
            // an impedance in ohms.
            get
            {
                return value;
            }
            set
            {
                this.value = value;
            }
        }

        #endregion
    }
}
