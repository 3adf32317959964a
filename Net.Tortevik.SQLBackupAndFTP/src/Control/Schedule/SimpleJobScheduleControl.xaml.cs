/*
 * Keeps a schedule editor's computed backup plan current by watching the bound ScheduleInfoModel
 * and re-running its CalcSchedulePlan command on changes. One lazily created ModelWatcher is
 * reused for the control's lifetime: SetDataContext points it at the model, and DropDataContext
 * clears it. Loaded attaches the current model and then enables recalculation, Unloaded detaches
 * it and disables it, and DataContextChanged swaps the old model for the new. Every handler
 * returns early at design time.
 */
using System.ComponentModel;
using System.Windows;
using Net.Tortevik.PRINORA.Context.FrameworkElementExt;
using Net.Tortevik.PRINORA.Context.Model.Job.Schedule;

namespace Net.Tortevik.SQLBackupAndFTP.Control.Schedule
{
    public partial class SimpleJobScheduleControl
    {
        /// <summary>
        /// Cleared until Loaded and again after Unloaded, so watcher events outside that window do
        /// not trigger recalculation.
        /// </summary>
        private bool _allowPlanCalculation;
        private PRINORA.Context.Watcher.ModelWatcher _modelWatcher;

        public SimpleJobScheduleControl()
        {
            InitializeComponent();
        }

        private void SqlBackupJobScheduleControl_OnLoaded(object sender, RoutedEventArgs e)
        {
            if (DesignerProperties.GetIsInDesignMode(this))
            {
                return;
            }
            
            if (DataContext is ScheduleInfoModel dataContext)
            {
                // This runs before the flag is set to true, so the plan here is computed only by
                // SetDataContext's own status check.
                SetDataContext(dataContext);
            }
            _allowPlanCalculation = true;
        }

        private void SqlBackupJobScheduleControl_OnUnloaded(object sender, RoutedEventArgs e)
        {
            if (DesignerProperties.GetIsInDesignMode(this))
            {
                return;
            }

            if (DataContext is ScheduleInfoModel dataContext)
            {
                DropDataContext(dataContext);
            }
            _allowPlanCalculation = false;
        }

        private void SqlBackupJobScheduleControl_OnDataContextChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            if (DesignerProperties.GetIsInDesignMode(this))
            {
                return;
            }

            if (e.OldValue is ScheduleInfoModel oldDataContext)
            {
                DropDataContext(oldDataContext);
            }
            
            if (e.NewValue is ScheduleInfoModel newDataContext)
            {
                SetDataContext(newDataContext);
            }
        }

        private void SetDataContext(ScheduleInfoModel dataContext)
        {
            ModelWatcher.Model = dataContext;

            // An immediate plan is calculated only when the plan status is Data.
            if (dataContext.BackupPlanStatus == PRINORA.Context.Model.Common.DataStatus.Data)
                dataContext.CalcSchedulePlan.Execute();
        }

        private void DropDataContext(ScheduleInfoModel dataContext)
        {
            ModelWatcher.Model = null;
        }

        protected PRINORA.Context.Watcher.ModelWatcher ModelWatcher
        {
            // The watcher is built once and its event handlers are attached once, however many
            // models it is pointed at.
            get { return _modelWatcher ?? (_modelWatcher = CreateModelWatcher()); }
        }

        private PRINORA.Context.Watcher.ModelWatcher CreateModelWatcher()
        {
            var wt = new PRINORA.Context.Watcher.ModelWatcher(true);

            // Recalc hands OnRecalc to the IfTrue extension on _allowPlanCalculation, so
            // recalculation follows the flag that Loaded sets and Unloaded clears.
            void Recalc() => _allowPlanCalculation.IfTrue(OnRecalc);
            // Reads the model from the watcher at call time rather than capturing one, so it acts
            // on whichever model is currently attached and does nothing once Model is null.
            void OnRecalc()
            {
                (_modelWatcher?.Model as ScheduleInfoModel)?.CalcSchedulePlan.Execute();
            }

            wt.PropertyChanged += (sender, args) => Recalc();
            wt.ModelStatusChanged += (o, eventArgs) => Recalc();

            return wt;
        }

        /// <summary>
        /// A change to the next-full-backup start triggers a recalculation directly, without going
        /// through the flag gate.
        /// </summary>
        private void NextFullBackupStartValueChange(object sender, RoutedPropertyChangedEventArgs<object> e)
        {
            if (DesignerProperties.GetIsInDesignMode(this))
            {
                return;
            }
            (DataContext as ScheduleInfoModel).CalcSchedulePlan.Execute();
        }
    }
}
