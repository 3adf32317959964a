/*
 * Thrown by CliFactory when a required command-line argument is absent.
 */
using System;

namespace PRINORA.Channel.Contract.Cli
{
    public class CliRequiredArgumentException : Exception
    {
        public CliRequiredArgumentException(string message) : base(message)
        {
        }
    }
}
