using System;

namespace DRAVEVIO.PCM.Tools.GIT.Logic
{
    /// <summary>
    /// Holds the function selected on the control panel.
    /// </summary>
    public class FunctionSelection
    {
        /// <summary>
        /// Event that informs when the selected function 
        /// is changed on the control panel.
        /// </summary>
        public event EventHandler SelectedFunctionChanged;
        /// <summary>
        /// A new selection starts at None, and the name starts empty until it is set.
        /// </summary>
        private Enumerations.FunctionBlock selectedFunction = Enumerations.FunctionBlock.None;
        /// <summary>
        /// Gets/Sets the selected function on the control panel
        /// </summary>
        public Enumerations.FunctionBlock SelectedFunction
        {
            get
            {
                return selectedFunction;
            }
            set
            {
                // The event is raised on every set, even when the value is unchanged.
                selectedFunction = value;
                // A handler is called only when at least one is subscribed.
                if (SelectedFunctionChanged != null)
                {
                    this.SelectedFunctionChanged(this, EventArgs.Empty);
                }
            }
        }

        /// <summary>
        /// The selected function name on the control panel
        /// </summary>
        string selectedFunctionName = string.Empty;

        /// <summary>
        /// Gets/Sets the selected function name on the control panel
        /// </summary>
        public string SelectedFunctionName
        {
            get
            {
                return selectedFunctionName;
            }
            set
            {
                // Setting the name raises no event, so listeners only learn of changes to
                // SelectedFunction.
                selectedFunctionName = value;
            }
        }

        private FunctionSelection()
        {

        }

        /// <summary>
        /// This table keeps one selection per navigator structure object. The key is the nso object
        /// itself.
        /// </summary>
        static System.Collections.Hashtable functionSelections = new System.Collections.Hashtable();


        /// <summary>
        /// Gets the global one instance of the selected function for the given selected navigator structure object.
        /// </summary>
        /// <param name="nso"></param>
        /// <returns></returns>
        public static FunctionSelection GetFunctionSelection(DRAVEVIO.PCM.PCMInterfaces.IPCMNavigatorStructureObject nso)
        {
            // Repeated calls with the same nso return the same instance. Hashtable.Contains throws
            // ArgumentNullException when nso is null.
            if (functionSelections.Contains(nso))
                return (FunctionSelection)functionSelections[nso];
            FunctionSelection f = new FunctionSelection();
            functionSelections.Add(nso, f);
            return f;
        }


        /// <summary>
        /// Removes the selected function object for the given navigator structure object
        /// </summary>
        /// <param name="selectedNSO"></param>
        public static void RemoveFunctionSelection(DRAVEVIO.PCM.PCMInterfaces.IPCMNavigatorStructureObject selectedNSO)
        {
            // A null nso, or one with no entry, is ignored, so this method can be called more than
            // once.
            if (selectedNSO != null)
            {
                if (functionSelections.Contains(selectedNSO))
                {
                    functionSelections.Remove(selectedNSO);
                }
            }
        }
    }
}
