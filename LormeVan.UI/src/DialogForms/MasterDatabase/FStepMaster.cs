/*
 * Runs a step-by-step database setup wizard. The constructor fills three combo boxes from fixed
 * ID/name lists and preselects the values held in CurrentSettings_v2. Each click on btnSave saves
 * the local settings on the first step. It then advances stepNumber and hosts a fresh FDictionary
 * inside tpDictionary, with a TypeData chosen per step. A FrontMode of 3 or 4 adds an extra page
 * with TypeData 9. The seventh click closes the form with DialogResult OK.
 */
using ZalvaLio.Models;
using LormeVan.BusinesLogic;
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace LormeVan.UI.DialogForms.MasterDatabase
{
    public partial class FStepMaster : Form
    {
        /// <summary>
        /// Dictionary page currently embedded in tpDictionary; a new instance replaces it on every
        /// step before the last.
        /// </summary>
        FDictionary fdict;

        List<ItemSimple> listFrontMode = new List<ItemSimple>();
        List<ItemSimple> listSplashScreen = new List<ItemSimple>();
        List<ItemSimple> listStartApp = new List<ItemSimple>();

        /// <summary>
        /// Number of the step the next click will run, from 1 to 7. With FrontMode 1 the pages
        /// shown are TypeData 5, 4, 1, 3, 2, then close. With FrontMode 3 they are 5, 4, 9, 1, 3,
        /// 2.
        /// </summary>
        int stepNumber = 1;
        public FStepMaster()
        {
            InitializeComponent();
            TranslateUI();

            #region Заставки
            listSplashScreen.Add(new ItemSimple(0, Resources.Lang.ВЗависимостиОтРежимаРаботы));
            listSplashScreen.Add(new ItemSimple(1, Resources.Lang.ВМагазине));
            listSplashScreen.Add(new ItemSimple(2, Resources.Lang.НаДоставке));
            listSplashScreen.Add(new ItemSimple(3, Resources.Lang.ВРесторане));
            listSplashScreen.Add(new ItemSimple(4, Resources.Lang.НаИгре));
            listSplashScreen.Add(new ItemSimple(99, Resources.Lang.Универсальная));

            cbSplashScreen.DataSource = listSplashScreen;
            cbSplashScreen.ValueMember = "ID";
            cbSplashScreen.DisplayMember = "Name";
            // SelectedValue is set after DataSource and ValueMember so the stored setting is
            // matched against the ID column.
            cbSplashScreen.SelectedValue = CurrentSettings_v2.IsUniversalSplashScreen;
            #endregion Заставки

            #region Режим работы фронта
            listFrontMode.Add(new ItemSimple(1, Resources.Lang.Shop));
            listFrontMode.Add(new ItemSimple(2, Resources.Lang.OnDelivery));
            listFrontMode.Add(new ItemSimple(3, Resources.Lang.Restaurant));
            listFrontMode.Add(new ItemSimple(4, Resources.Lang.AtGame));

            cbFrontMode.DataSource = listFrontMode;
            cbFrontMode.ValueMember = "ID";
            cbFrontMode.DisplayMember = "Name";
            cbFrontMode.SelectedValue = CurrentSettings_v2.FrontMode;
            #endregion Режим работы фронта

            #region Запуск приложения
            listStartApp.Add(new ItemSimple(0, Resources.Lang.НачальныйЭкран));
            listStartApp.Add(new ItemSimple(1, Resources.Lang.Фронт));
            listStartApp.Add(new ItemSimple(2, Resources.Lang.МониторПовара));
            listStartApp.Add(new ItemSimple(3, Resources.Lang.КассаСамообслуживания));
            listStartApp.Add(new ItemSimple(100, Resources.Lang.МодульЕГАИС));

            cbStartApp.DataSource = listStartApp;
            cbStartApp.ValueMember = "ID";
            cbStartApp.DisplayMember = "Name";
            cbStartApp.SelectedValue = CurrentSettings_v2.StartModule;
            #endregion Запуск приложения

            #region Полный экран фронта
            // Setting Checked raises CheckedChanged only when the value differs from the current
            // one, which is why TranslateUI sets the caption separately.
            chbFrontFullScreen.Checked = CurrentSettings_v2.WindowStateShop;
            #endregion Полный экран фронта
        }

        void TranslateUI()
        {
            Text = Resources.Lang.ПошаговыйМастерНастройкиБазыДанных;

            lblProductName.Text = Resources.Lang.Настройки;
            btnSave.Text = Resources.Lang.Далее;

            lblSplashScreen.Text = Resources.Lang.IsUniversalSplashScreen;
            lblFrontMode.Text = Resources.Lang.FrontMode;
            lblFrontFullScreen.Text = Resources.Lang.WindowStateShop;
            lblStartApp.Text = Resources.Lang.StartModule;
            lblStartAppHelp.Text = Resources.Lang.ВыбранныеНастройкиДействуютТолькоНаТекущемКомпьютере;

            // Sets the checkbox caption from the stored setting. Assigning an unchanged Checked
            // value later fires no event, so without this line the caption would keep its designer
            // text.
            chbFrontFullScreen.Text = CurrentSettings_v2.WindowStateShop ? Resources.Lang.Включен : Resources.Lang.Отключен;
        }

        private void chbFrontFullScreen_CheckedChanged(object sender, EventArgs e)
        {
            chbFrontFullScreen.Text = chbFrontFullScreen.Checked ? Resources.Lang.Включен : Resources.Lang.Отключен;
        }

        private void btnSave_Click(object sender, EventArgs e)
        {
            // After the first click the settings tab is left and never shown again; every later
            // page appears on tpDictionary.
            tcMain.SelectedTab = tpDictionary;

            // Drops the previously hosted dictionary so that only one page sits on the tab at a
            // time.
            if (tpDictionary.Controls.Contains(fdict))
            {
                tpDictionary.Controls.Remove(fdict);
            }

            // On step 7 the form closes, so no new dictionary is built.
            if (stepNumber != 7)
            {
                fdict = new FDictionary("", "", false);
                fdict.TypeChange = 1;
            }

            switch (stepNumber)
            {
                case 1:
                    {
                        // СОХРАНЕНИЕ НАСТРОЕК

                        #region Режим работы фронта
                        CurrentSettings_v2.FrontMode = ((ItemSimple)cbFrontMode.SelectedItem).ID;
                        // Each value is first written to CurrentSettings_v2, then passed to
                        // SetSetting under its key name.
                        CurrentSettings_v2.SetSetting("FrontMode", CurrentSettings_v2.FrontMode, false);
                        #endregion Режим работы фронта

                        #region Полный экран фронта
                        CurrentSettings_v2.WindowStateShop = chbFrontFullScreen.Checked;
                        CurrentSettings_v2.SetSetting("WindowStateShop", CurrentSettings_v2.WindowStateShop, false);
                        #endregion Полный экран фронта

                        #region Заставки
                        CurrentSettings_v2.IsUniversalSplashScreen = ((ItemSimple)cbSplashScreen.SelectedItem).ID;
                        CurrentSettings_v2.SetSetting("IsUniversalSplashScreen", CurrentSettings_v2.IsUniversalSplashScreen, false);
                        #endregion Заставки

                        #region Запуск приложения
                        CurrentSettings_v2.StartModule = ((ItemSimple)cbStartApp.SelectedItem).ID;
                        CurrentSettings_v2.SetSetting("StartModule", CurrentSettings_v2.StartModule, false);
                        #endregion Запуск приложения

                        // The settings step also opens the first dictionary page (TypeData 5) and
                        // moves on to step 2.
                        fdict.TypeData = 5;
                        stepNumber++;
                        break;
                    }
                case 2:
                    {
                        // FrontMode 3 and 4 are the Restaurant and AtGame entries of
                        // listFrontMode; only these go through step 3. Every other mode jumps to
                        // step 4, so the TypeData 9 page is skipped.
                        if (CurrentSettings_v2.FrontMode == 3 || CurrentSettings_v2.FrontMode == 4)
                        {
                            stepNumber++;
                        }
                        else
                        {
                            stepNumber = 4;
                        }

                        fdict.TypeData = 4;
                        break;
                    }
                case 3:
                    {
                        stepNumber++;

                        fdict.TypeData = 9;
                        break;
                    }
                case 4:
                    {
                        stepNumber++;

                        fdict.TypeData = 1;

                        break;
                    }
                case 5:
                    {
                        stepNumber++;

                        fdict.TypeData = 3;
                        break;
                    }

                case 6:
                    {
                        stepNumber++;

                        fdict.TypeData = 2;
                        // This is the last dictionary page, so the button caption changes to
                        // Close, and the next click runs step 7.
                        btnSave.Text = Resources.Lang.Закрыть;
                        break;
                    }

                case 7:
                    {
                        // Returning here skips the embedding code below; the dictionary removed
                        // above is not re-added.
                        DialogResult = System.Windows.Forms.DialogResult.OK;
                        return;
                    }
            }

            // The header shows the translated name of the ECodeDataType member that matches the
            // page's TypeData.
            lblProductName.Text = Resources.Translate_v2.Get(((ECodeDataType)fdict.TypeData).ToString());
            // A Form must have TopLevel off before it can be added to another control's Controls
            // collection, otherwise WinForms throws.
            fdict.TopLevel = false;
            fdict.FormBorderStyle = FormBorderStyle.None;
            tpDictionary.Controls.Add(fdict);
            // Docking after adding to the tab makes the dictionary fill the page.
            fdict.Dock = DockStyle.Fill;
            fdict.Show();
        }
    }
}
