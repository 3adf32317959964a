/*
 * Builds the hint text shown above a job's SQL script, chosen by whether the script runs before or
 * after the backup and by how many backup-type variable values the server features offer. For
 * PostgreSql servers it appends a note about the database context. The conversion works in one
 * direction only.
 */
using System;
using System.Globalization;
using System.Linq;
using System.Windows.Data;
using Net.Tortevik.PRINORA.Context.Model.Job.JobInfo.Scripts;
using Net.Tortevik.PRINORA.Context.Resources;
using Tortevik.SqlServerMeta;

namespace Net.Tortevik.SQLBackupAndFTP.Control.Script
{
    public class ScriptJobInfoToSqlVariableLabel : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // A null or wrongly typed value throws rather than yielding an empty label.
            var scriptModel = (value as ScriptInfoModel) ??
                              throw new InvalidOperationException($"Unexpected type of {value}. Please use {typeof(ScriptInfoModel)}.");

            // With no JobSettings the label is null, and the PostgreSql check below cannot match,
            // so null is returned. Any exec type other than Before takes the "after" hints. A
            // single available value selects the hint with no variable list. Otherwise the values
            // are joined into the format, for example A and B giving "A, B".
            var label = scriptModel?.ScriptsInfo?.JobInfo?.JobSettings is null
                ? null
                : scriptModel.ScriptExecType.Value is ScriptExecType.Before
                    ? scriptModel.ScriptsInfo.JobInfo.JobSettings.JobCredentials.Features
                                 .AvailableValueSuccessBackupTypeVar.Length == 1
                        ? Resource.Ui_SqlScriptHintWithoutSqlVar
                        : string.Format(Resource.Ui_SqlScriptHint,
                                        string.Join(", ", scriptModel?.ScriptsInfo?.JobInfo?.JobSettings?.JobCredentials
                                                                     ?.Features?.AvailableValueSuccessBackupTypeVar ??
                                                           Array.Empty<string>()))
                    : scriptModel.ScriptsInfo.JobInfo.JobSettings.JobCredentials.Features
                                 .AvailableValueSuccessBackupTypeVar.Length == 1
                        ? Resource.Ui_SqlScriptAfterHintWithoutSqlVar
                        : string.Format(Resource.Ui_SqlScriptAfterHint,
                                        string.Join(", ",
                                                    scriptModel?.ScriptsInfo?.JobInfo?.JobSettings?.JobCredentials
                                                                ?.Features?.AvailableValueSuccessBackupTypeVar ??
                                                    Array.Empty<string>()));

            // The PostgreSql note is appended to whichever hint was chosen above.
            if (scriptModel?.ScriptsInfo?.JobInfo?.JobSettings?.JobCredentials?.ServerType?.Value is ServerType.PostgreSql)
            {
                label += Resource.Ui_PostgresqlChangeDatabaseContext;
            }

            return label;
        }

        /// <summary>
        /// Always throws, so this converter must only be used in one-way bindings.
        /// </summary>
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new InvalidOperationException();
        }
    }
}
