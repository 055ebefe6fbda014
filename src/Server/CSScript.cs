/*
 * Calls a public static method by name on a type in the Server namespace and returns its result,
 * or null when the type or method is not found.
 */
using System;
using System.Text;
using System.Reflection;

namespace Server
{
    public class CSScript
    {
        private static StringBuilder stringBuild = new StringBuilder();
        public static object Invoke(string scriptName, string functionName, params object[] param)
        {
            stringBuild.Length = 0;
            stringBuild.Append("Server.");
            stringBuild.Append(scriptName);
            scriptName = stringBuild.ToString();

            Type scriptType = Type.GetType(scriptName);
            if (scriptType == null) {
                return null;
            }

            var method = scriptType.GetMethod(functionName);
            if (method == null) {
                return null;
            }

            // A null target means only static methods can be invoked this way.
            return method.Invoke(null, param);
        }
    }
}
