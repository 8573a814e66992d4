/*
 * Holds process-wide user permissions and queries the user management service, fetched as "UMS"
 * from the first navigator object passed in and cached for all later calls. CheckUserPermissions
 * refreshes the three permission flags, which callers then read through the static properties.
 */
#region Using directives

using System.Globalization;
using DRAVEVIO.PCM.PCMInterfaces;


#endregion

namespace DRAVEVIO.PCM.Tools.GIT.Logic
{
    public static class UserManager
    {
        #region Private member variables
        /// <summary>
        /// Flags start false, so each right is denied until a check grants it.
        /// </summary>
        private static bool umsAllowLaunchGIT;
        private static bool umsAllowReadFromIED;
        private static bool umsAllowWriteToIED;
        private static IPCMUserManagement userManagement;
        #endregion

        #region Public method

        public static bool UmsAllowLaunchGIT
        {
            get { return umsAllowLaunchGIT; }
            // Public setters let callers override what the last check found.
            set { umsAllowLaunchGIT = value; }
        }

        public static bool UmsAllowReadFromIED
        {
            get { return umsAllowReadFromIED; }
            set { umsAllowReadFromIED = value; }
        }

        public static bool UmsAllowWriteToIED
        {
            get { return umsAllowWriteToIED; }
            set { umsAllowWriteToIED = value; }
        }
		
        /// <summary>
        /// An empty answer from HasRights leaves that flag at its previous value; any other answer
        /// grants the right only on an exact, case-sensitive match of the allow string.
        /// </summary>
        public static void CheckUserPermissions(IPCMNavigatorStructureObject selectedNso, string toolName)
        {
            string toolProperty = string.Empty;

            if (null == userManagement)
            {
                // If the service isn't an IPCMUserManagement, the as-cast stores null, the
                // following call throws NullReferenceException, and the lookup is retried next
                // time.
                userManagement = selectedNso.Kernel.GetServiceTool("UMS") as IPCMUserManagement;
            }

            toolProperty = userManagement.HasRights(toolName, "UMS_LAUNCH_GIT");
            if (0 != toolProperty.Length)
            {
                umsAllowLaunchGIT = toolProperty.Equals("UMS_ALLOW_LAUNCH");
            }

            toolProperty = userManagement.HasRights(toolName, "UMS_READ_IED");
            if (0 != toolProperty.Length)
            {
                umsAllowReadFromIED = toolProperty.Equals("UMS_ALLOW_READ");
            }

            toolProperty = userManagement.HasRights(toolName, "UMS_WRITE_IED");
            if (0 != toolProperty.Length)
            {
                umsAllowWriteToIED = toolProperty.Equals("UMS_ALLOW_WRITE");
            }
        }

        public static CultureInfo GetCurrentCulture(IPCMNavigatorStructureObject selectedNso)
        {
            if (null == userManagement)
            {
                userManagement = selectedNso.Kernel.GetServiceTool("UMS") as IPCMUserManagement;
            }
            return userManagement.GetCurrentCulture();
        }
		
		public static string GetUserName(IPCMNavigatorStructureObject selectedNso)
        {
            if (null == userManagement)
            {
                userManagement = selectedNso.Kernel.GetServiceTool("UMS") as IPCMUserManagement;
            }
            return userManagement.GetUserName();
        }


        #endregion
    }
}
