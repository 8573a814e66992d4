// Stand-in for System.Windows.Forms.Integration.ElementHost (WindowsFormsIntegration), which hosts a
// WPF element inside Windows Forms. WPF is not in Mono, so here the hosted Child is a Windows Forms
// control, shown filling the host.
namespace System.Windows.Forms.Integration
{
    /// <summary>A control that shows its Child inside it.</summary>
    public class ElementHost : Control
    {
        private Control child;

        /// <summary>The hosted control; setting it replaces the one shown before.</summary>
        public Control Child
        {
            get { return child; }
            set
            {
                if (child == value)
                {
                    return;
                }
                if (child != null)
                {
                    Controls.Remove(child);
                }
                child = value;
                if (child != null)
                {
                    child.Dock = DockStyle.Fill;
                    Controls.Add(child);
                }
            }
        }
    }
}
