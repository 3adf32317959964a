using System;
using System.Collections.ObjectModel;
using System.Linq;
using Net.Tortevik.PRINORA.Context.Model.Common;
using Dto = PRINORA.Channel.Contract.DataContract.JobInfo.Scripts;

namespace Net.Tortevik.PRINORA.Context.Model.Job.JobInfo.Scripts
{
    /// <summary>Which of a backup job's scripts: the one run before the backup, or after it.</summary>
    public enum ScriptType
    {
        BackupBefore,
        BackupAfter
    }

    /// <summary>When a script runs, relative to the backup.</summary>
    public enum ScriptExecType
    {
        Before,
        After
    }

    /// <summary>The scripts of a backup job, run before and after its backups; saved with the job's settings.</summary>
    public class ScriptsInfoModel : ModelBase
    {
        private bool _isEnabled;

        public ScriptsInfoModel(JobInfoModel jobInfo, Dto.ScriptsInfo info)
        {
            JobInfo = jobInfo;
            _isEnabled = info?.IsEnabled ?? false;
            Before = new ObservableCollection<ScriptInfoModel>((info?.Before ?? new Dto.ScriptInfo[0]).Select(x => new ScriptInfoModel(this, ScriptType.BackupBefore, x)));
            After = new ObservableCollection<ScriptInfoModel>((info?.After ?? new Dto.ScriptInfo[0]).Select(x => new ScriptInfoModel(this, ScriptType.BackupAfter, x)));
            if (Before.Count == 0)
            {
                Before.Add(new ScriptInfoModel(this, ScriptType.BackupBefore, new Dto.ScriptInfo { ScriptType = Dto.ScriptType.Sql }));
            }

            if (After.Count == 0)
            {
                After.Add(new ScriptInfoModel(this, ScriptType.BackupAfter, new Dto.ScriptInfo { ScriptType = Dto.ScriptType.Sql }));
            }
        }

        public JobInfoModel JobInfo { get; }

        public bool IsEnabled
        {
            get => _isEnabled;
            set => SetProperty(ref _isEnabled, value);
        }

        public ObservableCollection<ScriptInfoModel> Before { get; }

        public ObservableCollection<ScriptInfoModel> After { get; }

        internal Dto.ScriptsInfo ToInfo()
        {
            return new Dto.ScriptsInfo
            {
                IsEnabled = IsEnabled,
                Before = Before.Where(x => !string.IsNullOrEmpty(x.Text)).Select(x => x.ToInfo()).ToArray(),
                After = After.Where(x => !string.IsNullOrEmpty(x.Text)).Select(x => x.ToInfo()).ToArray()
            };
        }
    }

    /// <summary>One script: its text, and whether a failure stops the job.</summary>
    public class ScriptInfoModel : ModelBase, ICloneable
    {
        private readonly Dto.ScriptInfo _info;
        private string _text;
        private bool _stopOnFailed;

        public ScriptInfoModel(ScriptsInfoModel scriptsInfo, ScriptType scriptType, Dto.ScriptInfo info)
        {
            ScriptsInfo = scriptsInfo;
            ScriptType = scriptType;
            ScriptExecType = new ValueModel<ScriptExecType>(scriptType == ScriptType.BackupAfter ? Scripts.ScriptExecType.After : Scripts.ScriptExecType.Before);
            _info = info;
            _text = info.Text;
            _stopOnFailed = info.StopOnFailed;
        }

        public ScriptsInfoModel ScriptsInfo { get; }

        public ScriptType ScriptType { get; }

        public ValueModel<ScriptExecType> ScriptExecType { get; }

        public string Text
        {
            get => _text;
            set => SetProperty(ref _text, value);
        }

        public bool StopOnFailed
        {
            get => _stopOnFailed;
            set => SetProperty(ref _stopOnFailed, value);
        }

        /// <summary>A copy for the script window to edit; cancelling it leaves this one as it was.</summary>
        public object Clone() => new ScriptInfoModel(ScriptsInfo, ScriptType, ToInfo());

        internal Dto.ScriptInfo ToInfo()
        {
            return new Dto.ScriptInfo
            {
                Text = Text,
                StopOnFailed = StopOnFailed,
                BackupTypes = _info.BackupTypes,
                ScriptType = _info.ScriptType,
                Timeout = _info.Timeout
            };
        }
    }
}
