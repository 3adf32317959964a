using System;

namespace Net.Tortevik.PRINORA.Context.Events
{
    /// <summary>An event that hands one value to its handlers.</summary>
    public class Action1EventArgs<T> : EventArgs
    {
        public Action1EventArgs(T value)
        {
            Value = value;
        }

        public T Value { get; }
    }

    /// <summary>An event that hands two values to its handlers.</summary>
    public class Action2EventArgs<T1, T2> : EventArgs
    {
        public Action2EventArgs(T1 argument1, T2 argument2)
        {
            Argument1 = argument1;
            Argument2 = argument2;
        }

        public T1 Argument1 { get; }

        public T2 Argument2 { get; }
    }

    /// <summary>An event that hands three values to its handlers.</summary>
    public class Action3EventArgs<T1, T2, T3> : EventArgs
    {
        public Action3EventArgs(T1 argument1, T2 argument2, T3 argument3)
        {
            Argument1 = argument1;
            Argument2 = argument2;
            Argument3 = argument3;
        }

        public T1 Argument1 { get; }

        public T2 Argument2 { get; }

        public T3 Argument3 { get; }
    }

    /// <summary>An event whose handler gives back a value.</summary>
    public class FuncEventArgs<TResult> : EventArgs
    {
        public TResult Value { get; set; }
    }

    /// <summary>An event that hands one value to its handler and takes a result back.</summary>
    public class Func1EventArgs<TResult, TArgument> : EventArgs
    {
        public Func1EventArgs(TArgument argument)
        {
            Argument = argument;
        }

        public TArgument Argument { get; }

        public TResult Result { get; set; }
    }
}
