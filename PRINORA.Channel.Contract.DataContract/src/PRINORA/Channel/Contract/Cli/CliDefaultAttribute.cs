/*
 * Property attribute giving the value CliFactory assigns when none of the property's command-line
 * arguments is present.
 */
using System;

namespace PRINORA.Channel.Contract.Cli
{
    [AttributeUsage(AttributeTargets.Property, AllowMultiple = false, Inherited = true)]
    public class CliDefaultAttribute : Attribute
    {
        public CliDefaultAttribute(object value)
        {
            this.Value = value;
        }

        public object Value { get; }
    }
}
