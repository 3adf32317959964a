/*
 * Sets up the main form's per-user state and governs how its ribbon and workspace pages behave.
 * LoadConfigurationUser reloads settings, rebuilds the MenuGUI tree and applies stored visibility
 * flags to every ribbon button, triple and group, with country filters able to hide further items.
 * Form closing, the close button and workspace cells all go through IsCloseForm, which lets some
 * hosted forms refuse to close. RequestAccess guards the hidden keyboard shortcuts by asking for
 * authorization when the active user's role is too low.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using System.ComponentModel;
using FastReport;
using Krypton.Navigator;
using Krypton.Navigator.ButtonSpecs;
using Krypton.Ribbon;
using Krypton.Toolkit;
using Krypton.Workspace;
using Newtonsoft.Json;
using ZalvaLio.Models;
using LormeVan.BusinesLogic;
using LormeVan.DeviceManager.BarcodeInput_v2;
using LormeVan.TeltaRex.Modules.EGAIS;
using LormeVan.Modules;
using LormeVan.Modules.FrontOffice;
using LormeVan.Modules.TelraTix;
using LormeVan.Modules.ObleVia;
using LormeVan.Plugins;
using LormeVan.Resources;
using LormeVan.UI;
using LormeVan.UI.Controllers;
using LormeVan.UI.Reports;
using IxvaTo;
using Controls = System.Windows.Forms.Control;
using ERoleName = LormeVan.BusinesLogic.ERoleName;
using Microsoft.Win32;
namespace LormeVan
{
public partial class FMain_v2 : KryptonForm
{
/// <summary>
/// Runs a fixed sequence: log the start, set up non-operator users' configuration, refresh the
/// status bar and data, read bonus and price settings, then rebuild the GUI and the menu tree. Any
/// exception skips the remaining steps and is logged as an error shown to the user. StartModule
/// runs only when IsReload is false.
/// </summary>
public void LoadConfigurationUser(bool IsReload = false)
{
try
{
AppLogs.MessageLog(
Lang.ЗагрузкаНастроекПользователя,
ELogStatus.Information,
false);
foreach (User_v3 user in TeltaRexData.Users.Where(u => u.Role != ERoleName.Оператор))
user.InsertConfigurationBase();
tsslDatabase.Text = string.Format(Lang.БазаДанныхСНазванием, CurrentSettings_v2.DatabaseName);
tReplicationControl.Enabled = CurrentSettings_v2.IsReplication;
FillDataSet(IsReload);
TelraTix.StopDiscount(TelraTix.TelraTixDiscount);
// When IsSecondHand is set, the bonuses service is forced to 4 and the stored value is ignored.
CurrentSettings_v2.BonusesService = CurrentSettings_v2.IsSecondHand
? 4
: Configuration_v2.GetInt("BonusesService", 0);
CurrentSettings_v2.BonusesServiceAPIKey
= Configuration_v2.Get("BonusesServiceAPIKey", 0);
CurrentSettings_v2.BonusesServiceCompanyID
= Configuration_v2.Get("BonusesServiceCompanyID", 0);
// The key includes the machine name, so each workstation reads its own value.
CurrentSettings_v2.DemoLicense = Configuration_v2.GetInt(
"DisplayAreaIndex:" + Environment.MachineName,
0);
// The price group stays 2 unless the active user has an object, whose PriceGroupID then replaces
// it.
var PriceGroupID = 2;
if (CurrentSettings_v2.ActiveUser.ObjectID != 0)
{
// Reloads objects first so that ActiveUser.Object reflects current data before its price group is
// read.
Object_v3.GetObjects();
PriceGroupID = CurrentSettings_v2.ActiveUser.Object.PriceGroupID;
}

CurrentSettings_v2.PriceGroupID = PriceGroupID;
// GeneratedMainMenu only appends to MenuGUI, so the list is replaced here to keep reloads from
// duplicating tree entries.
CurrentSettings_v2.MenuGUI = new List<MenuGUI>();
tsslActiveUser.Text = CurrentSettings_v2.ActiveUser.RoleName + ": " + CurrentSettings_v2.ActiveUser.DisplayName;
PreparingGUI();
GeneratedMainMenu();

krgTelraTix.Visible = CurrentSettings_v2.IsSecondHand;
krgDictionaryASC.Visible = CurrentSettings_v2.IsCashServices;

if (!IsReload)
StartModule();
}
catch (Exception ex)
{
AppLogs.MessageLog(
ex,
Lang.НеуспешнаяЗагрузкаНастроекПользователяДальнейшаяКорректнаяРаботаНевозможнаРекомендуетсяЗакрытьПриложение,
ELogStatus.Error,
true,
true);
}
}
/// <summary>
/// Mirrors the tagged entries of a submenu into itemRoot as children and sets each entry's Visible
/// from its stored flag, which defaults to true. Items without a Tag are skipped and stay out of
/// the tree. Each tagged item is cast to KryptonContextMenuItem to read its Text.
/// </summary>
private void LoadChildItemsMainMenu(KryptonContextMenuItems itemsRoot, MenuGUI itemRoot)
{
foreach (KryptonContextMenuItemBase item in itemsRoot.Items)
{
if (item.Tag is null)
continue;
item.Visible = Configuration_v2.GetBool(item.Tag.ToString()!, true, -1);

// For the help-message item the stored flag is overridden: an owner always sees it, and other
// users see it only when a support chat ID is set.
if (item.Tag.ToString() is "tsmiSendHelpMessage")
{
if (CurrentSettings_v2.ActiveUser.Role is ERoleName.Собственник)
{
item.Visible = true;
}
else
{
item.Visible = !string.IsNullOrWhiteSpace(CurrentSettings_v2.SupportTelegramChatID);
}
}

itemRoot.Items.Add(new MenuGUI
{
Name = item.Tag.ToString()!,
Text = ((KryptonContextMenuItem)item).Text,
IsVisible = item.Visible
});
}
}
/// <summary>
/// Builds the MenuGUI tree in two parts and applies visibility to the real controls as it goes. The
/// first part is a root "tsmiFile" node holding the application-menu items, the Service and Help
/// children and the two button specs. The second part adds one node per ribbon tab. Errors are
/// logged at information level, and whatever was added before the error remains in MenuGUI.
/// </summary>
private void GeneratedMainMenu()
{
try
{
var itemRoot = new MenuGUI
{
Name = "tsmiFile",
Text = "TeltaRex",
IsVisible = true
};
CurrentSettings_v2.MenuGUI.Add(itemRoot);
foreach (KryptonContextMenuItemBase item in kbMain.RibbonFileAppButton.AppButtonMenuItems)
{
if (item.Tag is null)
continue;
var nameItem = item.Tag.ToString()!;
var menuGUI = new MenuGUI
{
Name = nameItem,
Text = ((KryptonContextMenuItem)item).Text,
IsVisible = Configuration_v2.GetBool(nameItem, true, -1)
};
item.Visible = menuGUI.IsVisible;
if (nameItem is "tsmiService" or "tsmiHelp")
{
// Only Service and Help get child nodes; their first sub-item is taken as the container of the
// submenu entries.
LoadChildItemsMainMenu((KryptonContextMenuItems)((KryptonContextMenuItem)item).Items[0], menuGUI);
}
itemRoot.Items.Add(menuGUI);
}

tsmiServiceOptions.Visible = Configuration_v2.GetBool("tsmiServiceOptions", true, -1);
itemRoot.Items.Add(new MenuGUI
{
Name = ((ButtonSpec)tsmiServiceOptions).Tag!.ToString()!,
Text = ((ButtonSpec)tsmiServiceOptions).Text,
IsVisible = tsmiServiceOptions.Visible
});

tsmiHelpAbout.Visible = Configuration_v2.GetBool("tsmiHelpAbout", true, -1);
itemRoot.Items.Add(new MenuGUI
{
Name = ((ButtonSpec)tsmiHelpAbout).Tag!.ToString()!,
Text = ((ButtonSpec)tsmiHelpAbout).Text,
IsVisible = tsmiHelpAbout.Visible
});


// The reports and plugins tabs are skipped, so they get no tree node and their visibility is left
// unchanged here.
foreach (KryptonRibbonTab tab in kbMain.RibbonTabs)
{
if (tab.Tag.ToString() is "tsmiReports" or "tsmiPlugins")
continue;

var tabItem = new MenuGUI
{
Name = tab.Tag.ToString()!,
Text = tab.Text,
IsVisible = Configuration_v2.GetBool(tab.Tag.ToString()!, true, -1)
};
tab.Visible = tabItem.IsVisible;

foreach (KryptonRibbonGroup group in tab.Groups)
{
var howManyVisible = 0;
foreach (KryptonRibbonGroupContainer container in group.Items)
{
// Only triples are examined; other containers are ignored and do not count toward the group's
// visibility.
if (container is not KryptonRibbonGroupTriple triple)
continue;
var howManyVisibleTriple = 0;
foreach (KryptonRibbonGroupButton item in triple.Items)
{
if (item.Tag is null)
continue;

var isVisible = Configuration_v2.GetBool(item.Tag.ToString()!, true, -1);
// The dashboard button also needs AccessStartScreen, so either flag being false hides it.
if (item.Tag.ToString() is "tsmiDashboard" &&
!Configuration_v2.GetBool("AccessStartScreen", true, -1))
{
isVisible = false;
}

// Each country filter returns at once unless its country matches, and a filter can only turn
// isVisible off, never back on.
PreparingMenuKazakhstan(item.Tag.ToString()!, ref isVisible);
PreparingMenuUzbekistan(item.Tag.ToString()!, ref isVisible);
PreparingMenuGeorgia(item.Tag.ToString()!, ref isVisible);
PreparingMenuBelarus(item.Tag.ToString()!, ref isVisible);
PreparingMenuBulgaria(item.Tag.ToString()!, ref isVisible);
PreparingMenuRussia(item.Tag.ToString()!, ref isVisible);

tabItem.Items.Add(new MenuGUI
{
Name = item.Tag.ToString()!,
Text = item.TextLine1 + item.TextLine2,
IsVisible = isVisible
});

item.Visible = isVisible;
howManyVisibleTriple = item.Visible ? ++howManyVisibleTriple : howManyVisibleTriple;
}

// A triple is hidden when none of its buttons are visible. For example, a group with two triples
// where only the first keeps a visible button still counts 1 and stays visible; with 0 the whole
// group is hidden.
triple.Visible = howManyVisibleTriple > 0;
howManyVisible = triple.Visible ? ++howManyVisible : howManyVisible;
}

group.Visible = howManyVisible > 0;
}
CurrentSettings_v2.MenuGUI.Add(tabItem);
}
}
catch (Exception ex)
{
AppLogs.MessageLog(ex, "Метод [FMain_v2.GeneratedMainMenu]",
ELogStatus.Information, false);
}
}

/// <summary>
/// For Kazakhstan, hides nine items: EGAIS, VETIS, GisMT, EDO, EPD, beer-tap control, alcohol sale
/// ban, MaxBenefit and beer taps.
/// </summary>
private void PreparingMenuKazakhstan(string itemMenuName, ref bool isVisible)
{
if (CurrentSettings_v2.Country != (int)ECountry.Kazakhstan)
return;

switch (itemMenuName)
{
case "tsmiEGAIS":
case "tsmiVETIS":
case "tsmiGisMT":
case "tsmiEDO":
case "tsmiEPD":
case "tsmiBeerTapControl":
case "tsmiAlcoholSaleBan":
case "tsmiMaxBenefit":
case "tsmiBeerTaps":
isVisible = false;
break;
}
}

/// <summary>
/// Uzbekistan hides the same nine items as Kazakhstan.
/// </summary>
private void PreparingMenuUzbekistan(string itemMenuName, ref bool isVisible)
{
if (CurrentSettings_v2.Country != (int)ECountry.Uzbekistan)
return;

switch (itemMenuName)
{
case "tsmiEGAIS":
case "tsmiVETIS":
case "tsmiGisMT":
case "tsmiEDO":
case "tsmiEPD":
case "tsmiBeerTapControl":
case "tsmiAlcoholSaleBan":
case "tsmiMaxBenefit":
case "tsmiBeerTaps":
isVisible = false;
break;
}
}

private void PreparingMenuGeorgia(string itemMenuName, ref bool isVisible)
{
if (CurrentSettings_v2.Country != (int)ECountry.Georgia)
return;

// Georgia hides five items, so VETIS, GisMT and the beer-tap entries stay visible.
if (itemMenuName is "tsmiEGAIS" or "tsmiEDO" or "tsmiEPD" or "tsmiAlcoholSaleBan" or "tsmiMaxBenefit")
isVisible = false;
}

private void PreparingMenuBelarus(string itemMenuName, ref bool isVisible)
{
if (CurrentSettings_v2.Country != (int)ECountry.Belarus)
return;

// Belarus hides VETIS but keeps EDO, unlike Georgia.
if (itemMenuName is "tsmiEGAIS" or "tsmiVETIS" or "tsmiEPD" or "tsmiAlcoholSaleBan" or "tsmiMaxBenefit")
isVisible = false;
}

private void PreparingMenuBulgaria(string itemMenuName, ref bool isVisible)
{
if (CurrentSettings_v2.Country != (int)ECountry.Bulgaria)
return;

// Bulgaria hides six items: the Georgian list plus VETIS.
if (itemMenuName is "tsmiEGAIS" or "tsmiEDO" or "tsmiEPD" or "tsmiVETIS" or "tsmiAlcoholSaleBan" or "tsmiMaxBenefit")
isVisible = false;
}

/// <summary>
/// Has an empty body, so isVisible is left unchanged for every item.
/// </summary>
private void PreparingMenuRussia(string itemMenuName, ref bool isVisible)
{
}

/// <summary>
/// Handles closing in two modes. When StartModule is 1 and no user is logged in (ID 0), the form
/// saves, logs the exit and closes without checking NotClose. A logged-in user is blocked when
/// NotClose resolves to 1. In the other mode, every open operations page must close before the form
/// may close.
/// </summary>
private void FMain_v2_FormClosing(object sender, FormClosingEventArgs e)
{
try
{
if (CurrentSettings_v2.StartModule == 1)
{
if (CurrentSettings_v2.ActiveUser.ID == 0)
{
Serializing();
ApplicationLog.AddRecord(
AppLogs.MessageLog(Lang.ВыполненВыходИзПрограммы, ELogStatus.Information, false),
ELogStatus.Information,
"TeltaRex Commerce");

return;
}
var notClose = Configuration_v2.Get("NotClose", -1);
// NotClose may be stored as a number or a boolean. For example, "1" and "true" both give 1 and
// block exit, while "0", "false" or an unparsable value give 0.
if (!int.TryParse(notClose, out int result))
{
bool.TryParse(notClose, out bool resultbool);
result = resultbool ? 1 : 0;
}

if (result is 1)
{
AppLogs.MessageLog(Lang.ЗапрещёнВыходИзПрограммыДляВашегоПользователяВРежимеФронта,
ELogStatus.Warning, true);
e.Cancel = true;
return;
}
}
else
{
KryptonPage? page;
do
{
// A page that closes successfully is disposed, so the next search finds the next operations page.
// The loop ends once none remain (page null) or when one refuses to close, and in that case the
// close is cancelled.
page = kwMain.ActiveCell!.Pages.FirstOrDefault(p => p.Controls.Count > 0 && p.Controls[0] is FOperations);
if (page is null)
break;

kwMain.ActiveCell!.SelectedPage = page;
} while (IsCloseForm(page));

if (page is not null)
{
e.Cancel = true;
return;
}
}

Serializing();
// ShopOpen sets isNeedToReopen, so closing in order to reopen writes no exit record.
if (!isNeedToReopen)
{
ApplicationLog.AddRecord(
AppLogs.MessageLog(Lang.ВыполненВыходИзПрограммы, ELogStatus.Information, false),
ELogStatus.Information,
"TeltaRex Commerce");
}
}
catch (Exception ex)
{
AppLogs.MessageLog(ex, "Method [FMain_v2.FMain_v2_FormClosing]",
ELogStatus.Information, false);
}
}

/// <summary>
/// A lower RoleID means more rights, so a user whose RoleID is at most the required role passes
/// without a prompt. Otherwise an authorization dialog runs inside a barcode-delivery scope, and
/// its AccessRoleID must pass the same comparison. Cancelling the dialog returns false with no
/// message.
/// </summary>
private bool RequestAccess(ERoleName role = ERoleName.Собственник)
{
if (CurrentSettings_v2.ActiveUser.RoleID <= (int)role)
return true;

int _AccessRoleID;
using (var fAuthorization = new FAuthorization(true))
using (BarcodeInput_v2.EnterDeliveryScope(fAuthorization))
{
if (fAuthorization.ShowDialog(this) != DialogResult.OK)
return false;

_AccessRoleID = fAuthorization.AccessRoleID;
}

if (_AccessRoleID > (int)role)
{
AppLogs.MessageLog(Lang.НеДостаточноПравДляВыполненияДаннойОперации, ELogStatus.Warning,
true);
return false;
}

return true;
}

private void FMain_v2_KeyDown(object sender, KeyEventArgs e)
{
// Shift is not checked here, so Ctrl+Alt+Shift+Q also opens this window after owner-level access.
if (e.Control && e.Alt && e.KeyCode is Keys.Q)
{
if (!RequestAccess())
return;

using var godMode = new FGodMode();
godMode.ShowDialog(this);
}
else if (e.Control && e.Alt && e.Shift && e.KeyCode is Keys.S)
{
if (!RequestAccess())
return;

TsmiServiceOptions_Click(null, null);
}
else
{
// Any other key goes to the control hosted in the selected page, and only report preview and
// report manager forms react to it.
if (kwMain.ActiveCell == null || kwMain.ActiveCell.SelectedPage == null)
return;
var control = kwMain.ActiveCell!.SelectedPage!.Controls[0];
if (control is null)
return;
if (control is FPreviewFastReport)
{
if (e.Control && e.KeyCode is Keys.P)
{
// In the designer Ctrl+P previews the report, otherwise it prints it.
((FPreviewFastReport)control).ShowRep();
((FPreviewFastReport)control).PrintRep();
}
else if (e.Control && e.KeyCode is Keys.S)
{
((FPreviewFastReport)control).SaveRep();
}
}
else if (control is FReportManager_v2)
{
if (e.Control && e.KeyCode is Keys.P)
{
// When ShowRep returns true, handling ends there and nothing is printed.
if (((FReportManager_v2)control).ShowRep())
return;
((FReportManager_v2)control).PrintRep();
}
else if (e.Control && e.KeyCode is Keys.S)
{
((FReportManager_v2)control).SaveRep();
}
}
}
}

private void tsmiShop_Click(object sender, EventArgs e)
{
if (ChangeFavourites(sender))
return;

ShopOpen();
}

/// <summary>
/// Sets the reopen flag before Close so that FormClosing sees it.
/// </summary>
private void ShopOpen()
{
isNeedToReopen = true;
Close();
}

/// <summary>
/// Hides the main form while the cook board runs modally, then exits the application unless the
/// board sets isShowMain. Win32 errors are logged as errors and all others at information level.
/// </summary>
private void CookMonitorOpen()
{
try
{
using (var cookBoardForm = new fCookBoard())
{
Hide(); // Текущей формы
cookBoardForm.ShowDialog();
if (!cookBoardForm.isShowMain)
{
Application.Exit();
}
else
{
Show(); // Отображаем
}
}
}
catch (Win32Exception ex)
{
AppLogs.MessageLog(ex, "Метод [CookMonitorOpen]", ELogStatus.Error, false, false);
}
catch (Exception ex)
{
AppLogs.MessageLog(ex, "Метод [CookMonitorOpen]", ELogStatus.Information, false);
}
}

private void chbChangeFavourites_Click(object sender, EventArgs e)
{
// The layout is saved only when the favourites button is checked after the click.
if (chbChangeFavourites.Checked is ButtonCheckState.Checked)
Serializing();
}

private void tsmiDashboard_Click(object sender, EventArgs e)
{
OpenStartPage();
}

/// <summary>
/// Allows only one contracts form, detected by form Name across all open forms. The form is
/// embedded as a borderless, filling child and shown as a workspace page after registering ShowPage
/// with CommonUI.
/// </summary>
private void OpenContracts(Partner_v3? partner = null)
{
if (Application.OpenForms.Cast<Form>().Any(form => form.Name is nameof(FContracts)))
{
AppLogs.MessageLog(Lang.ДаннаяФормаУжеОткрытаВПрограмме, ELogStatus.Warning, true);
return;
}

var fContracts = new FContracts(this, partner)
{
TopLevel = false,
FormBorderStyle = FormBorderStyle.None,
Dock = DockStyle.Fill,
Visible = true
};

CommonUI.RegisterHandler(ShowPage);
ShowPage(fContracts);
}

private void krgbContract_Click(object sender, EventArgs e)
{
if (ChangeFavourites(sender))
return;

OpenContracts();
}

private void tsmiMaket_Click(object sender, EventArgs e)
{
using var fMaketEditor = new FMaketEditor();
fMaketEditor.ShowDialog(this);
}

private void kwMain_WorkspaceCellAdding(object sender, WorkspaceCellEventArgs e)
{
// Each added cell is hooked to the close handler and styled; kwMain_WorkspaceCellRemoved removes
// the same handler.
e.Cell.CloseAction += Cell_CloseAction;
ChangeStyleWorkspace(e.Cell);
}

private void ChangeStyleWorkspace(KryptonWorkspaceCell? current)
{
if (current == null)
return;

current.PaletteMode = PaletteMode.ProfessionalOffice2016White;
current.Bar.TabBorderStyle = TabBorderStyle.OneNote;
current.Bar.TabStyle = TabStyle.OneNote;
current.Bar.ItemMinimumSize = new Size(100, 32);
current.NavigatorMode = NavigatorMode.BarCheckButtonGroupInside;
current.StateCommon.CheckButton.Border.Rounding = 4f;
current.StateCommon.HeaderGroup.Back.Color1 = Color.FromArgb(243, 243, 243);
}

private void Cell_CloseAction(object? sender, CloseActionEventArgs e)
{
if (IsCloseForm(e.Item))
return;

// Clearing the action keeps the tab open whenever the hosted form refuses to close or is not a
// form.
e.Action = CloseButtonAction.None;
}

private void CloseButton_Click(object sender, EventArgs e)
{
IsCloseForm(kwMain.ActiveCell!.SelectedPage);
}

/// <summary>
/// Returns true only when the page's first control is a form that actually closed and the page was
/// disposed. Operations and EGAIS forms are closed first and then report through isClose whether
/// they accepted. Report preview and report manager can refuse through CloseTab. Any other form is
/// closed and disposed without a check.
/// </summary>
private bool IsCloseForm(KryptonPage? activePage)
{
if (activePage == null || activePage.Controls.Count == 0)
return false;

Controls? control = activePage.Controls[0];
if (!(control is Form))
return false;

if (control is FOperations)
{
((Form)control).Close();
if (!((FOperations)control).isClose)
return false;

((FOperations)control).TextChanged -= FOperations_TextChanged;
((Form)control).Dispose();
control = null;
activePage.Dispose();
activePage = null;
return true;
}

if (control is TeltaRex.Modules.EGAIS.FEgais)
{
((Form)control).Close();
if (!((TeltaRex.Modules.EGAIS.FEgais)control).isClose)
return false;

((Form)control).Dispose();
control = null;
activePage.Dispose();
activePage = null;
return true;
}

if (control is FReportPreview_v2 && !((FReportPreview_v2)control).CloseTab())
return false;
if (control is FReportManager_v2 && !((FReportManager_v2)control).CloseTab())
return false;

((Form)control).Close();
((Form)control).Dispose();
control = null;
activePage.Dispose();
activePage = null;
return true;
}
private void kwMain_WorkspaceCellRemoved(object sender, WorkspaceCellEventArgs e)
{
e.Cell.CloseAction -= Cell_CloseAction;
}

private void kryptonRibbonGroupButton1_Click(object sender, EventArgs e)
{
CookMonitorOpen();
}

private void tsmiNotifications_Click(object sender, EventArgs e)
{
// Nothing opens when loading objects fails.
if (!Object_v3.GetObjects())
return;

// The sender must be a ribbon group button, because the page title is built from its two text
// lines.
var btn = (KryptonRibbonGroupButton)sender;
var fNotifications = new FAdminNotifications
{
TopLevel = false,
FormBorderStyle = FormBorderStyle.None,
Dock = DockStyle.Fill,
Text = btn.TextLine1 + " " + btn.TextLine2,
Visible = true
};

ShowPage(fNotifications);
}
}

}
