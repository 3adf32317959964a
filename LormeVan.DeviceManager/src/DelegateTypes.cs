/// <summary>
/// Variants of Action and Func whose marked parameters are passed by ref, so the callee can write
/// results back into the caller's variables.
/// </summary>
delegate void RefAction<T1, T2, T3>(T1 arg1, T2 arg2, ref T3 arg3);
delegate void RefAction<T1, T2, T3, T4>(T1 arg1, T2 arg2, T3 arg3, ref T4 arg4);
delegate TResult RefFunc<T1, T2, T3, TResult>(T1 arg1, T2 arg2, ref T3 arg3);
delegate TResult RefFunc<T1, T2, T3, T4, T5, TResult>(T1 arg1, T2 arg2, ref T3 arg3, ref T4 arg4, T5 arg5);
delegate TResult RefFunc<T1, T2, T3, T4, T5, T6, TResult>(T1 arg1, T2 arg2, T3 arg3, ref T4 arg4, ref T5 arg5, ref T6 arg6);
