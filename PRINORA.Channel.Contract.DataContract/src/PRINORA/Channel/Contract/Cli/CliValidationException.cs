/*
 * Thrown by CliValidator.Validate when arguments match no known option.
 */
using System;

namespace PRINORA.Channel.Contract.Cli
{
    public class CliValidationException : Exception
    {
        public CliValidationException(string message) : base(message)
        {
        }
    }
}
