/*
 * Shows scheduled tasks on a calendar for a date range picked in a month view, and lets the user
 * create, edit, complete, retype and delete them. On load the saved range is restored; changing
 * the selection runs LoadTasks, which fills bsScheduler with Scheduler objects and builds one
 * CalendarItem per task, cached in SchedulerItems. The calendar pulls cached items into its view
 * through LoadItems. Every handler links an item back to its task through the ID kept in the
 * item's Tag, moves bsScheduler to that task, saves the change through a Scheduler method and
 * recolours the item with CheckTask. On closing, the selected range is saved again.
 */
using LormeVan.BusinesLogic;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using WindowsFormsCalendar;
using static LormeVan.BusinesLogic.ApplicationLog;

namespace LormeVan
{

    /// <summary>
    /// Two lists describe the same tasks: bsScheduler holds the Scheduler data objects and
    /// SchedulerItems holds their calendar items. The only link between them is the task ID stored
    /// in each item's Tag.
    /// </summary>
    public class FScheduler : Form
    {
        /// <summary>
        /// Its Current row feeds the detail labels, so handlers set Position before they read
        /// Current.
        /// </summary>
        private BindingSource bsScheduler = new BindingSource();
        /// <summary>
        /// Holds every item built for the selected range, including items outside the visible view,
        /// so LoadItems can add them back later.
        /// </summary>
        private List<CalendarItem> SchedulerItems = new List<CalendarItem>();
        /// <summary>
        /// Passed unchanged to every FTask dialog this form opens.
        /// </summary>
        private DataSet dsGlobalData;

        /// <summary>
        /// Takes the shared data set from CurrentSettings_v2.
        /// </summary>
        public FScheduler() : this(CurrentSettings_v2.dsGlobalData)
        {
        }

        public FScheduler(DataSet dsGlobalData)
        {
            this.dsGlobalData = dsGlobalData;
            // The table list is loaded before the controls are built.
            Table.GetTables_v2();
            InitializeComponent();
        }

        private void FScheduler_Load(object sender, EventArgs e)
        {
            // Gives the form its own copy of the icon that InitializeComponent assigned.
            Icon = (Icon)Icon.Clone();
            // The range is restored before the labels are bound. Setting the selection goes
            // through mvCalendar_SelectionChanged, which fills bsScheduler.
            Deserializing();

            // Привязываем данные
            this.lblTaskName.DataBindings.Add("Text", bsScheduler, "Name");
            this.lblTaskDescription.DataBindings.Add("Text", bsScheduler, "Description");
            // Employee and Table are bound as whole objects, so these labels show those objects
            // converted to text.
            this.lblTaskEmployee.DataBindings.Add("Text", bsScheduler, "Employee");
            this.lblTaskPartner.DataBindings.Add("Text", bsScheduler, "Partner.DisplayName");
            this.lblTaskTable.DataBindings.Add("Text", bsScheduler, "Table");
        }



        #region Сериализация данных

        /// <summary>
        /// Runs from FormClosing. Errors are logged and do not stop the form from closing.
        /// </summary>
        private void Serializing()
        {
            try
            {
                // Only the selected date range is saved, with the time of day cut off.
                SerializationData data = new SerializationData
                {
                    FormScheduler = new FormScheduler
                    {
                        StartDate = this.mvCalendar.SelectionStart.Date,
                        EndDate = this.mvCalendar.SelectionEnd.Date
                    }
                };
                // The key is the form's Name, the same key that Deserializing reads.
                Serializing_v2.Save(Name, data, false);
            }
            catch (Exception ex)
            {
                AppLogs.MessageLog(ex, "Ошибка сериализация формы планировщика", ELogStatus.Error, false, true);
            }
        }
        /// <summary>
        /// With no saved state the range is today plus two days, three days in all. Otherwise the
        /// saved dates are restored, and failures are only logged.
        /// </summary>
        private void Deserializing()
        {
            try
            {
                // A false result means nothing has been saved under this form's name yet.
                if (Serializing_v2.Load(Name, out var data) == false)
                {
                    this.mvCalendar.SelectionStart = DateTime.Now;
                    // For example, a form opened on the 10th selects the 10th to the 12th. The
                    // time of day kept here is dropped later, because LoadTasks uses .Date.
                    this.mvCalendar.SelectionEnd = DateTime.Now.AddDays(2);
                    return;
                }

                // If the loaded data has no FormScheduler, this line throws and the exception is
                // logged below, so the selection stays as the month view already had it.
                this.mvCalendar.SelectionStart = data.FormScheduler.StartDate;
                this.mvCalendar.SelectionEnd = data.FormScheduler.EndDate;
            }
            catch (Exception ex)
            {
                AppLogs.MessageLog(ex, "Ошибка десериализация формы планировщика.", ELogStatus.Error, false, true);
            }
        }
        #endregion



        /// <summary>
        /// While a task is selected, every key except F2 and Delete is swallowed here so the
        /// calendar's own shortcuts never reach it. F2 and Delete still pass through for renaming
        /// and deleting.
        /// </summary>
        protected override bool ProcessCmdKey(ref Message msg, Keys keyData) // Отключение быстрых клавиш с календаря, когда выбран элемент
        {
            // GetCurrentTask also moves bsScheduler.Position, so every key press re-syncs the
            // current row with the selected item.
            if (GetCurrentTask() != null)
            {
                if(keyData != Keys.F2 && keyData != Keys.Delete)
                    return true;
            }
            // With no task selected, every key takes the form's normal path.
            return base.ProcessCmdKey(ref msg, keyData);
        }

