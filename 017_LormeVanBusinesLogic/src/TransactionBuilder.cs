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
            return new TransactionScope(TransactionScopeOption.Required, option);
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
