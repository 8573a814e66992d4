using System;
using System.Reflection;

namespace DRAVEVIO.PCM.Tools.GIT.Enumerations
{
    /// <summary>
    /// Helper for enum constants.
    /// </summary>
    public class Enumeration
    {
        /// <summary>
        /// Gets the LookUp name associated with an enum constant.
        /// </summary>
        /// <param name="enumeration">Enum constant.</param>
        /// <returns>LookUp name, or an empty string if there is none.</returns>
        public static string GetString<T>(T enumeration)
        {
            // The constant is found by its name. A value with no named constant, or a flags
            // combination, gives no matching member, so the result is empty.
            MemberInfo[] members = enumeration.GetType().GetMember(enumeration.ToString());
            if (members != null && members.Length > 0)
            {
                // Only GITLookUpName is read here; MethodName and DisplayName attributes are
                // ignored.
                Attribute attribute = Attribute.GetCustomAttribute(members[0], typeof(GITInterfaces.GITLookUpName));
                if (attribute != null)
                {
                    return ((GITInterfaces.GITLookUpName)attribute).Value;
                }
            }
            // An empty string means the constant has no lookup name, for example
            // FunctionBlock.None. Callers must handle that case.
            return string.Empty;
        }
    }
}
