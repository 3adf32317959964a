using System;
using System.Linq;

namespace Net.Tortevik.PRINORA.Context.Tools.Exceptions
{
    public static class ExceptionExt
    {
        /// <summary>
        /// The messages of the exception and of every exception inside it (an AggregateException's
        /// too), one per line, after <paramref name="title"/> when it is given.
        /// </summary>
        public static string GetFullText(this Exception exception, string title = null)
        {
            var messages = Flatten(exception).Select(e => e.Message);
            if (!string.IsNullOrEmpty(title))
            {
                messages = new[] { title }.Concat(messages);
            }

            return string.Join(Environment.NewLine, messages);
        }

        private static System.Collections.Generic.IEnumerable<Exception> Flatten(Exception exception)
        {
            if (exception == null)
            {
                yield break;
            }

            if (exception is AggregateException aggregate)
            {
                foreach (var inner in aggregate.InnerExceptions.SelectMany(Flatten))
                {
                    yield return inner;
                }

                yield break;
            }

            yield return exception;
            foreach (var inner in Flatten(exception.InnerException))
            {
                yield return inner;
            }
        }
    }
}
