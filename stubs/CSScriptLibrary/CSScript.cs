// Stand-in for the CS-Script library (namespace CSScriptLibrary): compiles C# script text into an
// in-memory assembly with CodeDom (Microsoft.CSharp.CSharpCodeProvider) and calls its static
// methods. The script may use every assembly already loaded in the program.
using System;
using System.CodeDom.Compiler;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using Microsoft.CSharp;

namespace CSScriptLibrary
{
    /// <summary>A static method of a script, called with its arguments.</summary>
    public delegate T MethodDelegate<T>(params object[] paramters);

    public static class CSScript
    {
        /// <summary>
        /// Compiles methods that stand without a class: the leading using directives stay at the
        /// top and the rest goes into the class Scripting.DynamicClass.
        /// </summary>
        public static Assembly LoadMethod(string methodCode)
        {
            var usings = new StringBuilder();
            var body = new StringBuilder();
            bool inHeader = true;
            using (var reader = new StringReader(methodCode))
            {
                string line;
                while ((line = reader.ReadLine()) != null)
                {
                    string trimmed = line.Trim();
                    if (inHeader && (trimmed.StartsWith("using ") || trimmed.Length == 0))
                        usings.AppendLine(line);
                    else
                    {
                        inHeader = false;
                        body.AppendLine(line);
                    }
                }
            }

            string code = usings + "namespace Scripting\n{\n    public static class DynamicClass\n    {\n" + body + "    }\n}\n";
            return LoadCode(code);
        }

        /// <summary>Compiles a whole C# source text into an in-memory assembly.</summary>
        private static Assembly LoadCode(string scriptText)
        {
            var parameters = new CompilerParameters { GenerateInMemory = true, GenerateExecutable = false };
            foreach (Assembly assembly in AppDomain.CurrentDomain.GetAssemblies())
            {
                if (assembly.IsDynamic || string.IsNullOrEmpty(assembly.Location))
                    continue;
                if (!parameters.ReferencedAssemblies.Cast<string>().Any(r => string.Equals(Path.GetFileName(r), Path.GetFileName(assembly.Location), StringComparison.OrdinalIgnoreCase)))
                    parameters.ReferencedAssemblies.Add(assembly.Location);
            }

            using (var provider = new CSharpCodeProvider())
            {
                CompilerResults results = provider.CompileAssemblyFromSource(parameters, scriptText);
                if (results.Errors.HasErrors)
                {
                    var message = new StringBuilder();
                    foreach (CompilerError error in results.Errors)
                    {
                        if (!error.IsWarning)
                            message.AppendLine(error.ToString());
                    }
                    throw new ApplicationException(message.ToString());
                }
                return results.CompiledAssembly;
            }
        }
    }

    public static class AssemblyExtensions
    {
        /// <summary>
        /// Finds the public static method by name ("Class.Method", or "*.Method" for any class)
        /// whose parameters accept the given arguments, and returns a delegate that calls it.
        /// </summary>
        public static MethodDelegate<T> GetStaticMethod<T>(this Assembly assembly, string methodName, params object[] args)
        {
            int dot = methodName.LastIndexOf('.');
            string typeName = dot < 0 ? "*" : methodName.Substring(0, dot);
            string name = methodName.Substring(dot + 1);

            MethodInfo method = assembly.GetTypes()
                .Where(t => typeName == "*" || t.FullName == typeName || t.Name == typeName)
                .SelectMany(t => t.GetMethods(BindingFlags.Public | BindingFlags.Static))
                .FirstOrDefault(m => m.Name == name && Accepts(m.GetParameters(), args));
            if (method == null)
                throw new ApplicationException("Method " + methodName + " cannot be found.");

            return parameters => (T)method.Invoke(null, parameters);
        }

        private static bool Accepts(ParameterInfo[] parameters, object[] args)
        {
            if (parameters.Length != args.Length)
                return false;
            for (int i = 0; i < args.Length; i++)
            {
                if (args[i] != null && !parameters[i].ParameterType.IsInstanceOfType(args[i]))
                    return false;
            }
            return true;
        }
    }
}
