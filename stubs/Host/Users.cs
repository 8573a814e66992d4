// Stands in for the host application's user management service (the service tool "UMS"): the
// rights of the logged-in user for a tool, the user's name and culture.
using System;
using System.Globalization;

namespace DRAVEVIO.PCM.PCMInterfaces
{
    public interface IPCMUserManagement
    {
        /// <summary>Answers the right's value for the tool (e.g. "UMS_ALLOW_READ"), or "" when not set.</summary>
        string HasRights(string toolName, string rightName);
        CultureInfo GetCurrentCulture();
        string GetUserName();
    }

    /// <summary>A tool that takes part in the host's user management.</summary>
    public interface IPCMUserManagementClient
    {
    }
}
