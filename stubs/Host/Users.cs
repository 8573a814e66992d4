// Stands in for the host application's user management service (the service tool "UMS"): the
// rights of the logged-in user for a tool, the user's name and culture, and the functions with
// permission levels that a tool declares to it.
using System;
using System.Collections.Generic;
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

    /// <summary>A permission level of a user-management function: its name, value and text id.</summary>
    public class PermissionLevel
    {
        public PermissionLevel(string name, int value, string textId)
        {
            Name = name;
            Value = value;
            TextId = textId;
        }

        public string Name { get; private set; }
        public int Value { get; private set; }
        public string TextId { get; private set; }
    }

    /// <summary>A function of a tool that user management grants rights for, with its permission levels.</summary>
    public class Function
    {
        private readonly List<PermissionLevel> permissionLevels = new List<PermissionLevel>();

        public Function(string name)
        {
            Name = name;
        }

        public string Name { get; private set; }

        public void AddPermissionLevel(PermissionLevel level)
        {
            permissionLevels.Add(level);
        }
    }
}
