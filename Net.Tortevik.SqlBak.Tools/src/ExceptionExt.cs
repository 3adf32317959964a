using System;
using System.Text;

namespace Net.Tortevik.SqlBak.Tools
{
    /// <summary>
    /// Exception helpers shared by the channel contract and the tools.
    /// </summary>
    public static class ExceptionExt
    {
        /// <summary>
        /// Joins the messages of the exception and of its inner exceptions, outermost first, at most
        /// <paramref name="maxDepth"/> of them.
        /// </summary>
        public static string GetFullMessage(this Exception exception, int maxDepth = int.MaxValue, string separator = " ")
        {
            var builder = new StringBuilder();
            var depth = 0;
            for (var current = exception; current != null && depth < maxDepth; current = current.InnerException, depth++)
            {
                if (builder.Length > 0)
                {
                    builder.Append(separator);
                }
                builder.Append(current.Message);
            }

            return builder.ToString();
        }
    }
}
