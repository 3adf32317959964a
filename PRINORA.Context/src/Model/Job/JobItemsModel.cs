using System;
using System.Collections.ObjectModel;
using System.Linq;
using Net.Tortevik.PRINORA.Context.Model.Common;
using PRINORA.Channel.Contract.DataContract;
using PRINORA.Channel.Contract.Tools;

namespace Net.Tortevik.PRINORA.Context.Model.Job
{
    /// <summary>
    /// The job list of the main window: loaded from the service, with the selected job and the settings of
    /// the job opened in the editor.
    /// </summary>
    public class JobItemsModel : ModelBase
    {
        private JobItemModel _selectedJob;
        private BaseJobSettingsModel _openedJob;

        public JobItemsModel()
        {
            LoadJobItemsCommand = CommandFactory.Create(_ => LoadJobItems());
            LoadJobSettingsCommand = CommandFactory.Create(parameter => LoadJobSettings(parameter as JobItemModel));
            CreateJobCommand = CommandFactory.Create(parameter => CreateJob(parameter as JobType? ?? JobType.Backup));
            DeleteJobCommand = CommandFactory.Create(parameter => DeleteJob(parameter as JobItemModel));
        }

        public ObservableCollection<JobItemModel> Jobs { get; } = new ObservableCollection<JobItemModel>();

        public JobItemModel SelectedJob
        {
            get => _selectedJob;
            set => SetProperty(ref _selectedJob, value);
        }

        /// <summary>The settings of the job shown in the editor; "OpenedJob" changes when another job is opened.</summary>
        public BaseJobSettingsModel OpenedJob
        {
            get => _openedJob;
            private set
            {
                _openedJob = value;
                OnPropertyChanged(nameof(OpenedJob));
            }
        }

        /// <summary>Fills Jobs from the service's job list: jobs it no longer has go, new ones come, the rest are updated.</summary>
        public AbstractCommand LoadJobItemsCommand { get; }

        /// <summary>Opens the job given as parameter (a JobItemModel): its settings are read from the service.</summary>
        public AbstractCommand LoadJobSettingsCommand { get; }

        /// <summary>Adds a new job of the kind given as parameter (a JobType) and opens it; it is saved by its editor.</summary>
        public AbstractCommand CreateJobCommand { get; }

        /// <summary>Deletes the job given as parameter; a null parameter (the user cancelled) deletes nothing.</summary>
        public AbstractCommand DeleteJobCommand { get; }

        private void LoadJobItems()
        {
            var jobs = AppModel.Instance.AppController.ChannelHandler.RunF(service => service.GetAllJobs()) ?? new JobShortInfo[0];
            lock (Jobs)
            {
                foreach (var gone in Jobs.Where(job => job.JobId != null && jobs.All(info => info.JobId != job.JobId)).ToArray())
                {
                    Jobs.Remove(gone);
                }

                foreach (var info in jobs)
                {
                    var job = Jobs.FirstOrDefault(x => x.JobId == info.JobId);
                    if (job == null)
                    {
                        job = new JobItemModel(info.JobId, info.JobName, Commands.Ext.JobStatusExt.ToApplicationModel(info.JobType));
                        Jobs.Add(job);
                    }

                    job.Update(info);
                }
            }

            if (SelectedJob == null && Jobs.Count > 0)
            {
                SelectedJob = Jobs[0];
                LoadJobSettings(SelectedJob);
            }
        }

        private void LoadJobSettings(JobItemModel job)
        {
            if (job == null)
            {
                return;
            }

            SelectedJob = job;
            if (job.JobId == null)
            {
                return;
            }

            var info = AppModel.Instance.AppController.ChannelHandler.RunF(service => service.LoadJobSettings(job.JobId.Value));
            if (info == null || !info.HasValue)
            {
                job.IsDeleted = true;
                Jobs.Remove(job);
                return;
            }

            OpenedJob = BaseJobSettingsModel.Create(this, info);
        }

        private void CreateJob(JobType jobType)
        {
            var job = new JobItemModel(null, "New " + jobType.ToString().ToLowerInvariant() + " job", jobType == JobType.Backup ? JobType.DataBaseBackup : jobType);
            Jobs.Add(job);
            SelectedJob = job;
            OpenedJob = BaseJobSettingsModel.CreateNew(this, job);
        }

        private void DeleteJob(JobItemModel job)
        {
            if (job == null)
            {
                return;
            }

            if (job.JobId != null)
            {
                AppModel.Instance.AppController.ChannelHandler.RunF(service => service.DeleteJob(job.JobId.Value));
            }

            job.IsDeleted = true;
            Jobs.Remove(job);
            if (SelectedJob == job)
            {
                SelectedJob = Jobs.FirstOrDefault();
                if (SelectedJob != null)
                {
                    LoadJobSettings(SelectedJob);
                }
            }
        }
    }
}
