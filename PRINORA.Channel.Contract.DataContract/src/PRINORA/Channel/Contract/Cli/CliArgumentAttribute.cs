/*
 * Maps a property to a command-line name. It can be applied several times to give aliases, and it
 * is inherited by overriding properties.
 */
#region << Using >>

using System;

#endregion

namespace PRINORA.Channel.Contract.Cli
{
    [AttributeUsage(AttributeTargets.Property, AllowMultiple = true, Inherited = true)]
    public class CliArgumentAttribute : Attribute
    {
        #region Builders                                                       

        /// <summary>
        /// A null name throws ArgumentNullException. The equals-symbol flag is stored unchanged and
        /// defaults to false.
        /// </summary>
        public CliArgumentAttribute(string argName, bool withEqualsSymbol = false)
        {
            ArgName = argName ?? throw new ArgumentNullException(nameof(argName));
            WithEqualSymbol = withEqualsSymbol;
        }

        #endregion

        #region Public properties                                              

        public string ArgName { get; }

        public bool WithEqualSymbol { get; }

        #endregion
    }
}
