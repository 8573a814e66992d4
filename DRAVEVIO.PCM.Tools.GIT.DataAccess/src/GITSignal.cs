/*
 * Holds the name, parent block, value, type ID and underlying configuration signal of one signal
 * as plain settable properties with no checks, so each property is null or empty until a caller
 * assigns it.
 */
using DRAVEVIO.PCM.PCMInterfaces.CDSInterfaces.InstanceData;
using DRAVEVIO.PCM.Tools.ACTInterfaces;
using System;

namespace DRAVEVIO.PCM.Tools.GIT.DataAccess
{
    public class GITSignal : IACTSignal
    {
        private string name;
        private IACTBlock parentBlock;
        /// <summary>
        /// Typed as ValueType, so any struct value can be stored boxed; it is null until assigned.
        /// </summary>
        private ValueType signalValue;
        /// <summary>
        /// GITFunctionBlock fills this with the source signal's ObjectId.
        /// </summary>
        private Guid typeID;
        private ISignal cdsSignal;

        public ISignal CdsSignal
        {
            get
            {
                return cdsSignal;
            }
            set
            {
                cdsSignal = value;
            }
        }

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

        public IACTBlock ParentBlock
        {
            get
            {
                return parentBlock;
            }
            set
            {
                parentBlock = value;
            }
        }

        public ValueType SignalValue
        {
            get
            {
                return signalValue;
            }
            set
            {
                signalValue = value;
            }
        }

        public Guid TypeID
        {
            get
            {
                return typeID;
            }
            set
            {
                typeID = value;
            }
        }
    }
}
