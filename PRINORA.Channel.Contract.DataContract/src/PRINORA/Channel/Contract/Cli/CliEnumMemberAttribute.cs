/*
 * Attaches one or more command-line spellings to an enum field; CliFactory compares them
 * case-sensitively, and a null name is refused.
 */
using System;

namespace PRINORA.Channel.Contract.Cli
{
    [AttributeUsage(AttributeTargets.Field, Inherited = false, AllowMultiple = true)]
    public class CliEnumMemberAttribute : Attribute
    {
        public CliEnumMemberAttribute(string name)
        {
            Name = name ?? throw new ArgumentNullException(nameof(name));
        }

        public string Name { get; }
    }
}
