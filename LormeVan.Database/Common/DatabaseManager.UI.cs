namespace LormeVan.Database
{
    public partial class DatabaseManager
    {
        /// <summary>
        /// Вызывается мастером базы данных (032 FMasterDatabase) сразу после создания базы и таблиц.
        /// Что эта настройка резервного копирования делает, в коде нигде не видно (ни запросов, ни настроек, ни служб
        /// для неё), поэтому здесь она ничего не меняет.
        /// </summary>
        public void BackupServices(string connectionString)
        {
        }
    }
}
