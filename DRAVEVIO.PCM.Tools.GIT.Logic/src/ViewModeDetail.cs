/*
 * Pairs a ViewMode value with a display name; the parameterless constructor leaves the name null
 * and the value at the enum's default.
 */
#region Using directives

using DRAVEVIO.PCM.Tools.GIT.Enumerations;

#endregion

namespace DRAVEVIO.PCM.Tools.GIT.Logic
{
    public class ViewModeDetail
    {
        #region Private Data members

        private string name;
        private ViewMode value;

        #endregion
        #region Public Attributes
        public ViewModeDetail()
        {
            
        }
        public ViewModeDetail(ViewMode value, string name)
        {
            this.value = value;
            this.name = name;
        }

        public string Name
        {
            get { return name; }
            set { name = value; }
        }
        public ViewMode Value
        {
            get { return value; }
            // this is needed because the setter's implicit parameter shadows the field named
            // value.
            set { this.value = value; }
        }
        #endregion
    }
}
