/*
 * Marks one method per type to be run after command-line loading.
 */
#region << Using >>

using System;

#endregion

namespace PRINORA.Channel.Contract.Cli
{
    [AttributeUsage(AttributeTargets.Method, AllowMultiple = false, Inherited = false)]
    public class CliAfterLoadAttribute : Attribute
    { }
}
