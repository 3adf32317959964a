/*
 * Handles the main form's ribbon tab changes, palette switching, a timer that shows replication
 * status, and menu and ribbon clicks that open other forms. Modal dialogs are created in using
 * blocks so each is disposed when ShowDialog returns. Embedded pages are made non-top-level,
 * borderless, docked to fill and visible, then passed to ShowPage. The tab handler keeps a step
 * counter in the easterEgg field between events, so its result depends on the order of earlier tab
 * selections.
 */
namespace LormeVan
{
    using System;
    using System.Drawing;
    using System.Linq;
    using System.Net.Http;
    using System.Windows.Forms;
    using LormeVan.BusinesLogic;
    using LormeVan.Database;
    using LormeVan.UI;
    using LormeVan.TeltaRex.Modules.ManagerScales;
    using LormeVan.Resources;
    using CylaRen;
    using IxvaTo;
    using LormeVan.DeviceManager.BarcodeInput_v2;

    public partial class FMain_v2 : Krypton.Toolkit.KryptonForm
    {
        #region [+] EasterEgg ...

        /// <summary>
        /// Advances easterEgg by one only when the newly selected tab is the one expected for the
        /// current step. The expected order is Favourites, Common, Operations, Edit, Modules,
        /// Reports, Plugins, then back through Reports, Modules, Edit, Operations, Common and
        /// Favourites, which is thirteen selections. For example, at step 6 choosing Plugins sets
        /// 7, while choosing Common falls through to the reset at the end.
        /// </summary>
        private void kbMain_SelectedTabChanged(object sender, EventArgs e)
        {
            // With no tab selected the sequence starts over.
            if (this.kbMain.SelectedTab == null)
            {
                this.easterEgg = 0;
                return;
            }

            if (this.easterEgg == 0 && this.kbMain.SelectedTab == this.tsmiFavourites)
            {
                this.easterEgg++;
                return;
            }

            if (this.easterEgg == 1 && this.kbMain.SelectedTab == this.tsmiCommon)
            {
                this.easterEgg++;
                return;
            }

            if (this.easterEgg == 2 && this.kbMain.SelectedTab == this.tsmiOperations)
            {
                this.easterEgg++;
                return;
            }

            if (this.easterEgg == 3 && this.kbMain.SelectedTab == this.tsmiEdit)
            {
                this.easterEgg++;
                return;
            }

            if (this.easterEgg == 4 && this.kbMain.SelectedTab == this.tsmiModules)
            {
                this.easterEgg++;
                return;
            }

            if (this.easterEgg == 5 && this.kbMain.SelectedTab == this.tsmiReports)
            {
                this.easterEgg++;
                return;
            }

            if (this.easterEgg == 6 && this.kbMain.SelectedTab == this.tsmiPlugins)
            {
                this.easterEgg++;
                return;
            }

            // From step 7 on, the tabs are expected in reverse order, so Reports and Modules each
            // count twice in the full sequence.
            if (this.easterEgg == 7 && this.kbMain.SelectedTab == this.tsmiReports)
            {
                this.easterEgg++;
                return;
            }

            if (this.easterEgg == 8 && this.kbMain.SelectedTab == this.tsmiModules)
            {
                this.easterEgg++;
                return;
            }

            if (this.easterEgg == 9 && this.kbMain.SelectedTab == this.tsmiEdit)
            {
                this.easterEgg++;
                return;
            }

            if (this.easterEgg == 10 && this.kbMain.SelectedTab == this.tsmiOperations)
            {
                this.easterEgg++;
                return;
            }

            if (this.easterEgg == 11 && this.kbMain.SelectedTab == this.tsmiCommon)
            {
                this.easterEgg++;
                return;
            }

            if (this.easterEgg == 12 && this.kbMain.SelectedTab == this.tsmiFavourites)
            {
                // Reached only at step 12; closing the question with any answer other than Yes
                // resets the counter.
                DialogResult dr = MessageBox.Show(this, Lang.ВыНаверноеУсталиНеХотитеЛиОтдохнутьИСыгратьВИгру, Lang.Устали, MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                if (dr != DialogResult.Yes)
                {
                    this.easterEgg = 0;
                    return;
                }

                // The form is shown modeless and is not disposed here; the counter is reset, so
                // the whole sequence must be repeated to show it again.
                var form = new FEasterEgg();
                form.Show();

                this.easterEgg = 0;
                return;
            }

            // A tab that breaks the sequence is not counted as a new first step, even if it is
            // Favourites; the user must leave that tab and select it again.
            easterEgg = 0;
        }

        #endregion

        #region [+] Смена стилей ...

        /// <summary>
        /// Each style item only sets kbMain.PaletteMode; the palette chosen does not follow the
        /// item's name, for example the White item selects SparkleBiscay.
        /// </summary>
        private void tsmiStyleWhite_Click(object sender, EventArgs e)
        {
            kbMain.PaletteMode = Krypton.Toolkit.PaletteMode.SparkleBiscay;
        }

        private void tsmiStyleBlack_Click(object sender, EventArgs e)
        {
            kbMain.PaletteMode = Krypton.Toolkit.PaletteMode.SparkleBlue;
        }

        private void tsmiStyleBlue_Click(object sender, EventArgs e)
        {
            kbMain.PaletteMode = Krypton.Toolkit.PaletteMode.Office2010Black;
        }

        #endregion

        /// <summary>
        /// Nothing changes when GetLastSync returns false. The age is measured in whole elapsed
        /// days: under 24 hours gives green, 24 to 48 hours orange, anything longer red. For
        /// example, a last sync 30 hours ago gives Days equal to 1 and an orange light.
        /// </summary>
        private void tReplicationControl_Tick(object sender, EventArgs e)
        {
            if (!DatabaseManager.Get().GetLastSync(out DateTime dt, out int _))
                return;

            var ds = DateTime.Now.Subtract(dt);

            if (ds.Days == 0)
                tsslReplicationStatus.Image = Properties.Resources.LightGreen16;
            else
            {
                if (ds.Days == 1)
                    tsslReplicationStatus.Image = Properties.Resources.LightOrange16;
                else
                    tsslReplicationStatus.Image = Properties.Resources.LightRed16;
            }

            // The label becomes visible only after the first successful read, and its text and
            // tooltip are refreshed on every successful tick.
            tsslReplicationStatus.Visible = true;
            tsslReplicationStatus.Text = string.Format(Lang.ОбменПоследнийСинх, dt);
            tsslReplicationStatus.ToolTipText = string.Format(Lang.ПоследняяСинхронизацияБыла, dt);
        }
        private void tsmiNotes_Click(object sender, EventArgs e)
        {
            using (FNotesEdit frm = new FNotesEdit())
                frm.ShowDialog(this);
        }

        private void tsslDatabase_Click(object sender, EventArgs e)
        {
            using (FDatabaseCheck frm = new FDatabaseCheck())
                frm.ShowDialog(this);
        }

        /// <summary>
        /// If ChangeFavourites returns true the click goes no further. Nothing happens either if an
        /// open form is named "FShopStatic".
        /// </summary>
        private void tsmiServiceReport_Click(object sender, EventArgs e)
        {
            if (ChangeFavourites(sender))
                return;

            if (Application.OpenForms.Cast<Form>().Any(form => form.Name == "FShopStatic"))
                return;

            // The cast throws InvalidCastException if the handler is raised by anything other than
            // a KryptonRibbonGroupButton; the page title joins the button's two text lines with a
            // space.
            var kryptonRibbonGroupButton = (Krypton.Ribbon.KryptonRibbonGroupButton)sender;

            // The role check runs after the favourites and open-form checks, so only actually
            // opening the report requires the ERoleName.Собственник role.
            if (!RequestAccess(ERoleName.Собственник))
                return;

            var fShopStatic = new FServiceReportFilter
            {
                TopLevel = false,
                FormBorderStyle = FormBorderStyle.None,
                Dock = DockStyle.Fill,
                Text = kryptonRibbonGroupButton.TextLine1 + " " + kryptonRibbonGroupButton.TextLine2,
                Visible = true
            };

            ShowPage(fShopStatic);
        }

        private void tsmiScalesManager_Click(object sender, EventArgs e)
        {
            using (LoadScales frm = new LoadScales())
                frm.ShowDialog(this);
        }

        /// <summary>
        /// A new embedded instance is created on every click, with no open-form or role check.
        /// </summary>
        private void tsmiVETIS_Click(object sender, EventArgs e)
        {
            var frm = new FVetis()
            {
                TopLevel = false,
                FormBorderStyle = FormBorderStyle.None,
                Dock = DockStyle.Fill,
                Visible = true
            };

            ShowPage(frm);
        }
        /// <summary>
        /// Any exception from starting "calc" is caught and reported to the user as a warning
        /// instead of being rethrown.
        /// </summary>
        private void bsaCalc_Click(object sender, EventArgs e)
        {
            try
            {
                System.Diagnostics.Process.Start("calc");
            }
            catch
            {
                UI.MessageExtra.ShowWarning(this, "Не удалось запустить калькулятор", "Калькулятор не установлен", "Попробуйте скачать и установить калькулятор по <a href=\"https://apps.microsoft.com/detail/windows-calculator/9WZDNCRFHVN5\">этой ссылке (Microsoft Store)</a>.", "");
            }
        }

        private void tsmiDocIN_Click(object sender, EventArgs e)
        {
            OpenFormEDO();
        }

        private void tsmiTrueAPI_Click(object sender, EventArgs e)
        {
            OpenFormChZ();
        }

        /// <summary>
        /// Shared by tsmiTrueAPI and kcmGisMT. A second instance is refused by matching the form
        /// Name and logging a warning.
        /// </summary>
        private void OpenFormChZ()
        {
            if (Application.OpenForms.Cast<Form>().Any(form => form.Name == "fChestnyZnak"))
            {
                AppLogs.MessageLog(Lang.ДаннаяФормаУжеОткрытаВПрограмме, ELogStatus.Warning, true);
                return;
            }

            fChestnyZnak frm = new fChestnyZnak(this)
            {
                TopLevel = false,
                FormBorderStyle = FormBorderStyle.None,
                Dock = DockStyle.Fill,
                Visible = true
            };

            // ShowPage is registered with CommonUI each time this form opens, before the page is
            // shown.
            UI.Controllers.CommonUI.RegisterHandler(ShowPage);
            ShowPage(frm);
        }

        /// <summary>
        /// The inner using disposes the delivery scope before the form itself, and the dialog runs
        /// entirely inside that scope.
        /// </summary>
        private void tsmiBeerTapControl_Click(object sender, EventArgs e)
        {
            using (var form = new FBeerTapControl(false, null))
            using (form.EnterDeliveryScope())
                form.ShowDialog(this);
        }

        private void tsmiAlcoholSaleBan_Click(object sender, EventArgs e)
        {
            using (FAlcoholSaleBan frm = new FAlcoholSaleBan())
                frm.ShowDialog(this);
        }

        private void tsmiMaxBenefit_Click(object sender, EventArgs e)
        {
            using (FMaxBenefit frm = new FMaxBenefit())
                frm.ShowDialog(this);
        }

        private void kcmGisMT_Click(object sender, EventArgs e)
        {
            OpenFormChZ();
        }

        private void tsmiAdvertisingManager_Click(object sender, EventArgs e)
        {
            using (LormeVan.Modules.FrontOffice.FAdvertising frm = new LormeVan.Modules.FrontOffice.FAdvertising())
                frm.ShowDialog(this);
        }

        private void tsmiDeviceManager_Click(object sender, EventArgs e)
        {
            // The device manager gets an OperationData whose Object has ID 1, and true as its
            // second argument.
            OperationData operation = new OperationData();
            operation.Object = new Object_v3(){ID = 1};

            using (LormeVan.Modules.FrontOffice.FDeviceManager frm = new LormeVan.Modules.FrontOffice.FDeviceManager(operation, true))
                frm.ShowDialog(this);
        }

        /// <summary>
        /// Follows the same steps as the service report handler, including the favourites and
        /// "FShopStatic" checks, but without a role check.
        /// </summary>
        private void tsmiABC_Click(object sender, EventArgs e)
        {
            if (ChangeFavourites(sender))
                return;

            if (Application.OpenForms.Cast<Form>().Any(form => form.Name == "FShopStatic"))
                return;

            var kryptonRibbonGroupButton = (Krypton.Ribbon.KryptonRibbonGroupButton)sender;

            var fABC = new IxvaTo.ABCAnaliz.fABC
            {
                TopLevel = false,
                FormBorderStyle = FormBorderStyle.None,
                Dock = DockStyle.Fill,
                Text = kryptonRibbonGroupButton.TextLine1 + " " + kryptonRibbonGroupButton.TextLine2,
                Visible = true
            };

            ShowPage(fABC);
        }

        /// <summary> 
        /// Освободить все используемые ресурсы.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Designer components are released only on an explicit dispose; the base class is
            // disposed in both cases.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
