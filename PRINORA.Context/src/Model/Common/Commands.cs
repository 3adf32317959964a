using System;
using System.Threading.Tasks;
using System.Windows.Input;

namespace Net.Tortevik.PRINORA.Context.Model.Common
{
    public class CommandEventArgs : EventArgs
    {
        public CommandEventArgs(object parameter)
        {
            Parameter = parameter;
        }

        /// <summary>A BeforeExecute handler may change it; the command then runs with the new value.</summary>
        public object Parameter { get; set; }

        /// <summary>Set by a BeforeExecute handler to stop the command (the user said no).</summary>
        public bool IsCancelled { get; set; }
    }

    public class CommandErrorEventArgs : CommandEventArgs
    {
        public CommandErrorEventArgs(object parameter, Exception error) : base(parameter)
        {
            Error = error;
        }

        public Exception Error { get; }

        /// <summary>Set by a handler that dealt with the error; else it is thrown to the caller.</summary>
        public bool IsHandled { get; set; }
    }

    /// <summary>
    /// A command of a model: BeforeExecute, the work, then AfterExecute. A failure goes to Error, then to
    /// CommandFactory.CommandError, and is thrown when no handler took it.
    /// </summary>
    public abstract class AbstractCommand : ICommand
    {
        public event EventHandler<CommandEventArgs> BeforeExecute;

        public event EventHandler<CommandEventArgs> AfterExecute;

        public event EventHandler<CommandErrorEventArgs> Error;

        public event EventHandler CanExecuteChanged;

        public bool CanExecute(object parameter) => true;

        public void Execute()
        {
            Execute(null);
        }

        public void Execute(object parameter)
        {
            var args = new CommandEventArgs(parameter);
            BeforeExecute?.Invoke(this, args);
            if (args.IsCancelled)
            {
                return;
            }

            try
            {
                OnExecute(args.Parameter);
            }
            catch (Exception e)
            {
                var error = new CommandErrorEventArgs(args.Parameter, e);
                Error?.Invoke(this, error);
                if (!error.IsHandled)
                {
                    CommandFactory.RaiseCommandError(this, error);
                }

                if (!error.IsHandled)
                {
                    throw;
                }

                return;
            }

            AfterExecute?.Invoke(this, args);
        }

        public Task ExecuteAsync(object parameter = null)
        {
            return Task.Run(() => Execute(parameter));
        }

        protected abstract void OnExecute(object parameter);

        protected void RaiseCanExecuteChanged() => CanExecuteChanged?.Invoke(this, EventArgs.Empty);
    }

    /// <summary>A command that runs a delegate with its parameter.</summary>
    public class DelegateCommand : AbstractCommand
    {
        private readonly Action<object> _action;

        public DelegateCommand(Action<object> action)
        {
            _action = action;
        }

        protected override void OnExecute(object parameter) => _action(parameter);
    }

    /// <summary>A model that holds data read from the service.</summary>
    public abstract class DataModel : ModelBase
    {
    }

    public static class CommandFactory
    {
        /// <summary>Failures of any command that its own Error handlers left unhandled.</summary>
        public static event EventHandler<CommandErrorEventArgs> CommandError;

        public static AbstractCommand Create(Action<object> action) => new DelegateCommand(action);

        internal static void RaiseCommandError(object sender, CommandErrorEventArgs e) => CommandError?.Invoke(sender, e);
    }
}
