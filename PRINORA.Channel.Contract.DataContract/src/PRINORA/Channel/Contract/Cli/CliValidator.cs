/*
 * Checks a command line for arguments that no options class declares. Validate drops a leading
 * command word, then, for each given type, removes every argument its CliArgumentAttribute
 * properties would consume. Whatever remains is reported as unknown, either through the out array
 * or as a CliValidationException.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Net.Tortevik.SqlBak.Client.Resources.Data;

namespace PRINORA.Channel.Contract.Cli
{
    public static class CliValidator
    {
        public static void Validate(string[] commandItems, string[] args, params Type[] types)
        {
            if (!Validate(commandItems, args, types, out var unknownArgs))
                throw new CliValidationException(string.Format(Strings.Cli_UnknownArgumentsError1, string.Join(" ", unknownArgs)));
        }

        public static bool Validate(string[] commandItems, string[] args, Type[] types, out string[] unknownArgs)
        {
            var commandArg = args.First();
            // Only the first item is compared with commandItems; e.g. {"backup","-x","1"} with
            // commandItems {"backup"} leaves {"-x","1"} to check.
            var argList = commandItems.Any(x => x == commandArg)
                ? args.Length > 1 ? args.Skip(1).ToList() : Enumerable.Empty<string>().ToList()
                : args.ToList();

            if (types != null && argList.Any())
            {
                foreach (var type in types)
                {
                    ExcludeArgs(argList, type);

                    // Stops scanning further types once every argument has been accounted for.
                    if (!argList.Any())
                    {
                        break;
                    }
                }
            }

            unknownArgs = argList.ToArray();
            return !unknownArgs.Any();
        }

        private static void ExcludeArgs(List<string> argList, Type type)
        {
            var properties = type.GetProperties(BindingFlags.Instance | BindingFlags.Public);
            foreach (var property in properties)
            {
                var attributes = property.GetCustomAttributes<CliArgumentAttribute>();
                foreach (var attribute in attributes)
                {
                    if (attribute.WithEqualSymbol)
                    {
                        // Only the first item starting with "name=" is removed, so a repeated
                        // name=value stays and is reported unknown.
                        var argKey = attribute.ArgName + "=";
                        var index = argList.FindIndex(x => x.StartsWith(argKey, StringComparison.InvariantCulture));
                        if (index >= 0)
                        {
                            argList.RemoveAt(index);
                        }
                    }
                    else
                    {
                        var index = argList.FindIndex(x => x.Equals(attribute.ArgName, StringComparison.InvariantCulture));
                        if (index >= 0)
                        {
                            // A spaced option removes itself and the following item even if that
                            // item is another option name. As the last item it removes only
                            // itself, matching TryLoad, which then loads nothing.
                            if (index < argList.Count - 1)
                            {
                                argList.RemoveRange(index, 2);
                            }
                            else
                            {
                                argList.RemoveAt(index);
                            }
                        }
                    }
                }
            }
        }
    }
}
