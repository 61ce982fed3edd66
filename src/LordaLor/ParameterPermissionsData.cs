/*
 * Gives the internal class a public parameterless constructor with an empty body.
 */
using System.Security.Permissions;
using System.Xml.Serialization;

namespace LordaLor
{
    internal partial class ParameterPermissionsData
    {
        public ParameterPermissionsData()
        {
        }
    }
}
