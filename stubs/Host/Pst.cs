// Stands in for the host application's parameter setting tool (PST): the tool is opened through
// the kernel on a function block object and shown the object it is handed.
using System;
using DRAVEVIO.PCM.PCMInterfaces;

namespace PST
{
    public delegate void ProgressMessageHandler(object sender, string message, int percent);

    public class PST : IPCMTool
    {
        public event ProgressMessageHandler OnProgressMessage;

        public string Name { get { return "PST"; } }

        public void Initialize(IPCMNavigatorStructureObject selectedObject)
        {
            Navigator_NsoObjectChanged(selectedObject);
        }

        public void Exit()
        {
        }

        public virtual void Navigator_NsoObjectChanged(IPCMNavigatorStructureObject nso)
        {
            Console.WriteLine("PST: showing the parameters of " + (nso == null ? "(none)" : nso.Caption));
            if (OnProgressMessage != null)
            {
                OnProgressMessage(this, "Loaded", 100);
            }
        }
    }
}
