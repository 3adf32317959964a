/*
 * Thrown by CliFactory when two aliases of one property both appear.
 */
using System;

namespace PRINORA.Channel.Contract.Cli
{
    public class CliDuplicateArgumentException : Exception
    {
        public CliDuplicateArgumentException(string message) : base(message)
        {
        }
    }
}
