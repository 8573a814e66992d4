/*
 * Adapts a configuration function block or hardware module to the IACTBlock interface by copying
 * its cycle time, execution order, type name, instance number and type ID into fields at
 * construction. Changes to the source object after that are not reflected in those fields; only
 * the signal methods read the wrapped function block again, on each call. The setters let callers
 * overwrite the copied values.
 */
using DRAVEVIO.PCM.PCMInterfaces.CDSInterfaces.InstanceData;
using DRAVEVIO.PCM.PCMInterfaces.CDSInterfaces.TypeData;
using DRAVEVIO.PCM.Tools.ACTInterfaces;
using System;

namespace DRAVEVIO.PCM.Tools.GIT.DataAccess
{
    public class GITFunctionBlock : IACTBlock
    {
        private UserAction userAction;
        private double cycleTime;
        private int executionOrder;
        private Guid iD;
        private string typeName;
        private int instanceNumber;
        private Guid typeID;
        private bool isHWModule;
        /// <summary>
        /// Set only by the function-block constructor; the hardware-module constructor leaves it
        /// null, so GetInputSignals and GetOutPutSignals work only for the function-block form.
        /// </summary>
        private IFunctionBlock cdsFunctionBlock;

        public GITFunctionBlock(IFunctionBlock cdsFunctionBlock)
        {
            this.cdsFunctionBlock = cdsFunctionBlock;
            userAction = UserAction.NoChange;
            // Taken from the task that runs the block's POU, in milliseconds.
            cycleTime = cdsFunctionBlock.POU.Task.CycleTimeMs;
            executionOrder = cdsFunctionBlock.ExecutionOrder;
            // Function blocks get an empty ID; only the hardware-module form carries the object's
            // ID.
            iD = System.Guid.Empty; 
            typeName = cdsFunctionBlock.GetTypeDescriptor().Name;
            instanceNumber = cdsFunctionBlock.InstanceNumber;
            typeID = cdsFunctionBlock.GetTypeDescriptor().TypeObjectId;
            isHWModule = false;
        }

        public GITFunctionBlock(IHardwareModule cdsHwModule)
        {
            userAction = UserAction.NoChange;
            // Uses the type's maximum execution time, since a hardware module has no task cycle.
            cycleTime = cdsHwModule.GetTypeDescriptor().FunctionType.ExecTimeMaxMs;
            executionOrder = 1; //HW module should be executed first.
            iD = cdsHwModule.ObjectId;
            typeName = cdsHwModule.GetTypeDescriptor().Name;
            // The slot identifier serves as the instance number, so InstanceName becomes the type
            // name followed by the slot.
            instanceNumber = cdsHwModule.SlotIdentifier;
            typeID = cdsHwModule.GetTypeDescriptor().TypeObjectId;
            isHWModule = true;
        }

        /// <summary>
        /// Builds a fresh GITSignal for each input signal, in the source order, with this block as
        /// parent and the source signal's ObjectId as TypeID; CdsSignal and SignalValue stay unset.
        /// </summary>
        public IACTSignal[] GetInputSignals()
        {
            ISignal[] cdsInputSignals = cdsFunctionBlock.GetSignals(Direction.Input);
            System.Collections.Generic.List<DRAVEVIO.PCM.Tools.ACTInterfaces.IACTSignal> iactInputSignals = new System.Collections.Generic.List<DRAVEVIO.PCM.Tools.ACTInterfaces.IACTSignal>();
            foreach (ISignal cdsInputSignal in cdsInputSignals)
            {
                IACTSignal iactInputSignal = new GITSignal();
                iactInputSignal.ParentBlock = this;
                iactInputSignal.TypeID = cdsInputSignal.ObjectId;
                iactInputSignal.Name = cdsInputSignal.Name;
                iactInputSignals.Add(iactInputSignal);
            }
            return iactInputSignals.ToArray();
        }

        /// <summary>
        /// Mirrors GetInputSignals for the output direction.
        /// </summary>
        public IACTSignal[] GetOutPutSignals()
        {
            ISignal[] cdsOutputSignals = cdsFunctionBlock.GetSignals(Direction.Output);
            System.Collections.Generic.List<DRAVEVIO.PCM.Tools.ACTInterfaces.IACTSignal> iactOutputSignals = new System.Collections.Generic.List<DRAVEVIO.PCM.Tools.ACTInterfaces.IACTSignal>();
            foreach (ISignal cdsOutputSignal in cdsOutputSignals)
            {
                IACTSignal iactOutputSignal = new GITSignal();
                iactOutputSignal.ParentBlock = this;
                iactOutputSignal.TypeID = cdsOutputSignal.ObjectId;
                iactOutputSignal.Name = cdsOutputSignal.Name;
                iactOutputSignals.Add(iactOutputSignal);
            }
            return iactOutputSignals.ToArray();
        }

        public UserAction Action
        {
            get
            {
                return userAction;
            }
            set
            {
                userAction = value;
            }
        }

        public double CycleTime
        {
            get
            {
                return cycleTime;
            }
            set
            {
                cycleTime = value;
            }
        }

        public int ExecutionOrder
        {
            get
            {
                return executionOrder;
            }
            set
            {
                executionOrder = value;
            }
        }

        public Guid ID
        {
            get
            {
                return iD;
            }
            set
            {
                iD = value;
            }
        }

        /// <summary>
        /// Recomputed on each read, so edits to TypeName or InstanceNumber show up: type name "ABC"
        /// with instance number 2 gives "ABC2".
        /// </summary>
        public string InstanceName
        {
            get
            {
                return typeName + instanceNumber;
            }
        }

        public int InstanceNumber
        {
            get
            {
                return instanceNumber;
            }
            set
            {
                instanceNumber = value;
            }
        }

        public bool IsHWModule
        {
            get
            {
                return isHWModule;
            }
            set
            {
                isHWModule = value;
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

        public string TypeName
        {
            get
            {
                return typeName;
            }
            set
            {
                typeName = value;
            }
        }
    }
}