        /// <summary>
        /// Sets the item colour from the task type, and an unknown type leaves the colour
        /// unchanged. Done tasks get a black hatch. Any other status makes the pattern colour
        /// transparent, so a hatch left from an earlier Done state disappears.
        /// </summary>
        private void CheckTask(Scheduler scheduler, CalendarItem item)
        {
            // TypeID is stored as an int, so values outside the five listed types fall through the
            // switch without an error.
            switch ((ETypeTask)scheduler.TypeID)
            {
                case ETypeTask.Basic:
                    item.ApplyColor(Color.Gainsboro);
                    break;
                case ETypeTask.Important:
                    item.ApplyColor(Color.Red);
                    break;
                case ETypeTask.Information:
                    item.ApplyColor(Color.DarkOrange);
                    break;
                case ETypeTask.WaitPayment:
                    item.ApplyColor(Color.YellowGreen);
                    break;
                case ETypeTask.Booking:
                    item.ApplyColor(Color.Tomato);
                    break;
            }
            // Status is compared as an int against the enum value.
            if (scheduler.Status == (int)ETaskStatus.Done)
            {
                // Only this branch sets Pattern. The other branch only makes the pattern colour
                // transparent and leaves the style as it was.
                item.Pattern = System.Drawing.Drawing2D.HatchStyle.BackwardDiagonal;
                item.PatternColor = Color.Black;
            }
            else
            {
                item.PatternColor = Color.Transparent;
            }
        }
        /// <summary>
        /// SchedulerItems caches every item in the selected range, but only those inside the
        /// current view go on the calendar now. cScheduler_LoadItems adds the rest when the view
        /// moves. Each item's Tag carries the task ID that the handlers read back.
        /// </summary>
        private void LoadTasks()
        {
            // Items built for the previous range are dropped from the cache before the new range
            // is fetched.
            SchedulerItems.Clear();

            // Replacing DataSource resets the list, so the current row becomes the first returned
            // task, if there is one.
            bsScheduler.DataSource = Scheduler.GetTasks(mvCalendar.SelectionStart.Date, mvCalendar.SelectionEnd.Date, 0);


            foreach (Scheduler scheduler in bsScheduler)
            {
                // The item takes its dates and text from the task. The link back to the task is
                // the ID placed in Tag.
                CalendarItem item = new CalendarItem(this.cScheduler, scheduler.StartDate, scheduler.EndDate, scheduler.Name)
                {
                    Tag = scheduler.ID
                };
                CheckTask(scheduler, item);

                SchedulerItems.Add(item);
                // Items outside the visible view are only cached here.
                if (cScheduler.ViewIntersects(item))
                {
                    cScheduler.Items.Add(item);
                }


            }

            // Only the current row gets its employee, table and partner resolved here. Other rows
            // are resolved when they are clicked.
            if (bsScheduler.Current is Scheduler currentScheduler == false) return;

            currentScheduler.Employee = currentScheduler.Employee.GetUser();
            currentScheduler.Table = currentScheduler.Table.GetTable();
            currentScheduler.Partner = currentScheduler.Partner.Get();
        }

