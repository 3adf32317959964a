using System;
using System.Reflection;
using System.Transactions;

namespace LormeVan.BusinesLogic
{
    /// <summary>
    /// Factory for transaction scopes. Both read with ReadUncommitted and use the machine default
    /// timeout.
    /// </summary>
    public static class TransactionBuilder
    {
        /// <summary>
        /// Создать транзуакцию
        /// </summary>
        public static TransactionScope CreateReadUncommitted()
        {
            TransactionOptions option = new TransactionOptions
            {
                IsolationLevel = IsolationLevel.ReadUncommitted,
                Timeout = TransactionManager.DefaultTimeout
            };
            // Required joins an ambient transaction if there is one, so the options only take
            // effect when a new transaction is started.
            try
            {
                return new TransactionScope(TransactionScopeOption.Required, option);
            }
            finally
            {
                Transaction current = Transaction.Current;
                if (current != null && Type.GetType("Mono.Runtime") != null)
                {
                    current.EnlistVolatile(new MonoOutcomeGuard(current.TransactionInformation), EnlistmentOptions.None);
                    // Mono's Transaction.TransactionInformation throws "The current TransactionScope is already complete" once the
                    // ambient scope is complete (.NET's does not), and SqlClient reads it as a connection closes: a connection
                    // closed after Complete inside its scope (the report preview) threw. Under Mono the transaction keeps no
                    // scope, which only that check and nested scopes' bookkeeping read; the scope still commits or rolls back.
                    scopeOfTransaction.SetValue(current, null);
                }
            }
        }

        private static readonly PropertyInfo scopeOfTransaction = typeof(Transaction).GetProperty("Scope", BindingFlags.Instance | BindingFlags.NonPublic);

        /// <summary>
        /// Mono's Transaction.Dispose rolls the whole transaction back when the disposed object is still Active, clones
        /// too. SqlClient disposes its clones (a connection closed inside the scope, the pool's list of it) in the middle
        /// of its single-phase commit or rollback, after the server has committed or rolled back and before Mono marks
        /// the outcome, so the commit ended in "Transaction failed" (ObjectDisposedException on SqlDelegatedTransaction).
        /// The outcome is marked InDoubt while the commit is at the server (Prepare comes just before it) and Aborted
        /// when the rollback starts, as .NET's transaction no longer counts as Active then; Mono sets the final outcome.
        /// </summary>
        private sealed class MonoOutcomeGuard : IEnlistmentNotification
        {
            private static readonly PropertyInfo status = typeof(TransactionInformation).GetProperty(nameof(TransactionInformation.Status));
            private readonly TransactionInformation information;

            public MonoOutcomeGuard(TransactionInformation information) => this.information = information;

            public void Prepare(PreparingEnlistment preparingEnlistment)
            {
                status.SetValue(information, TransactionStatus.InDoubt);
                preparingEnlistment.Prepared();
            }

            public void Rollback(Enlistment enlistment)
            {
                status.SetValue(information, TransactionStatus.Aborted);
                enlistment.Done();
            }

            public void Commit(Enlistment enlistment) => enlistment.Done();

            public void InDoubt(Enlistment enlistment) => enlistment.Done();
        }

        /// <summary>
        /// Создать транзуакцию с прерыванием
        /// </summary>
        public static TransactionScope TransactionSuppress()
        {
            TransactionOptions option = new TransactionOptions
            {
                IsolationLevel = IsolationLevel.ReadUncommitted,
                Timeout = TransactionManager.DefaultTimeout
            };
            // Suppress runs the enclosed work outside any ambient transaction. The caller must
            // dispose the scope to restore the outer one.
            return new TransactionScope(TransactionScopeOption.Suppress, option);
        }
    }
}
