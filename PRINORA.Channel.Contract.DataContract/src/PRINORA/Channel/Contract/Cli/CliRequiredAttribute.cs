/*
 * Marks a property required, either always or depending on the property named by RootProperty and
 * its RootValue.
 */
using System;

namespace PRINORA.Channel.Contract.Cli
{
    [AttributeUsage(AttributeTargets.Property, AllowMultiple = false, Inherited = true)]
    public class CliRequiredAttribute : Attribute
    {
        static CliRequiredAttribute()
        {
            // Sentinel object, so an explicit null RootValue differs from one never set.
            UnsetRootValue = new object();
        }

        public CliRequiredAttribute()
        {
            this.RootValue = UnsetRootValue;
        }

        public string RootProperty { get; set; }
        public object RootValue { get; set; }

        internal static object UnsetRootValue { get; }
    }
}
