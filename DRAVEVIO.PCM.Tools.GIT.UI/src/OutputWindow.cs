#region Namespace

using System;
using DRAVEVIO.PCM.PCMInterfaces;

#endregion

namespace DRAVEVIO.PCM.Tools.GIT.UI
{
    /// <summary>
    /// Wraps one output pane added to the host's output window; each instance owns the pane it adds
    /// until RemoveOutputWindow is called.
    /// </summary>
    [Serializable]
    internal class OutputWindow : IDisposable
    {
        #region Constructor

        public OutputWindow(IPCMNavigatorStructureObject selectedNso)
        {
            _selectedNso = selectedNso;

            // Four columns with fixed widths in pixels; the header order must match the order of
            // values passed to OutputText.
            _outputHeaders = new[]
            {
                new PCMColumnHeader(
                            Dyn_Resources.OUTPUT_WINDOW_DATETIME_TEXT,
                            125),

                new PCMColumnHeader(
                            Dyn_Resources.OUTPUT_WINDOW_CATEGORY_TEXT,
                            70),

                new PCMColumnHeader(
                            Dyn_Resources.OUTPUT_WINDOW_USER_TEXT,
                            100),

                new PCMColumnHeader(
                            Dyn_Resources.OUTPUT_WINDOW_MESSAGE_TEXT,
                            400)
            };

            _pane = selectedNso.Kernel.Navigator.OutputWindow.AddPane(Dyn_Resources.GIT_TOOL_CAPTION, _outputHeaders);

            // The handler is stored in a field so the same delegate instance can later be used to
            // unsubscribe from the pane.
            if (_paneClickHandler == null)
            {
                _paneClickHandler = pane_Click;
            }

            _pane.Click += _paneClickHandler;
        }

        #endregion

        #region Destructor
        /// <summary>
        /// Dispose(false) only marks the object disposed; the pane is never removed from the host
        /// here.
        /// </summary>
        ~OutputWindow()
        {
            // Finalizer calls Dispose(false)
            Dispose(false);
        }
        #endregion

        #region Event Handler

        private void pane_Click(object tag, int rowIndex)
        {
        }
        #endregion

        #region Private Member Variables

        private PCMColumnHeader[] _outputHeaders;

        private IOutputPane _pane;

        private PCMOutputPaneClickEventHandler _paneClickHandler;

        private IPCMNavigatorStructureObject _selectedNso;

        #endregion

        #region Methods
        internal void ClearOutputWindow()
        {
            _pane.ClearPane();
        }

        /// <summary>
        /// Removes the pane from the host; Dispose does not do this, so callers must call it before
        /// disposing.
        /// </summary>
        internal void RemoveOutputWindow()
        {
            //remove the output pane
            _selectedNso.Kernel.Navigator.OutputWindow.RemovePane(_pane);
        }

        /// <summary>
        /// The values are passed to the pane in the order of its headers: date/time, category,
        /// user, message.
        /// </summary>
        internal void ShowMessage(OutputIcon outputIcon,
                                    String dateTime,
                                    String category,
                                    String userName,
                                    String message)
        {
            _pane.OutputText(new[] { dateTime, category, userName, message }, outputIcon);

            // Brings the output window forward on every message so the user sees it.
            _selectedNso.Kernel.Navigator.ShowOutputWindow();
        }
        #endregion

        #region IDisposable Members

        /// <summary>
        /// To take care of managed resources and other unmanaged resources
        /// by calling the virtual Dispose method.
        /// Dispose() calls protected Dispose(Boolean)
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            // This object will be cleaned up by the Dispose method.
            // Therefore, you should call GC.SupressFinalize to
            // take this object off the finalization queue 
            // and prevent finalization code for this object
            // from executing a second time.
            GC.SuppressFinalize(this);
        }

        #endregion

        #region Protected Member Methods

        /// <summary>
        /// Releases allocated resources.
        /// </summary>
        /// <param name="disposeManagedResources"> </param>
        protected virtual void Dispose(bool disposeManagedResources)
        {
            // Guards against running cleanup twice when Dispose and the finalizer both run.
            if (!disposed)
            {
                if (disposeManagedResources)
                {
                    // dispose managed resources
                    _pane = null;
                }
                // dispose unmanaged resources
                disposed = true;
            }
        }
        #endregion

        #region Protected  Member variables
        protected bool disposed = false;
        #endregion
    }
}
