/*
 * Thrown when a command-line value matches no CliEnumMember spelling.
 */
using System;

namespace PRINORA.Channel.Contract.Cli
{
    public class CliEnumNotFoundException : Exception
    {
        public CliEnumNotFoundException(string message) : base(message)
        {
        }
    }
}