        private void mvCalendar_SelectionChanged(object sender, EventArgs e)
        {
            try
            {
                // Tasks are loaded before the view range is set, so SchedulerItems is filled when
                // the calendar asks for items. Any exception here is discarded.
                LoadTasks();
                // Setting the view range makes the calendar request its items, and
                // cScheduler_LoadItems answers from the cache.
                cScheduler.SetViewRange(mvCalendar.SelectionStart.Date, mvCalendar.SelectionEnd.Date);
            }
            catch { }
        }
        /// <summary>
        /// An item with empty or whitespace text is cancelled and removed, and nothing is saved.
        /// </summary>
        private void cScheduler_ItemCreated(object sender, CalendarItemCancelEventArgs e)
        {
            if (string.IsNullOrWhiteSpace(e.Item.Text))
            {
                e.Cancel = true;
                // The item is removed as well as cancelled, so no untitled item stays on the
                // calendar.
                cScheduler.Items.Remove(e.Item);
                return;
            }

            // Empty Employee, Partner and Table objects keep the bound label paths, such as
            // Partner.DisplayName, resolvable for a new task.
            Scheduler scheduler = new Scheduler()
            {
                Name = e.Item.Text,
                StartDate = e.Item.StartDate,
                EndDate = e.Item.EndDate,
                Employee = new User_v3(),
                Partner = new Partner_v3(),
                Table = new LormeVan.BusinesLogic.Table()
            };

            // If the save fails, the item is removed, so the calendar never shows a task without a
            // stored ID.
            if (scheduler.AddTask() == false)
            {
                e.Cancel = true;
                this.cScheduler.Items.Remove(e.Item);
                return;
            }

            // Tag takes scheduler.ID as it stands after AddTask. Handlers ignore any item whose
            // Tag parses to 0.
            e.Item.Tag = scheduler.ID;
            CheckTask(scheduler, e.Item);

            // Adding the task to bsScheduler lets the click and menu handlers find it by its ID.
            this.bsScheduler.Add(scheduler);
        }
        /// <summary>
        /// The calendar raises this when it needs items for its view. Each cached item that
        /// intersects the view is added.
        /// </summary>
        private void cScheduler_LoadItems(object sender, CalendarLoadEventArgs e)
        {
            foreach (CalendarItem item in SchedulerItems)
            {
                if (cScheduler.ViewIntersects(item))
                {
                    cScheduler.Items.Add(item);
                }
            }
        }
        private void cScheduler_ItemClick(object sender, CalendarItemEventArgs e)
        {
            // A missing or non-numeric Tag leaves CurrentID at 0, and the click is ignored.
            int.TryParse(e.Item.Tag?.ToString(), out int CurrentID);
            if (CurrentID == 0) return;

            // When no task matches, Find returns null and IndexOf gives -1, so the method stops.
            Scheduler currentScheduler = bsScheduler.List.OfType<Scheduler>().ToList().Find(f => f.ID == CurrentID);
            int index = bsScheduler.IndexOf(currentScheduler);
            if (index == -1) return;
            // Moving Position switches the bound detail labels to this task.
            bsScheduler.Position = index;


            currentScheduler.Employee = currentScheduler.Employee.GetUser();
            currentScheduler.Table = currentScheduler.Table.GetTable();
            currentScheduler.Partner = currentScheduler.Partner.Get();
            // This refreshes the detail labels with the related data resolved just above.
            bsScheduler.ResetBindings(false);
        }
        /// <summary>
        /// This acts on bsScheduler.Current rather than on e.Item. It relies on the current row
        /// already pointing at the selected item.
        /// </summary>
        private void cScheduler_ItemDeleting(object sender, CalendarItemCancelEventArgs e)
        {
            // A null item cancels the delete before any question is asked.
            CalendarItem Item = e.Item;
            if (Item == null)
            {
                e.Cancel = true;
                return;
            }
            if (MessageBox.Show("Вы действительно хотите удалить задачу?", "Удаление задачи", MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
            {
                e.Cancel = true;
                return;
            }

            Scheduler currentScheduler= (Scheduler)bsScheduler.Current;
            // Deletion only sets the status and saves it. The task leaves the binding list only
            // after the save succeeds, and a failed save cancels the calendar's removal.
            currentScheduler.Status = (int)ETaskStatus.Delete;
            if (currentScheduler.UpdateTaskStatusType() == false)
            {
                e.Cancel = true;
                return;
            }

            // The log entry is written only after the status has been saved.
            AddRecord($"Пользователь удалил задачу: {currentScheduler.Name}", ELogStatus.Information, "TeltaRex Commerce");
            this.bsScheduler.Remove(currentScheduler);
        }
        /// <summary>
        /// Saves the item's new start and end dates under its ID. If the save fails, the method
        /// returns silently and the item stays where the user left it.
        /// </summary>
        private void cScheduler_ItemDatesChanged(object sender, CalendarItemEventArgs e)
        {
            // An untagged item parses to 0 and nothing is saved.
            int.TryParse(e.Item.Tag?.ToString(), out int CT_ID);
            if (CT_ID == 0) return;

            // Only the ID and the new dates are set. UpdateTaskDate is given nothing else from the
            // task.
            Scheduler scheduler = new Scheduler {
                ID = CT_ID,
                StartDate = e.Item.StartDate,
                EndDate = e.Item.EndDate
            };

            if (scheduler.UpdateTaskDate() == false) return;
            AddRecord($"Пользователь изменил расписание задачи: {scheduler.Name}", ELogStatus.Information, "TeltaRex Commerce");
        }

        /// <summary>
        /// Saves the selected range every time the form closes.
        /// </summary>
        private void FScheduler_FormClosing(object sender, FormClosingEventArgs e) => Serializing();

        /// <summary>
        /// Only the ID and the edited text are sent to UpdateTaskName. The list row's own Name is
        /// not changed here.
        /// </summary>
        private void cScheduler_ItemTextEdited(object sender, CalendarItemCancelEventArgs e)
        {
            int.TryParse(e.Item.Tag?.ToString(), out int CT_ID);
            if (CT_ID == 0) return;

            Scheduler scheduler = new Scheduler { ID = CT_ID, Name = e.Item.Text };
            if (scheduler.UpdateTaskName() == false) return;
            AddRecord($"Пользователь изменил имя задачи на: {scheduler.Name}", ELogStatus.Information, "TeltaRex Commerce");
        }



        /// <summary>
        /// Returns the first selected calendar item, but only if its Tag holds a nonzero ID that
        /// matches a task in bsScheduler. As a side effect it moves bsScheduler.Position to that
        /// task, and callers then read bsScheduler.Current. It returns null for no selection, a
        /// missing or non-numeric Tag, or an ID that isn't in the list.
        /// </summary>
        private CalendarItem GetCurrentTask()
        {
            // When several items are selected, only the first one counts.
            CalendarItem item = this.cScheduler.GetSelectedItems().FirstOrDefault();
            if (item == null) return null;

            int.TryParse(item.Tag?.ToString(), out int CT_ID);
            if (CT_ID == 0) return null;

            // The list is searched by ID because items and tasks share no reference, only the
            // number in Tag.
            Scheduler currentScheduler = this.bsScheduler.List.OfType<Scheduler>().ToList().Find(f => f.ID == CT_ID);
            int index = bsScheduler.IndexOf(currentScheduler);
            if (index == -1) return null;
            bsScheduler.Position = index;

            return item;
        }
        /// <summary>
        /// GetCurrentTask moves bsScheduler to the selected task, so Current below is that task.
        /// </summary>
        private void tsmiStatus_Click(object sender, EventArgs e)
        {
            var item = GetCurrentTask();
            if (item == null) return;

            Scheduler scheduler = (Scheduler)this.bsScheduler.Current;
            // This toggles between Done and Create. Any status other than Done becomes Done.
            scheduler.Status = scheduler.Status == (int)ETaskStatus.Done ? (int)ETaskStatus.Create : (int)ETaskStatus.Done;
            if (scheduler.UpdateTaskStatusType() == false) return;
            CheckTask(scheduler, item);
            // Redraws the calendar so the added or removed hatch shows at once.
            this.cScheduler.Refresh();
        }
        /// <summary>
        /// GetCurrentTask runs every time the menu opens, which also re-syncs the current row with
        /// the selected item.
        /// </summary>
        private void cmsMain_Opening(object sender, CancelEventArgs e)
        {
            // Everything that needs a task is disabled first, so with no task under the selection
            // only "New task" stays usable.
            tsmiEditTask.Enabled = false;
            tsmiRemoveTask.Enabled = false;
            tsmiTaskDone.Enabled = false;
            tsmiTaskType.Enabled = false;

            CalendarItem item = GetCurrentTask();
            if (item == null) return;

            // Current is the selected task, because GetCurrentTask has just set Position.
            Scheduler scheduler = (Scheduler)this.bsScheduler.Current;

            tsmiEditTask.Enabled = true;
            tsmiRemoveTask.Enabled = true;
            tsmiTaskDone.Enabled = true;
            tsmiTaskType.Enabled = true;

            // The label matches what tsmiStatus_Click will do: reopen a Done task, or complete any
            // other.
            tsmiTaskDone.Text = scheduler.Status == (int)ETaskStatus.Done ? "Вернуть в работу" : "Завершить задачу";
        }
        /// <summary>
        /// CheckOnClick has already flipped Checked by the time Click runs, so Checked holds the
        /// new state.
        /// </summary>
        private void tsbCalendarVisible_Click(object sender, EventArgs e)
        {
            tlpMain.ColumnStyles[0].SizeType = SizeType.Absolute;
            // The column is forced to an absolute size so that a width of 0 hides the calendar and
            // 200 shows it.
            tlpMain.ColumnStyles[0].Width = tsbCalendarVisible.Checked ? 200 : 0;
        }

        /// <summary>
        /// Both the toolbar button and the context menu item are wired to this handler.
        /// </summary>
        private void NewTask_Click(object sender, EventArgs e) => CreateTask();
        /// <summary>
        /// The new task starts with empty related objects, so the bound label paths still resolve
        /// while FTask fills it in.
        /// </summary>
        private void CreateTask()
        {
            Scheduler scheduler = new Scheduler
            {
                Employee = new User_v3(),
                Partner = new Partner_v3(),
                Table = new LormeVan.BusinesLogic.Table()
            };

            // FTask fills the new task, including its ID. Cancelling discards it without adding
            // anything.
            using (FTask f = new FTask(scheduler, dsGlobalData))
            {
                if (f.ShowDialog(this) != DialogResult.OK) return;
            }

            // Built the same way as in LoadTasks, so every later handler treats it like a loaded
            // task.
            CalendarItem item = new CalendarItem(this.cScheduler, scheduler.StartDate, scheduler.EndDate, scheduler.Name)
            {
                Tag = scheduler.ID
            };
            CheckTask(scheduler, item);
            // Caching the item lets cScheduler_LoadItems show it again when the view moves onto
            // its dates.
            SchedulerItems.Add(item);
            if (cScheduler.ViewIntersects(item)) cScheduler.Items.Add(item);

            // Add returns the new row's index, which makes the new task the current one.
            this.bsScheduler.Position = this.bsScheduler.Add(scheduler);

            AddRecord($"Создана новая задача: {scheduler.Name}", ELogStatus.Error, "TeltaRex Commerce");
            this.cScheduler.Refresh();
        }
        private void EditTask_Click(object sender, EventArgs e)
        {
            CalendarItem citem = GetCurrentTask();
            if (citem == null) return;

            // The dialog gets the bound object itself, so its edits are visible through
            // bsScheduler.
            Scheduler ScItem = (Scheduler)this.bsScheduler.Current;
            // FTask edits the bound object in place. After OK, the bindings and the calendar text
            // are refreshed from it.
            using (FTask f = new FTask(ScItem, dsGlobalData))
            {
                if (f.ShowDialog(this) != DialogResult.OK) return;
            }

            this.bsScheduler.ResetBindings(false);
            // The colour is refreshed in case the dialog changed the type or status.
            CheckTask(ScItem, citem);
            citem.Text = ScItem.Name;
            this.cScheduler.Refresh();
        }
        /// <summary>
        /// Opens the task dialog for the double-clicked item, found by the ID in its Tag.
        /// </summary>
        private void cScheduler_ItemDoubleClick(object sender, CalendarItemEventArgs e)
        {
            int.TryParse(e.Item.Tag?.ToString(), out int CurrentID);
            if (CurrentID == 0) return;

            Scheduler scheduler = bsScheduler.List.OfType<Scheduler>().ToList().Find(f => f.ID == CurrentID);
            if (scheduler == null) return;

            // The task is found by ID without moving bsScheduler.Position, so the detail labels
            // may keep showing another task.
            using (FTask f = new FTask(scheduler, dsGlobalData))
            {
                // The dialog is shown without an owner, unlike the other FTask calls.
                if (f.ShowDialog() != DialogResult.OK) return;
            }

            this.bsScheduler.ResetBindings(false);
            e.Item.Text = scheduler.Name;
            this.cScheduler.Refresh();
        }
        /// <summary>
        /// Menu-driven delete, which also removes the item from the calendar itself.
        /// </summary>
        private void tsmiRemoveTask_Click(object sender, EventArgs e)
        {
            CalendarItem citem = GetCurrentTask();
            if (citem == null) return;

            if (MessageBox.Show("Вы действительно хотите удалить задачу?", "Удаление задачи", MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
                return;

            Scheduler scheduler = (Scheduler)this.bsScheduler.Current;

            scheduler.Status = (int)ETaskStatus.Delete;
            // Nothing is removed from the calendar or the list unless the status save succeeds.
            if (scheduler.UpdateTaskStatusType() == false) return;
            // This path does not come from the calendar's own delete, so the item has to be
            // removed here.
            this.cScheduler.Items.Remove(citem);

            AddRecord($"Пользователь удалил задачу: {scheduler.Name}", ELogStatus.Information, "TeltaRex Commerce");
            this.bsScheduler.Remove(scheduler);
        }
        /// <summary>
        /// Shared by the three type menu items, which differ only in their Tag.
        /// </summary>
        private void ChangeTaskType_Click(object sender, EventArgs e)
        {
            CalendarItem citem = GetCurrentTask();
            if (citem == null) return;

            // The cast holds because this handler is wired only to ToolStripMenuItem instances.
            ToolStripMenuItem menuItem = (ToolStripMenuItem)sender;

            // The menu item's Tag holds the type number (1 to 3 in the designer). A missing or
            // non-numeric Tag parses to 0 and is ignored.
            int.TryParse(menuItem.Tag?.ToString(), out int NewType);
            if (NewType == 0) return;

            Scheduler scheduler = (Scheduler)this.bsScheduler.Current;
            scheduler.TypeID = NewType;
            // The new type is saved through UpdateTaskStatusType, the same method that saves the
            // status.
            if (scheduler.UpdateTaskStatusType() == false) return;

            CheckTask(scheduler, citem);
            AddRecord($"Пользователь изменил тип задачи: {scheduler.Name} на {menuItem.Text}", ELogStatus.Information, "TeltaRex Commerce");
            this.cScheduler.Refresh();
        }



        #region Разметка формы

        /// <summary>
        /// Holds cmsMain and is disposed in Dispose.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// Column 0 holds the month view across both rows, and column 1 holds the calendar panel
        /// above the details grid.
        /// </summary>
        private System.Windows.Forms.TableLayoutPanel tlpMain;
        /// <summary>
        /// Its selection decides which dates' tasks are loaded.
        /// </summary>
        private WindowsFormsCalendar.MonthView mvCalendar;
        private WindowsFormsCalendar.Calendar cScheduler;
        /// <summary>
        /// Attached to cScheduler as its right-click menu. It is rebuilt for the selection in
        /// cmsMain_Opening.
        /// </summary>
        private System.Windows.Forms.ContextMenuStrip cmsMain;
        private System.Windows.Forms.ToolStripMenuItem tsmiRemoveTask;
        private System.Windows.Forms.ToolStripMenuItem tsmiAddTask;
        private System.Windows.Forms.ToolStripMenuItem tsmiEditTask;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem1;
        /// <summary>
        /// Four columns pair each caption label with its value label for name, description,
        /// employee, partner and table.
        /// </summary>
        private System.Windows.Forms.TableLayoutPanel tlpDetails;
        private System.Windows.Forms.Label lblTaskName;
        private System.Windows.Forms.Label lblTaskDescription;
        private System.Windows.Forms.Label lblTaskName_string;
        private System.Windows.Forms.Label lblTaskDescription_string;
        private System.Windows.Forms.Label lblTaskEmployee;
        private System.Windows.Forms.Label lblTaskEmployee_string;
        /// <summary>
        /// Its three sub-items carry Tag values "1", "2" and "3", which ChangeTaskType_Click reads
        /// as the new type.
        /// </summary>
        private System.Windows.Forms.ToolStripMenuItem tsmiTaskType;
        private System.Windows.Forms.ToolStripMenuItem tsmiTypeImportant;
        private System.Windows.Forms.ToolStripMenuItem tsmiTaskInformation;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem2;
        private System.Windows.Forms.ToolStripMenuItem tsmiTaskDone;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem3;
        private System.Windows.Forms.ToolStripMenuItem tsmiTaskBasic;
        private System.Windows.Forms.ToolStrip tsMain;
        /// <summary>
        /// Starts checked, matching the 200-pixel first column that the designer sets.
        /// </summary>
        private System.Windows.Forms.ToolStripButton tsbCalendarVisible;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripButton tsbNewTask;
        private System.Windows.Forms.Label lblTaskPartner;
        private System.Windows.Forms.Label lblPartner;
        private System.Windows.Forms.Panel pScheduler;
        private System.Windows.Forms.Label lblTaskTable;
        private System.Windows.Forms.Label lblTable;

        /// <summary>
        /// Disposes the container components, then lets the base Form dispose its controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the layout: a toolbar on top and tlpMain filling the rest of an 800 by 510 client
        /// area. It also subscribes each event handler above to its control, and no other code in
        /// the file subscribes them.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FScheduler));
            this.tlpMain = new System.Windows.Forms.TableLayoutPanel();
            this.mvCalendar = new WindowsFormsCalendar.MonthView();
            this.tlpDetails = new System.Windows.Forms.TableLayoutPanel();
            this.lblTaskPartner = new System.Windows.Forms.Label();
            this.lblTaskEmployee = new System.Windows.Forms.Label();
            this.lblTaskEmployee_string = new System.Windows.Forms.Label();
            this.lblTaskName = new System.Windows.Forms.Label();
            this.lblTaskDescription = new System.Windows.Forms.Label();
            this.lblTaskName_string = new System.Windows.Forms.Label();
            this.lblTaskDescription_string = new System.Windows.Forms.Label();
            this.lblPartner = new System.Windows.Forms.Label();
            this.pScheduler = new System.Windows.Forms.Panel();
            this.cScheduler = new WindowsFormsCalendar.Calendar();
            this.cmsMain = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.tsmiAddTask = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiEditTask = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem3 = new System.Windows.Forms.ToolStripSeparator();
            this.tsmiTaskDone = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem1 = new System.Windows.Forms.ToolStripSeparator();
            this.tsmiTaskType = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiTaskBasic = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiTypeImportant = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiTaskInformation = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem2 = new System.Windows.Forms.ToolStripSeparator();
            this.tsmiRemoveTask = new System.Windows.Forms.ToolStripMenuItem();
            this.tsMain = new System.Windows.Forms.ToolStrip();
            this.tsbCalendarVisible = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.tsbNewTask = new System.Windows.Forms.ToolStripButton();
            this.lblTable = new System.Windows.Forms.Label();
            this.lblTaskTable = new System.Windows.Forms.Label();
            this.tlpMain.SuspendLayout();
            this.tlpDetails.SuspendLayout();
            this.pScheduler.SuspendLayout();
            this.cmsMain.SuspendLayout();
            this.tsMain.SuspendLayout();
            this.SuspendLayout();
            // 
            // tlpMain
            // 
            this.tlpMain.ColumnCount = 2;
            this.tlpMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 200F));
            this.tlpMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpMain.Controls.Add(this.mvCalendar, 0, 0);
            this.tlpMain.Controls.Add(this.tlpDetails, 1, 1);
            this.tlpMain.Controls.Add(this.pScheduler, 1, 0);
            this.tlpMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tlpMain.Location = new System.Drawing.Point(0, 31);
            this.tlpMain.Margin = new System.Windows.Forms.Padding(0);
            this.tlpMain.Name = "tlpMain";
            this.tlpMain.RowCount = 2;
            this.tlpMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 91F));
            this.tlpMain.Size = new System.Drawing.Size(800, 479);
            this.tlpMain.TabIndex = 0;
            // 
            // mvCalendar
            // 
            this.mvCalendar.ArrowsColor = System.Drawing.SystemColors.Window;
            this.mvCalendar.ArrowsSelectedColor = System.Drawing.Color.Gold;
            this.mvCalendar.DayBackgroundColor = System.Drawing.Color.Empty;
            this.mvCalendar.DayGrayedText = System.Drawing.SystemColors.GrayText;
            this.mvCalendar.DaySelectedBackgroundColor = System.Drawing.SystemColors.Highlight;
            this.mvCalendar.DaySelectedColor = System.Drawing.SystemColors.WindowText;
            this.mvCalendar.DaySelectedTextColor = System.Drawing.SystemColors.HighlightText;
            this.mvCalendar.Dock = System.Windows.Forms.DockStyle.Fill;
            this.mvCalendar.FirstDayOfWeek = System.DayOfWeek.Monday;
            this.mvCalendar.ItemPadding = new System.Windows.Forms.Padding(2);
            this.mvCalendar.Location = new System.Drawing.Point(0, 0);
            this.mvCalendar.Margin = new System.Windows.Forms.Padding(0);
            this.mvCalendar.MonthTitleColor = System.Drawing.SystemColors.ActiveCaption;
            this.mvCalendar.MonthTitleColorInactive = System.Drawing.SystemColors.InactiveCaption;
            this.mvCalendar.MonthTitleTextColor = System.Drawing.SystemColors.ActiveCaptionText;
            this.mvCalendar.MonthTitleTextColorInactive = System.Drawing.SystemColors.InactiveCaptionText;
            this.mvCalendar.Name = "mvCalendar";
            this.tlpMain.SetRowSpan(this.mvCalendar, 2);
            this.mvCalendar.Size = new System.Drawing.Size(200, 479);
            this.mvCalendar.TabIndex = 0;
            this.mvCalendar.TodayBorderColor = System.Drawing.Color.Maroon;
            this.mvCalendar.SelectionChanged += new System.EventHandler(this.mvCalendar_SelectionChanged);
            // 
            // tlpDetails
            // 
            this.tlpDetails.ColumnCount = 4;
            this.tlpDetails.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 100F));
            this.tlpDetails.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 70F));
            this.tlpDetails.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 100F));
            this.tlpDetails.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 30F));
            this.tlpDetails.Controls.Add(this.lblTaskTable, 3, 2);
            this.tlpDetails.Controls.Add(this.lblTable, 0, 2);
            this.tlpDetails.Controls.Add(this.lblTaskPartner, 3, 1);
            this.tlpDetails.Controls.Add(this.lblTaskEmployee, 3, 0);
            this.tlpDetails.Controls.Add(this.lblTaskEmployee_string, 2, 0);
            this.tlpDetails.Controls.Add(this.lblTaskName, 1, 0);
            this.tlpDetails.Controls.Add(this.lblTaskDescription, 1, 1);
            this.tlpDetails.Controls.Add(this.lblTaskName_string, 0, 0);
            this.tlpDetails.Controls.Add(this.lblTaskDescription_string, 0, 1);
            this.tlpDetails.Controls.Add(this.lblPartner, 2, 1);
            this.tlpDetails.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tlpDetails.Location = new System.Drawing.Point(203, 391);
            this.tlpDetails.Name = "tlpDetails";
            this.tlpDetails.RowCount = 4;
            this.tlpDetails.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tlpDetails.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 22F));
            this.tlpDetails.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 22F));
            this.tlpDetails.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpDetails.Size = new System.Drawing.Size(594, 85);
            this.tlpDetails.TabIndex = 2;
            // 
            // lblTaskPartner
            // 
            this.lblTaskPartner.AutoSize = true;
            this.lblTaskPartner.BackColor = System.Drawing.Color.WhiteSmoke;
            this.lblTaskPartner.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lblTaskPartner.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblTaskPartner.Font = new System.Drawing.Font("Verdana", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.lblTaskPartner.Location = new System.Drawing.Point(475, 22);
            this.lblTaskPartner.Margin = new System.Windows.Forms.Padding(0, 2, 0, 0);
            this.lblTaskPartner.Name = "lblTaskPartner";
            this.lblTaskPartner.Size = new System.Drawing.Size(119, 20);
            this.lblTaskPartner.TabIndex = 7;
            this.lblTaskPartner.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblTaskEmployee
            // 
            this.lblTaskEmployee.AutoSize = true;
            this.lblTaskEmployee.BackColor = System.Drawing.Color.WhiteSmoke;
            this.lblTaskEmployee.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lblTaskEmployee.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblTaskEmployee.Font = new System.Drawing.Font("Verdana", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.lblTaskEmployee.Location = new System.Drawing.Point(475, 0);
            this.lblTaskEmployee.Margin = new System.Windows.Forms.Padding(0);
            this.lblTaskEmployee.Name = "lblTaskEmployee";
            this.lblTaskEmployee.Size = new System.Drawing.Size(119, 20);
            this.lblTaskEmployee.TabIndex = 5;
            this.lblTaskEmployee.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblTaskEmployee_string
            // 
            this.lblTaskEmployee_string.AutoSize = true;
            this.lblTaskEmployee_string.BackColor = System.Drawing.SystemColors.GradientInactiveCaption;
            this.lblTaskEmployee_string.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lblTaskEmployee_string.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblTaskEmployee_string.Font = new System.Drawing.Font("Verdana", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.lblTaskEmployee_string.Location = new System.Drawing.Point(375, 0);
            this.lblTaskEmployee_string.Margin = new System.Windows.Forms.Padding(0);
            this.lblTaskEmployee_string.Name = "lblTaskEmployee_string";
            this.lblTaskEmployee_string.Size = new System.Drawing.Size(100, 20);
            this.lblTaskEmployee_string.TabIndex = 4;
            this.lblTaskEmployee_string.Text = "Сотрудник:";
            this.lblTaskEmployee_string.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblTaskName
            // 
            this.lblTaskName.AutoSize = true;
            this.lblTaskName.BackColor = System.Drawing.Color.WhiteSmoke;
            this.lblTaskName.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lblTaskName.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblTaskName.Font = new System.Drawing.Font("Verdana", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.lblTaskName.Location = new System.Drawing.Point(100, 0);
            this.lblTaskName.Margin = new System.Windows.Forms.Padding(0);
            this.lblTaskName.Name = "lblTaskName";
            this.lblTaskName.Size = new System.Drawing.Size(275, 20);
            this.lblTaskName.TabIndex = 0;
            this.lblTaskName.Text = "Не выбрана";
            this.lblTaskName.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblTaskDescription
            // 
            this.lblTaskDescription.AutoSize = true;
            this.lblTaskDescription.BackColor = System.Drawing.Color.WhiteSmoke;
            this.lblTaskDescription.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lblTaskDescription.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblTaskDescription.Font = new System.Drawing.Font("Verdana", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.lblTaskDescription.Location = new System.Drawing.Point(100, 22);
            this.lblTaskDescription.Margin = new System.Windows.Forms.Padding(0, 2, 0, 0);
            this.lblTaskDescription.Name = "lblTaskDescription";
            this.tlpDetails.SetRowSpan(this.lblTaskDescription, 3);
            this.lblTaskDescription.Size = new System.Drawing.Size(275, 63);
            this.lblTaskDescription.TabIndex = 1;
            // 
            // lblTaskName_string
            // 
            this.lblTaskName_string.AutoSize = true;
            this.lblTaskName_string.BackColor = System.Drawing.SystemColors.GradientInactiveCaption;
            this.lblTaskName_string.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lblTaskName_string.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblTaskName_string.Font = new System.Drawing.Font("Verdana", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.lblTaskName_string.Location = new System.Drawing.Point(0, 0);
            this.lblTaskName_string.Margin = new System.Windows.Forms.Padding(0);
            this.lblTaskName_string.Name = "lblTaskName_string";
            this.lblTaskName_string.Size = new System.Drawing.Size(100, 20);
            this.lblTaskName_string.TabIndex = 2;
            this.lblTaskName_string.Text = "Задача:";
            this.lblTaskName_string.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblTaskDescription_string
            // 
            this.lblTaskDescription_string.AutoSize = true;
            this.lblTaskDescription_string.BackColor = System.Drawing.SystemColors.GradientInactiveCaption;
            this.lblTaskDescription_string.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lblTaskDescription_string.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblTaskDescription_string.Font = new System.Drawing.Font("Verdana", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.lblTaskDescription_string.Location = new System.Drawing.Point(0, 22);
            this.lblTaskDescription_string.Margin = new System.Windows.Forms.Padding(0, 2, 0, 0);
            this.lblTaskDescription_string.Name = "lblTaskDescription_string";
            this.tlpDetails.SetRowSpan(this.lblTaskDescription_string, 3);
            this.lblTaskDescription_string.Size = new System.Drawing.Size(100, 63);
            this.lblTaskDescription_string.TabIndex = 3;
            this.lblTaskDescription_string.Text = "Описание:";
            this.lblTaskDescription_string.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // lblPartner
            // 
            this.lblPartner.AutoSize = true;
            this.lblPartner.BackColor = System.Drawing.SystemColors.GradientInactiveCaption;
            this.lblPartner.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lblPartner.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblPartner.Font = new System.Drawing.Font("Verdana", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.lblPartner.Location = new System.Drawing.Point(375, 22);
            this.lblPartner.Margin = new System.Windows.Forms.Padding(0, 2, 0, 0);
            this.lblPartner.Name = "lblPartner";
            this.lblPartner.Size = new System.Drawing.Size(100, 20);
            this.lblPartner.TabIndex = 6;
            this.lblPartner.Text = "Партнёр:";
            this.lblPartner.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // pScheduler
            // 
            this.pScheduler.Controls.Add(this.cScheduler);
            this.pScheduler.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pScheduler.Location = new System.Drawing.Point(200, 0);
            this.pScheduler.Margin = new System.Windows.Forms.Padding(0);
            this.pScheduler.Name = "pScheduler";
            this.pScheduler.Size = new System.Drawing.Size(600, 388);
            this.pScheduler.TabIndex = 3;
            // 
            // cScheduler
            // 
            this.cScheduler.AutoScroll = true;
            this.cScheduler.AutoScrollMargin = new System.Drawing.Size(20, 20);
            this.cScheduler.CalendarTimeFormat = WindowsFormsCalendar.CalendarTimeFormat.TwentyFourHour;
            this.cScheduler.ContextMenuStrip = this.cmsMain;
            this.cScheduler.Dock = System.Windows.Forms.DockStyle.Fill;
            this.cScheduler.FirstDayOfWeek = System.DayOfWeek.Monday;
            this.cScheduler.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.cScheduler.ItemsBackgroundColor = System.Drawing.Color.RoyalBlue;
            this.cScheduler.ItemsFont = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.cScheduler.ItemsForeColor = System.Drawing.Color.Black;
            this.cScheduler.ItemsTimeFormat = "HH:mm";
            this.cScheduler.Location = new System.Drawing.Point(0, 0);
            this.cScheduler.Margin = new System.Windows.Forms.Padding(0);
            this.cScheduler.Name = "cScheduler";
            this.cScheduler.Scrollbars = (WindowsFormsCalendar.CalendarScrollBars)2;
            this.cScheduler.Size = new System.Drawing.Size(600, 388);
            this.cScheduler.TabIndex = 1;
            this.cScheduler.LoadItems += new WindowsFormsCalendar.Calendar.CalendarLoadEventHandler(this.cScheduler_LoadItems);
            this.cScheduler.ItemCreated += new WindowsFormsCalendar.Calendar.CalendarItemCancelEventHandler(this.cScheduler_ItemCreated);
            this.cScheduler.ItemDeleting += new WindowsFormsCalendar.Calendar.CalendarItemCancelEventHandler(this.cScheduler_ItemDeleting);
            this.cScheduler.ItemTextEdited += new WindowsFormsCalendar.Calendar.CalendarItemCancelEventHandler(this.cScheduler_ItemTextEdited);
            this.cScheduler.ItemDatesChanged += new WindowsFormsCalendar.Calendar.CalendarItemEventHandler(this.cScheduler_ItemDatesChanged);
            this.cScheduler.ItemClick += new WindowsFormsCalendar.Calendar.CalendarItemEventHandler(this.cScheduler_ItemClick);
            this.cScheduler.ItemDoubleClick += new WindowsFormsCalendar.Calendar.CalendarItemEventHandler(this.cScheduler_ItemDoubleClick);
            // 
            // cmsMain
            // 
            this.cmsMain.ImageScalingSize = new System.Drawing.Size(20, 20);
            this.cmsMain.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmiAddTask,
            this.tsmiEditTask,
            this.toolStripMenuItem3,
            this.tsmiTaskDone,
            this.toolStripMenuItem1,
            this.tsmiTaskType,
            this.toolStripMenuItem2,
            this.tsmiRemoveTask});
            this.cmsMain.Name = "cmsMain";
            this.cmsMain.Size = new System.Drawing.Size(179, 152);
            this.cmsMain.Opening += new System.ComponentModel.CancelEventHandler(this.cmsMain_Opening);
            // 
            // tsmiAddTask
            // 
            this.tsmiAddTask.Image = global::LorbeTor.Properties.Resources.Add24;
            this.tsmiAddTask.Name = "tsmiAddTask";
            this.tsmiAddTask.Size = new System.Drawing.Size(178, 26);
            this.tsmiAddTask.Text = "Новая задача";
            this.tsmiAddTask.Click += new System.EventHandler(this.NewTask_Click);
            // 
            // tsmiEditTask
            // 
            this.tsmiEditTask.Image = global::LorbeTor.Properties.Resources.DocumentEdit;
            this.tsmiEditTask.Name = "tsmiEditTask";
            this.tsmiEditTask.Size = new System.Drawing.Size(178, 26);
            this.tsmiEditTask.Text = "Изменить задачу";
            this.tsmiEditTask.Click += new System.EventHandler(this.EditTask_Click);
            // 
            // toolStripMenuItem3
            // 
            this.toolStripMenuItem3.Name = "toolStripMenuItem3";
            this.toolStripMenuItem3.Size = new System.Drawing.Size(175, 6);
            // 
            // tsmiTaskDone
            // 
            this.tsmiTaskDone.Name = "tsmiTaskDone";
            this.tsmiTaskDone.Size = new System.Drawing.Size(178, 26);
            this.tsmiTaskDone.Text = "Завершить задачу";
            this.tsmiTaskDone.Click += new System.EventHandler(this.tsmiStatus_Click);
            // 
            // toolStripMenuItem1
            // 
            this.toolStripMenuItem1.Name = "toolStripMenuItem1";
            this.toolStripMenuItem1.Size = new System.Drawing.Size(175, 6);
            // 
            // tsmiTaskType
            // 
            this.tsmiTaskType.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmiTaskBasic,
            this.tsmiTypeImportant,
            this.tsmiTaskInformation});
            this.tsmiTaskType.Image = global::LorbeTor.Properties.Resources.Options;
            this.tsmiTaskType.Name = "tsmiTaskType";
            this.tsmiTaskType.Size = new System.Drawing.Size(178, 26);
            this.tsmiTaskType.Text = "Тип";
            // 
            // tsmiTaskBasic
            // 
            this.tsmiTaskBasic.Name = "tsmiTaskBasic";
            this.tsmiTaskBasic.Size = new System.Drawing.Size(148, 22);
            this.tsmiTaskBasic.Tag = "1";
            this.tsmiTaskBasic.Text = "Обычная";
            this.tsmiTaskBasic.Click += new System.EventHandler(this.ChangeTaskType_Click);
            // 
            // tsmiTypeImportant
            // 
            this.tsmiTypeImportant.Image = global::LorbeTor.Properties.Resources.FavoritesDarkOrange48;
            this.tsmiTypeImportant.Name = "tsmiTypeImportant";
            this.tsmiTypeImportant.Size = new System.Drawing.Size(148, 22);
            this.tsmiTypeImportant.Tag = "2";
            this.tsmiTypeImportant.Text = "Важная";
            this.tsmiTypeImportant.Click += new System.EventHandler(this.ChangeTaskType_Click);
            // 
            // tsmiTaskInformation
            // 
            this.tsmiTaskInformation.Image = global::LorbeTor.Properties.Resources.btnAbout;
            this.tsmiTaskInformation.Name = "tsmiTaskInformation";
            this.tsmiTaskInformation.Size = new System.Drawing.Size(148, 22);
            this.tsmiTaskInformation.Tag = "3";
            this.tsmiTaskInformation.Text = "Информация";
            this.tsmiTaskInformation.Click += new System.EventHandler(this.ChangeTaskType_Click);
            // 
            // toolStripMenuItem2
            // 
            this.toolStripMenuItem2.Name = "toolStripMenuItem2";
            this.toolStripMenuItem2.Size = new System.Drawing.Size(175, 6);
            // 
            // tsmiRemoveTask
            // 
            this.tsmiRemoveTask.Image = global::LorbeTor.Properties.Resources.ClearTable;
            this.tsmiRemoveTask.Name = "tsmiRemoveTask";
            this.tsmiRemoveTask.Size = new System.Drawing.Size(178, 26);
            this.tsmiRemoveTask.Text = "Удалить задачу";
            this.tsmiRemoveTask.Click += new System.EventHandler(this.tsmiRemoveTask_Click);
            // 
            // tsMain
            // 
            this.tsMain.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.tsMain.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.tsMain.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsbCalendarVisible,
            this.toolStripSeparator1,
            this.tsbNewTask});
            this.tsMain.Location = new System.Drawing.Point(0, 0);
            this.tsMain.Name = "tsMain";
            this.tsMain.RenderMode = System.Windows.Forms.ToolStripRenderMode.System;
            this.tsMain.Size = new System.Drawing.Size(800, 31);
            this.tsMain.TabIndex = 1;
            this.tsMain.Text = "toolStrip1";
            // 
            // tsbCalendarVisible
            // 
            this.tsbCalendarVisible.Checked = true;
            this.tsbCalendarVisible.CheckOnClick = true;
            this.tsbCalendarVisible.CheckState = System.Windows.Forms.CheckState.Checked;
            this.tsbCalendarVisible.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.tsbCalendarVisible.Image = ((System.Drawing.Image)(resources.GetObject("tsbCalendarVisible.Image")));
            this.tsbCalendarVisible.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbCalendarVisible.Name = "tsbCalendarVisible";
            this.tsbCalendarVisible.Size = new System.Drawing.Size(69, 28);
            this.tsbCalendarVisible.Text = "Календарь";
            this.tsbCalendarVisible.ToolTipText = "Календарь скрыть\\показать";
            this.tsbCalendarVisible.Click += new System.EventHandler(this.tsbCalendarVisible_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(6, 31);
            // 
            // tsbNewTask
            // 
            this.tsbNewTask.Image = global::LorbeTor.Properties.Resources.Add24;
            this.tsbNewTask.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.tsbNewTask.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbNewTask.Name = "tsbNewTask";
            this.tsbNewTask.Size = new System.Drawing.Size(108, 28);
            this.tsbNewTask.Text = "Новая задача";
            this.tsbNewTask.Click += new System.EventHandler(this.NewTask_Click);
            // 
            // lblTable
            // 
            this.lblTable.AutoSize = true;
            this.lblTable.BackColor = System.Drawing.SystemColors.GradientInactiveCaption;
            this.lblTable.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lblTable.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblTable.Font = new System.Drawing.Font("Verdana", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.lblTable.Location = new System.Drawing.Point(375, 44);
            this.lblTable.Margin = new System.Windows.Forms.Padding(0, 2, 0, 0);
            this.lblTable.Name = "lblTable";
            this.lblTable.Size = new System.Drawing.Size(100, 20);
            this.lblTable.TabIndex = 8;
            this.lblTable.Text = "Стол:";
            this.lblTable.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblTaskTable
            // 
            this.lblTaskTable.AutoSize = true;
            this.lblTaskTable.BackColor = System.Drawing.Color.WhiteSmoke;
            this.lblTaskTable.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lblTaskTable.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblTaskTable.Font = new System.Drawing.Font("Verdana", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.lblTaskTable.Location = new System.Drawing.Point(475, 44);
            this.lblTaskTable.Margin = new System.Windows.Forms.Padding(0, 2, 0, 0);
            this.lblTaskTable.Name = "lblTaskTable";
            this.lblTaskTable.Size = new System.Drawing.Size(119, 20);
            this.lblTaskTable.TabIndex = 9;
            this.lblTaskTable.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // FScheduler
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(800, 510);
            this.Controls.Add(this.tlpMain);
            this.Controls.Add(this.tsMain);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.KeyPreview = true;
            this.Name = "FScheduler";
            this.Text = "Планировщик";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FScheduler_FormClosing);
            this.Load += new System.EventHandler(this.FScheduler_Load);
            this.tlpMain.ResumeLayout(false);
            this.tlpDetails.ResumeLayout(false);
            this.tlpDetails.PerformLayout();
            this.pScheduler.ResumeLayout(false);
            this.cmsMain.ResumeLayout(false);
            this.tsMain.ResumeLayout(false);
            this.tsMain.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
