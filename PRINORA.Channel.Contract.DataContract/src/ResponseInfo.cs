/*
 * Generic envelope for a service reply: a value on success, or an error with a message on failure;
 * the SetError methods turn an existing reply into a failure and return it for chaining.
 */
using System;
using System.Runtime.Serialization;
using Net.Tortevik.SqlBak.Tools;

namespace PRINORA.Channel.Contract.DataContract
{
    [DataContract]
    public class ResponseInfo<T>
    {
        public ResponseInfo()
        {
            IsSuccess = true;
        }

        public ResponseInfo(T instanse)
            : this()
        {
            Value = instanse;
        }

        /// <summary>
        /// Does not chain to the default constructor, so IsSuccess keeps its default of false and
        /// Value stays at its default.
        /// </summary>
        public ResponseInfo(Exception exception)
        {
            Error = new ErrorInfo
            {
                Message = exception.GetFullMessage(),
            };
        }

        [DataMember]
        public T Value { get; set; }

        [DataMember]
        public bool IsSuccess { get; set; }

        [DataMember]
        public ErrorInfo Error { get; set; }

        public ResponseInfo<T> SetError(string message)
        {
            // Clears success first and replaces any earlier Error, so only the last message is
            // kept.
            IsSuccess = false;
            Error = new ErrorInfo { Message = message };

            return this;
        }

        public ResponseInfo<T> SetError(Exception exception)
        {
            SetError(exception.GetFullMessage());

            return this;
        }

        public override string ToString()
        {
            return $"{nameof(IsSuccess)}: {IsSuccess}; {nameof(Error)}: \"{Error}\"; {nameof(Value)}: \"{Value}\"";
        }
    }
}
