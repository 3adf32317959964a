/*
 * Validates and installs a license key for the running application, and can fetch a key online
 * through a partner account. On load, the form reads License.lic from PathDataApp and checks it
 * with CheckLicense. A key pasted or loaded from a file goes through ApplyLicense, which checks it
 * first and only then saves it and updates the settings. A partner login through LicServiceClient
 * fills `partner`, and GetLicenseKey then asks the service for a key and passes it to
 * ApplyLicense. The shared LicenseCorrect flag decides on closing whether the whole application
 * exits.
 */
using LormeVan.BusinesLogic;
using LormeVan.LicensingService;
using Standard.Licensing;
using Standard.Licensing.Validation;
using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Windows.Forms;

namespace LormeVan.TeltaRex.FormsInformation
{
  /// <summary>
  /// A fixed dialog whose tab control, with headers hidden, switches between the key entry page,
  /// the partner login page and the client details page.
  /// </summary>
  internal class FLicense : Form
  {
    /// <summary>
    /// The last license parsed by CheckLicense; it is assigned before validation, so it may hold a
    /// license that was then rejected.
    /// </summary>
    private Standard.Licensing.License license;
    private LicServiceClient licServiceClient;
    /// <summary>
    /// Set by FLicense_Load and CheckLicense; FLicense_FormClosing reads it to choose between
    /// DialogResult.OK and ending the application.
    /// </summary>
    private bool LicenseCorrect;
    private const string PartnerApiKey = "<partner-api-key>";
    /// <summary>
    /// Public key passed to the Standard.Licensing signature check in CheckLicense.
    /// </summary>
    private const string PublicLicenseKey = "MFkwEwEFRwXJrw3RHHYPImNKlh9ABVhWTvZRhqQ5iKCDAtYoZtIPCMhmJ835RbidK4yL5OVlen8gdQ+JR8w0Vrv/LLhETtn01mufDfFRn3QCC1Ppy2WYSM0Bqk==";
    private IContainer components;
    private Label labelVersion;
    private Panel pTop;
    private GroupBox gbCurrentLicense;
    private Label labelProductName;
    private Label lblClient;
    private Panel pBottomButtons;
    private Button btnSpecial;
    private GroupBox gbActiveLicense;
    private TextBox tbDeviceID;
    private Label lblDeviceID;
    private Button btnGenDeviceID;
    private Button btnLoadFile;
    private Button btnApplyLicense;
    private TextBox tbLicenseKey;
    private Label lblEnterLicenseKey;
    private OpenFileDialog ofdLicense;
    private ContextMenuStrip cmsMain;
    private ToolStripMenuItem tsmiCopyEmail;
    private TableLayoutPanel tlpMain;
    private TabControl tcMain;
    private TabPage tpMain;
    private Button btnLogin;
    private TabPage tpPartner;
    private Button btnEnter;
    private Label lblPassword;
    private MaskedTextBox mtbPassword;
    private TextBox tbLogin;
    private Label lblLogin;
    private GroupBox gbPartnerInfo;
    private Label lblPartnerInfo;
    private Button btnGetLicenseKey;
    private Label lblLevel;
    private PictureBox pbHero;
    private TabPage tpClient;
    private TextBox tbClientName;
    private Label lblClientName;
    private Button btnClientOK;
    private TextBox tbClientEmail;
    private Label lblClientEmail;
    private Label lblClientInfo2;
    private Label lblClientInfo1;
    private MaskedTextBox mtbBalance;
    private Label lblPartnerBalance;
    private CheckBox chbShowBalance;
    private ToolTip ttMain;

    /// <summary>
    /// Null until btnEnter_Click runs; a PartnerID of 0 marks a rejected login, and its login and
    /// password are reused by GetLicenseKey.
    /// </summary>
    private DataLicensing partner { get; set; }

    /// <summary>
    /// Customer email of the last parsed license, copied to the clipboard by the context menu of
    /// lblClient.
    /// </summary>
    private string TempEmail { get; set; }

    /// <summary>
    /// Replaces the designer placeholder texts in the header with the product name and version read
    /// from this assembly.
    /// </summary>
    public FLicense()
    {
      this.InitializeComponent();
      this.Text = string.Format("Лицензирование");
      this.labelProductName.Text = this.AssemblyProduct;
      this.labelVersion.Text = string.Format("Версия {0}", (object) this.AssemblyVersion);
    }

    public string AssemblyVersion => Assembly.GetExecutingAssembly().GetName().Version.ToString();

    public string AssemblyProduct
    {
      get
      {
        // Returns an empty string when the assembly carries no product attribute.
        object[] customAttributes = Assembly.GetExecutingAssembly().GetCustomAttributes(typeof (AssemblyProductAttribute), false);
        return customAttributes.Length == 0 ? "" : ((AssemblyProductAttribute) customAttributes[0]).Product;
      }
    }

    public string AssemblyCompany
    {
      get
      {
        object[] customAttributes = Assembly.GetExecutingAssembly().GetCustomAttributes(typeof (AssemblyCompanyAttribute), false);
        return customAttributes.Length == 0 ? "" : ((AssemblyCompanyAttribute) customAttributes[0]).Company;
      }
    }

    /// <summary>
    /// The read-only device box is filled only here, and GetLicenseKey refuses to run while it is
    /// blank.
    /// </summary>
    private void btnGenDeviceID_Click(object sender, EventArgs e) => this.tbDeviceID.Text = Licensing.GetDeviceID(true);

    /// <summary>
    /// Decrypts the key text, parses it as a Standard.Licensing license and returns true only if it
    /// passes the checks below. As a side effect it updates lblClient, TempEmail and the client
    /// name and email boxes. Any exception, such as a decrypt or parse error or a malformed Version
    /// feature, is caught and returns false.
    /// </summary>
    private bool CheckLicense(string keyLicense)
    {
      try
      {
        string licenseText = Crypto.Decrypt(keyLicense, "<license-passphrase>", "<license-salt>", "SHA1", 2, "<license-init-vector>", 256);
        this.license = Standard.Licensing.License.Load(licenseText);
        if (this.license.Type == LicenseType.Standard)
        {
          // For a Standard license, any validation failure, expiry or signature, rejects it.
          if (this.license.Validate().ExpirationDate().When(lic => lic.Type == LicenseType.Standard).And().Signature(PublicLicenseKey).AssertValidLicense().Any<IValidationFailure>())
          {
            this.LicenseCorrect = false;
            AppLogs.MessageLog("Данная лицензия не проходит проверку подлинности!", ELogStatus.Warning, true);
            return false;
          }
          // The device binding is compared only when both the license's DeviceID feature and
          // Licensing.DeviceID are non-blank, so a license without that feature passes this step.
          if (!string.IsNullOrWhiteSpace(this.license.ProductFeatures.Get("DeviceID")) && !string.IsNullOrWhiteSpace(Licensing.DeviceID) && this.license.ProductFeatures.Get("DeviceID") != Licensing.DeviceID)
          {
            this.lblClient.Text = "На другое устройство. Использование здесь не возможно!";
            return false;
          }
        }
        else
        {
          // For any other license type, each failure that is not an expiry failure rejects it. An
          // expiry failure on a license without product features shows the customer but returns
          // false. An expiry failure on a license with features lets the method go on to the
          // version check.
          foreach (IValidationFailure dc in this.license.Validate().ExpirationDate().When(lic => lic.Type == LicenseType.Trial).And().Signature(PublicLicenseKey).AssertValidLicense())
          {
            if (dc.GetType().Name != "LicenseExpiredValidationFailure")
            {
              this.LicenseCorrect = false;
              AppLogs.MessageLog("Данная лицензия не проходит проверку подлинности!", ELogStatus.Warning, true);
              return false;
            }
            if (this.license.ProductFeatures == null)
            {
              this.TempEmail = this.license.Customer.Email;
              this.lblClient.Text = string.Format("Клиент: {0}\nEmail: {1}\nДо даты: {2}", (object) this.license.Customer.Name, (object) this.license.Customer.Email, (object) this.license.Expiration.ToString());
              this.LicenseCorrect = false;
              return false;
            }
          }
        }
        // A license without product features is accepted with no version comparison.
        if (this.license.ProductFeatures == null)
        {
          this.TempEmail = this.license.Customer.Email;
          this.lblClient.Text = string.Format("Клиент: {0}\nEmail: {1}\nДо даты: {2}", (object) this.license.Customer.Name, (object) this.license.Customer.Email, (object) this.license.Expiration.ToString());
          this.LicenseCorrect = true;
          return true;
        }
        // Version is read as "major.minor.build" and compared with this assembly. For example,
        // license 2.3.0 against assembly 2.4.1 fails at minor 3 < 4, while 2.4.5 or 3.0.0 against
        // 2.4.1 passes. The third part is read only when major and minor are equal.
        string[] strArray = this.license.ProductFeatures.Get("Version").Split('.');
        int major = Assembly.GetExecutingAssembly().GetName().Version.Major;
        int minor = Assembly.GetExecutingAssembly().GetName().Version.Minor;
        int build = Assembly.GetExecutingAssembly().GetName().Version.Build;
        // A rejected version still fills the client boxes, so an online request for an update code
        // can reuse the customer's name and email.
        if (Convert.ToInt32(strArray[0]) < major)
        {
          this.TempEmail = this.license.Customer.Email;
          this.lblClient.Text = string.Format("Клиент: {0}\nEmail: {1}\nНа версию: <= {2}\nТребуется получить код обновления!", (object) this.license.Customer.Name, (object) this.license.Customer.Email, (object) this.license.ProductFeatures.Get("Version"));
          AppLogs.MessageLog("Выбранная лицензия не подходит для текущей версии. При обновлении версии требуется получить код обновления.", ELogStatus.Warning, false);
          this.tbClientEmail.Text = this.license.Customer.Email;
          this.tbClientName.Text = this.license.Customer.Name;
          return false;
        }
        if (Convert.ToInt32(strArray[0]) == major && Convert.ToInt32(strArray[1]) < minor)
        {
          this.TempEmail = this.license.Customer.Email;
          this.lblClient.Text = string.Format("Клиент: {0}\nEmail: {1}\nНа версию: <= {2}\nТребуется получить код обновления!", (object) this.license.Customer.Name, (object) this.license.Customer.Email, (object) this.license.ProductFeatures.Get("Version"));
          AppLogs.MessageLog("Выбранная лицензия не подходит для текущей версии. При обновлении версии требуется получить код обновления.", ELogStatus.Warning, false);
          this.tbClientEmail.Text = this.license.Customer.Email;
          this.tbClientName.Text = this.license.Customer.Name;
          return false;
        }
        if (Convert.ToInt32(strArray[0]) == major && Convert.ToInt32(strArray[1]) == minor && Convert.ToInt32(strArray[2]) < build)
        {
          this.TempEmail = this.license.Customer.Email;
          this.lblClient.Text = string.Format("Клиент: {0}\nEmail: {1}\nНа версию: <= {2}\nТребуется получить код обновления!", (object) this.license.Customer.Name, (object) this.license.Customer.Email, (object) this.license.ProductFeatures.Get("Version"));
          AppLogs.MessageLog("Выбранная лицензия не подходит для текущей версии. При обновлении версии требуется получить код обновления.", ELogStatus.Warning, false);
          this.tbClientEmail.Text = this.license.Customer.Email;
          this.tbClientName.Text = this.license.Customer.Name;
          return false;
        }
        // Accepted: shows the licensed version limit and stores the customer details.
        this.TempEmail = this.license.Customer.Email;
        this.lblClient.Text = string.Format("Клиент: {0}\nEmail: {1}\nНа версию: <= {2}", (object) this.license.Customer.Name, (object) this.license.Customer.Email, (object) this.license.ProductFeatures.Get("Version"));
        this.tbClientEmail.Text = this.license.Customer.Email;
        this.tbClientName.Text = this.license.Customer.Name;
        this.LicenseCorrect = true;
        return true;
      }
      catch (Exception ex)
      {
        // Treats any failure in this method as a damaged license file.
        this.LicenseCorrect = false;
        AppLogs.MessageLog(ex, "Файл лицензии поврежден. Рекомендуем обратиться к специалисту.", ELogStatus.Warning, true, true);
        return false;
      }
    }

    /// <summary>
    /// Checks the key before anything is written, so an invalid key never replaces the saved
    /// License.lic.
    /// </summary>
    private void ApplyLicense()
    {
      if (string.IsNullOrWhiteSpace(this.tbLicenseKey.Text))
      {
        AppLogs.MessageLog("Ключ не указан", ELogStatus.Warning, true);
      }
      else
      {
        if (!this.CheckLicense(this.tbLicenseKey.Text))
          return;
        CurrentSettings_v2.LicenseStatus = true;
        // Saves the key text exactly as it was entered, the same string that FLicense_Load passes
        // back to CheckLicense on the next start.
        File.WriteAllText(LormeVan.BusinesLogic.Paths.PathDataApp + "License.lic", this.tbLicenseKey.Text, Encoding.UTF8);
        AppLogs.SendLicenceMessage(AppLogs.MessageLog("Лицензирование выполнено успешно.\nСпасибо за то что приобрели лицензию.", ELogStatus.Information, true));
        CurrentSettings_v2.DemoLicense = 0;
        ApplicationLog.AddRecord("DeviceInfo: " + CurrentSettings_v2.DeviceInfo, ELogStatus.Information, "TeltaRex License");
        // Stores the now-zero DemoLicense value under a key that includes this machine's name.
        Configuration_v2.AddUpdate("DisplayAreaIndex:" + Environment.MachineName, CurrentSettings_v2.DemoLicense.ToString(), 0, false);
      }
    }

    private void btnApplyLicense_Click(object sender, EventArgs e) => this.ApplyLicense();

    /// <summary>
    /// Only copies the file content into the key box; the user still has to press the apply button.
    /// </summary>
    private void btnLoadFile_Click(object sender, EventArgs e)
    {
      if (this.ofdLicense.ShowDialog() == DialogResult.Cancel)
        return;
      string str = File.ReadAllText(this.ofdLicense.FileName);
      this.tbLicenseKey.Text = str;
    }

    /// <summary>
    /// A missing License.lic leaves LicenseCorrect false, so closing the form without applying a
    /// key ends the application.
    /// </summary>
    private void FLicense_Load(object sender, EventArgs e)
    {
      string str = LormeVan.BusinesLogic.Paths.PathDataApp + "License.lic";
      if (new FileInfo(str).Exists)
        this.LicenseCorrect = this.CheckLicense(File.ReadAllText(str));
      else
        this.LicenseCorrect = false;
    }

    private void FLicense_FormClosing(object sender, FormClosingEventArgs e)
    {
      // Application.Exit ends the whole program, not just this dialog.
      if (!this.LicenseCorrect)
      {
        this.DialogResult = DialogResult.Cancel;
        Application.Exit();
      }
      else
        this.DialogResult = DialogResult.OK;
    }

    /// <summary>
    /// Does nothing when no license email is known; clipboard errors are logged without a user
    /// message.
    /// </summary>
    private void tsmiCopyEmail_Click(object sender, EventArgs e)
    {
      try
      {
        if (string.IsNullOrWhiteSpace(this.TempEmail))
          return;
        Clipboard.Clear();
        Clipboard.SetText(this.TempEmail);
      }
      catch (Exception ex)
      {
        AppLogs.MessageLog(ex, string.Empty, ELogStatus.Error, false, true);
      }
    }

    /// <summary>
    /// Toggles between the key page and the partner page. The online activation button is shown
    /// only after a partner login that returned a nonzero PartnerID.
    /// </summary>
    private void btnLogin_Click(object sender, EventArgs e)
    {
      this.btnSpecial.Text = this.tcMain.SelectedTab == this.tpMain ? "Назад" : "Закрыть";
      this.tcMain.SelectedTab = this.tcMain.SelectedTab == this.tpMain ? this.tpPartner : this.tpMain;
      this.btnGetLicenseKey.Visible = this.partner != null && this.partner.PartnerID != 0;
    }

    /// <summary>
    /// Logs in a partner with the entered credentials. A new service client is created for each
    /// call, kept in licServiceClient and disposed in finally. Any exception, including service
    /// errors, is reported as a connection failure.
    /// </summary>
    private void btnEnter_Click(object sender, EventArgs e)
    {
      try
      {
        DataLicensing dataLicensing = new DataLicensing()
        {
          APIKey = PartnerApiKey,
          PartnerLogin = this.tbLogin.Text,
          PartnerPassword = this.mtbPassword.Text
        };
        LicServiceClient serviceClient = this.licServiceClient = new LicServiceClient();
        try
        {
          this.partner = serviceClient.GetPartner(dataLicensing);
          // A PartnerID of 0 hides the partner panel and shows the service's response text
          // instead.
          if (this.partner?.PartnerID == 0)
          {
            this.gbPartnerInfo.Visible = false;
            AppLogs.MessageLog(this.partner?.Response, ELogStatus.Warning, true);
            return;
          }
          this.gbPartnerInfo.Visible = true;
          this.lblPartnerInfo.Text = "Партнёр: " + this.partner.PartnerName;
          // The balance box starts masked, and chbShowBalance toggles the mask.
          this.mtbBalance.Text = this.partner.Balance.ToString();
          this.lblLevel.Text = string.Format("Уровень {0}", (object) this.partner.HeroLevel);
        }
        finally
        {
          ((IDisposable) serviceClient)?.Dispose();
        }
      }
      catch (Exception ex)
      {
        AppLogs.MessageLog(ex, "Не удаётся установить соединение с сервисом лицензирования.", ELogStatus.Error, true, false);
      }
    }

    /// <summary>
    /// Requests a license for the device code from the service, using the name and email boxes and
    /// the logged-in partner's credentials.
    /// </summary>
    private void GetLicenseKey()
    {
      if (string.IsNullOrWhiteSpace(this.tbDeviceID.Text))
      {
        AppLogs.MessageLog("Код устройства не сгенерирован или пустой", ELogStatus.Warning, true);
      }
      else
      {
        DataLicensing dataLicensing1 = new DataLicensing()
        {
          APIKey = PartnerApiKey,
          DeviceID = this.tbDeviceID.Text,
          Name = this.tbClientName.Text,
          Email = this.tbClientEmail.Text,
          PartnerLogin = this.partner?.PartnerLogin,
          PartnerPassword = this.partner?.PartnerPassword
        };
        LicServiceClient serviceClient = this.licServiceClient = new LicServiceClient();
        try
        {
          DataLicensing currentLicense = serviceClient.GetCurrentLicense(dataLicensing1, false);
          switch (currentLicense.Status)
          {
            // A returned code goes into the key box and through ApplyLicense, so it is checked and
            // saved like a manually entered key.
            case ELicenseStatus.OK:
              this.tbLicenseKey.Text = currentLicense.ResponseLicenseCode;
              this.ApplyLicense();
              break;
            // A Client status moves to the client page only while the name or email is blank; with
            // both filled it falls to the default branch.
            case ELicenseStatus.Client when string.IsNullOrWhiteSpace(dataLicensing1.Name) || string.IsNullOrWhiteSpace(dataLicensing1.Email):
              this.tcMain.SelectedTab = this.tpClient;
              break;
            default:
              // Other statuses show the service response as a yes/no question. On Yes, the same
              // request is sent again with the second argument set to true.
              if (MessageBox.Show(AppLogs.MessageLog(currentLicense.Response, ELogStatus.Information, false), this.Text, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
                break;
              DataLicensing dataLicensing2 = serviceClient.GetCurrentLicense(dataLicensing1, true);
              // A non-empty Response in the second reply is shown as a warning, and no key is
              // applied.
              if (!string.IsNullOrWhiteSpace(dataLicensing2.Response))
              {
                AppLogs.MessageLog(dataLicensing2.Response, ELogStatus.Warning, true);
                break;
              }
              this.tbLicenseKey.Text = dataLicensing2.ResponseLicenseCode;
              this.ApplyLicense();
              break;
          }
        }
        finally
        {
          ((IDisposable) serviceClient)?.Dispose();
        }
      }
    }

    private void btnGetLicenseKey_Click(object sender, EventArgs e) => this.GetLicenseKey();

    /// <summary>
    /// Requires both client fields, then returns to the key page and repeats the online request
    /// with them.
    /// </summary>
    private void btnClientOK_Click(object sender, EventArgs e)
    {
      if (string.IsNullOrWhiteSpace(this.tbClientName.Text) || string.IsNullOrWhiteSpace(this.tbClientEmail.Text))
      {
        AppLogs.MessageLog("Все поля обязательны для заполнения", ELogStatus.Warning, true);
      }
      else
      {
        this.tcMain.SelectedTab = this.tpMain;
        this.GetLicenseKey();
      }
    }

    /// <summary>
    /// On the key page this closes the form, which runs FLicense_FormClosing; on any other page it
    /// returns to the key page.
    /// </summary>
    private void btnSpecial_Click(object sender, EventArgs e)
    {
      if (this.tcMain.SelectedTab == this.tpMain)
      {
        this.Close();
      }
      else
      {
        this.btnSpecial.Text = this.tcMain.SelectedTab == this.tpMain ? "Назад" : "Закрыть";
        this.tcMain.SelectedTab = this.tcMain.SelectedTab == this.tpMain ? this.tpPartner : this.tpMain;
        this.btnGetLicenseKey.Visible = this.partner != null && this.partner.PartnerID != 0;
      }
    }

    /// <summary>
    /// Flips the mask on each change, so it stays in step with the checkbox only while both start
    /// from their designer values.
    /// </summary>
    private void chbShowBalance_CheckedChanged(object sender, EventArgs e) => this.mtbBalance.UseSystemPasswordChar = !this.mtbBalance.UseSystemPasswordChar;

    /// <summary>
    /// Disposes the designer container, which owns cmsMain and ttMain.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
      if (disposing && this.components != null)
        this.components.Dispose();
      base.Dispose(disposing);
    }

    /// <summary>
    /// Designer layout and event wiring. tcMain uses flat buttons, fixed sizing and an ItemSize of
    /// (0, 1), which leaves no visible tab headers, so pages change only in code. tlpMain stacks
    /// five rows: header, version, current license, tab control and the bottom button.
    /// </summary>
    private void InitializeComponent()
    {
      this.components = (IContainer) new System.ComponentModel.Container();
      ComponentResourceManager componentResourceManager = new ComponentResourceManager(typeof (FLicense));
      this.labelVersion = new Label();
      this.pTop = new Panel();
      this.btnLogin = new Button();
      this.labelProductName = new Label();
      this.gbCurrentLicense = new GroupBox();
      this.lblClient = new Label();
      this.cmsMain = new ContextMenuStrip(this.components);
      this.tsmiCopyEmail = new ToolStripMenuItem();
      this.pBottomButtons = new Panel();
      this.btnSpecial = new Button();
      this.gbActiveLicense = new GroupBox();
      this.btnGetLicenseKey = new Button();
      this.btnLoadFile = new Button();
      this.btnApplyLicense = new Button();
      this.tbLicenseKey = new TextBox();
      this.lblEnterLicenseKey = new Label();
      this.btnGenDeviceID = new Button();
      this.tbDeviceID = new TextBox();
      this.lblDeviceID = new Label();
      this.ofdLicense = new OpenFileDialog();
      this.tlpMain = new TableLayoutPanel();
      this.tcMain = new TabControl();
      this.tpMain = new TabPage();
      this.tpPartner = new TabPage();
      this.gbPartnerInfo = new GroupBox();
      this.lblPartnerBalance = new Label();
      this.chbShowBalance = new CheckBox();
      this.mtbBalance = new MaskedTextBox();
      this.lblLevel = new Label();
      this.pbHero = new PictureBox();
      this.lblPartnerInfo = new Label();
      this.btnEnter = new Button();
      this.lblPassword = new Label();
      this.mtbPassword = new MaskedTextBox();
      this.tbLogin = new TextBox();
      this.lblLogin = new Label();
      this.tpClient = new TabPage();
      this.lblClientInfo2 = new Label();
      this.lblClientInfo1 = new Label();
      this.tbClientName = new TextBox();
      this.lblClientName = new Label();
      this.btnClientOK = new Button();
      this.tbClientEmail = new TextBox();
      this.lblClientEmail = new Label();
      this.ttMain = new ToolTip(this.components);
      this.pTop.SuspendLayout();
      this.gbCurrentLicense.SuspendLayout();
      this.cmsMain.SuspendLayout();
      this.pBottomButtons.SuspendLayout();
      this.gbActiveLicense.SuspendLayout();
      this.tlpMain.SuspendLayout();
      this.tcMain.SuspendLayout();
      this.tpMain.SuspendLayout();
      this.tpPartner.SuspendLayout();
      this.gbPartnerInfo.SuspendLayout();
      ((ISupportInitialize) this.pbHero).BeginInit();
      this.tpClient.SuspendLayout();
      this.SuspendLayout();
      this.labelVersion.Dock = DockStyle.Fill;
      this.labelVersion.Font = new Font("Verdana", 8.25f, FontStyle.Regular, GraphicsUnit.Point, (byte) 204);
      this.labelVersion.Location = new Point(0, 50);
      this.labelVersion.Margin = new Padding(0);
      this.labelVersion.Name = "labelVersion";
      this.labelVersion.Size = new Size(357, 17);
      this.labelVersion.TabIndex = 24;
      this.labelVersion.Text = "Версия";
      this.labelVersion.TextAlign = ContentAlignment.MiddleRight;
      this.pTop.BackColor = Color.FromArgb(64, 64, 64);
      this.pTop.Controls.Add((Control) this.btnLogin);
      this.pTop.Controls.Add((Control) this.labelProductName);
      this.pTop.Location = new Point(0, 0);
      this.pTop.Margin = new Padding(0);
      this.pTop.Name = "pTop";
      this.pTop.Size = new Size(357, 50);
      this.pTop.TabIndex = 29;
      this.btnLogin.BackColor = Color.FromArgb(64, 64, 64);
      this.btnLogin.BackgroundImageLayout = ImageLayout.Zoom;
      this.btnLogin.Cursor = Cursors.Hand;
      this.btnLogin.FlatAppearance.BorderColor = Color.White;
      this.btnLogin.FlatAppearance.BorderSize = 0;
      this.btnLogin.FlatStyle = FlatStyle.Flat;
      this.btnLogin.Image = (Image) componentResourceManager.GetObject("btnLogin.Image");
      this.btnLogin.Location = new Point(310, 3);
      this.btnLogin.Name = "btnLogin";
      this.btnLogin.Size = new Size(44, 44);
      this.btnLogin.TabIndex = 27;
      this.btnLogin.UseVisualStyleBackColor = false;
      this.btnLogin.Click += new EventHandler(this.btnLogin_Click);
      this.labelProductName.Dock = DockStyle.Fill;
      this.labelProductName.Font = new Font("Century Gothic", 12f, FontStyle.Regular, GraphicsUnit.Point, (byte) 204);
      this.labelProductName.ForeColor = Color.White;
      this.labelProductName.Location = new Point(0, 0);
      this.labelProductName.Margin = new Padding(0);
      this.labelProductName.Name = "labelProductName";
      this.labelProductName.Padding = new Padding(10, 0, 0, 0);
      this.labelProductName.Size = new Size(357, 50);
      this.labelProductName.TabIndex = 26;
      this.labelProductName.Text = "Название продукта";
      this.labelProductName.TextAlign = ContentAlignment.MiddleLeft;
      this.gbCurrentLicense.BackColor = SystemColors.Control;
      this.gbCurrentLicense.Controls.Add((Control) this.lblClient);
      this.gbCurrentLicense.Font = new Font("Verdana", 8.25f, FontStyle.Bold, GraphicsUnit.Point, (byte) 204);
      this.gbCurrentLicense.Location = new Point(3, 70);
      this.gbCurrentLicense.Name = "gbCurrentLicense";
      this.gbCurrentLicense.Size = new Size(351, 76);
      this.gbCurrentLicense.TabIndex = 33;
      this.gbCurrentLicense.TabStop = false;
      this.gbCurrentLicense.Text = "Лицензировано на:";
      this.lblClient.AutoSize = true;
      this.lblClient.ContextMenuStrip = this.cmsMain;
      this.lblClient.Dock = DockStyle.Fill;
      this.lblClient.Font = new Font("Verdana", 8.25f, FontStyle.Regular, GraphicsUnit.Point, (byte) 204);
      this.lblClient.ForeColor = Color.Black;
      this.lblClient.Location = new Point(3, 17);
      this.lblClient.Name = "lblClient";
      this.lblClient.Size = new Size(131, 13);
      this.lblClient.TabIndex = 28;
      this.lblClient.Text = "Клиент: Демо версия";
      this.cmsMain.ImageScalingSize = new Size(20, 20);
      this.cmsMain.Items.AddRange(new ToolStripItem[1]{ (ToolStripItem) this.tsmiCopyEmail });
      this.cmsMain.Name = "contextMenuStrip1";
      this.cmsMain.Size = new Size(172, 26);
      this.tsmiCopyEmail.Name = "tsmiCopyEmail";
      this.tsmiCopyEmail.Size = new Size(171, 22);
      this.tsmiCopyEmail.Text = "Копировать Email";
      this.tsmiCopyEmail.Click += new EventHandler(this.tsmiCopyEmail_Click);
      this.pBottomButtons.BackColor = Color.White;
      this.pBottomButtons.Controls.Add((Control) this.btnSpecial);
      this.pBottomButtons.Dock = DockStyle.Fill;
      this.pBottomButtons.Location = new Point(0, 397);
      this.pBottomButtons.Margin = new Padding(0);
      this.pBottomButtons.Name = "pBottomButtons";
      this.pBottomButtons.Size = new Size(357, 50);
      this.pBottomButtons.TabIndex = 34;
      this.btnSpecial.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
      this.btnSpecial.BackColor = Color.DarkOrange;
      this.btnSpecial.FlatAppearance.BorderSize = 0;
      this.btnSpecial.FlatStyle = FlatStyle.Flat;
      this.btnSpecial.Font = new Font("Century Gothic", 9.75f, FontStyle.Regular, GraphicsUnit.Point, (byte) 204);
      this.btnSpecial.ForeColor = Color.White;
      this.btnSpecial.Location = new Point(3, 3);
      this.btnSpecial.Name = "btnSpecial";
      this.btnSpecial.Size = new Size(351, 44);
      this.btnSpecial.TabIndex = 12;
      this.btnSpecial.Text = "Закрыть";
      this.btnSpecial.UseVisualStyleBackColor = false;
      this.btnSpecial.Click += new EventHandler(this.btnSpecial_Click);
      this.gbActiveLicense.BackColor = SystemColors.Control;
      this.gbActiveLicense.Controls.Add((Control) this.btnGetLicenseKey);
      this.gbActiveLicense.Controls.Add((Control) this.btnLoadFile);
      this.gbActiveLicense.Controls.Add((Control) this.btnApplyLicense);
      this.gbActiveLicense.Controls.Add((Control) this.tbLicenseKey);
      this.gbActiveLicense.Controls.Add((Control) this.lblEnterLicenseKey);
      this.gbActiveLicense.Controls.Add((Control) this.btnGenDeviceID);
      this.gbActiveLicense.Controls.Add((Control) this.tbDeviceID);
      this.gbActiveLicense.Controls.Add((Control) this.lblDeviceID);
      this.gbActiveLicense.Dock = DockStyle.Fill;
      this.gbActiveLicense.Font = new Font("Verdana", 8.25f, FontStyle.Bold, GraphicsUnit.Point, (byte) 204);
      this.gbActiveLicense.Location = new Point(0, 0);
      this.gbActiveLicense.Name = "gbActiveLicense";
      this.gbActiveLicense.Size = new Size(349, 239);
      this.gbActiveLicense.TabIndex = 35;
      this.gbActiveLicense.TabStop = false;
      this.gbActiveLicense.Text = "Залицензировать";
      this.btnGetLicenseKey.BackColor = Color.ForestGreen;
      this.btnGetLicenseKey.FlatAppearance.BorderColor = Color.DarkGreen;
      this.btnGetLicenseKey.FlatStyle = FlatStyle.Flat;
      this.btnGetLicenseKey.Font = new Font("Verdana", 8.25f, FontStyle.Regular, GraphicsUnit.Point, (byte) 204);
      this.btnGetLicenseKey.ForeColor = Color.White;
      this.btnGetLicenseKey.Location = new Point(84, 200);
      this.btnGetLicenseKey.Name = "btnGetLicenseKey";
      this.btnGetLicenseKey.Size = new Size(136, 32);
      this.btnGetLicenseKey.TabIndex = 35;
      this.btnGetLicenseKey.Text = "Онлайн активация";
      this.btnGetLicenseKey.UseVisualStyleBackColor = false;
      this.btnGetLicenseKey.Visible = false;
      this.btnGetLicenseKey.Click += new EventHandler(this.btnGetLicenseKey_Click);
      this.btnLoadFile.BackColor = Color.Gainsboro;
      this.btnLoadFile.FlatAppearance.BorderColor = Color.Silver;
      this.btnLoadFile.FlatStyle = FlatStyle.Flat;
      this.btnLoadFile.Font = new Font("Verdana", 8.25f, FontStyle.Regular, GraphicsUnit.Point, (byte) 204);
      this.btnLoadFile.Location = new Point(6, 200);
      this.btnLoadFile.Name = "btnLoadFile";
      this.btnLoadFile.Size = new Size(72, 32);
      this.btnLoadFile.TabIndex = 34;
      this.btnLoadFile.Text = "Из файла";
      this.btnLoadFile.UseVisualStyleBackColor = false;
      this.btnLoadFile.Click += new EventHandler(this.btnLoadFile_Click);
      this.btnApplyLicense.BackColor = Color.Gainsboro;
      this.btnApplyLicense.BackgroundImageLayout = ImageLayout.None;
      this.btnApplyLicense.FlatAppearance.BorderColor = Color.Silver;
      this.btnApplyLicense.FlatStyle = FlatStyle.Flat;
      this.btnApplyLicense.Font = new Font("Verdana", 8.25f, FontStyle.Regular, GraphicsUnit.Point, (byte) 204);
      this.btnApplyLicense.ImageAlign = ContentAlignment.MiddleLeft;
      this.btnApplyLicense.Location = new Point(226, 200);
      this.btnApplyLicense.Name = "btnApplyLicense";
      this.btnApplyLicense.Size = new Size(119, 32);
      this.btnApplyLicense.TabIndex = 33;
      this.btnApplyLicense.Text = "Подтвердить";
      this.btnApplyLicense.UseVisualStyleBackColor = false;
      this.btnApplyLicense.Click += new EventHandler(this.btnApplyLicense_Click);
      this.tbLicenseKey.BorderStyle = BorderStyle.FixedSingle;
      this.tbLicenseKey.Font = new Font("Verdana", 8.25f, FontStyle.Regular, GraphicsUnit.Point, (byte) 204);
      this.tbLicenseKey.Location = new Point(6, 111);
      this.tbLicenseKey.Multiline = true;
      this.tbLicenseKey.Name = "tbLicenseKey";
      this.tbLicenseKey.Size = new Size(339, 83);
      this.tbLicenseKey.TabIndex = 32;
      this.lblEnterLicenseKey.AutoSize = true;
      this.lblEnterLicenseKey.Font = new Font("Verdana", 8.25f, FontStyle.Regular, GraphicsUnit.Point, (byte) 204);
      this.lblEnterLicenseKey.ForeColor = Color.Black;
      this.lblEnterLicenseKey.Location = new Point(6, 95);
      this.lblEnterLicenseKey.Name = "lblEnterLicenseKey";
      this.lblEnterLicenseKey.Size = new Size(175, 13);
      this.lblEnterLicenseKey.TabIndex = 31;
      this.lblEnterLicenseKey.Text = "2. Выбрать или ввести ключ";
      this.btnGenDeviceID.BackColor = Color.Gainsboro;
      this.btnGenDeviceID.FlatAppearance.BorderColor = Color.Silver;
      this.btnGenDeviceID.FlatStyle = FlatStyle.Flat;
      this.btnGenDeviceID.Font = new Font("Verdana", 8.25f, FontStyle.Regular, GraphicsUnit.Point, (byte) 204);
      this.btnGenDeviceID.Location = new Point(6, 60);
      this.btnGenDeviceID.Name = "btnGenDeviceID";
      this.btnGenDeviceID.Size = new Size(339, 32);
      this.btnGenDeviceID.TabIndex = 30;
      this.btnGenDeviceID.Text = "Генерация";
      this.btnGenDeviceID.UseVisualStyleBackColor = false;
      this.btnGenDeviceID.Click += new EventHandler(this.btnGenDeviceID_Click);
      this.tbDeviceID.BorderStyle = BorderStyle.FixedSingle;
      this.tbDeviceID.Font = new Font("Verdana", 8.25f, FontStyle.Regular, GraphicsUnit.Point, (byte) 204);
      this.tbDeviceID.Location = new Point(6, 33);
      this.tbDeviceID.Name = "tbDeviceID";
      this.tbDeviceID.ReadOnly = true;
      this.tbDeviceID.Size = new Size(339, 21);
      this.tbDeviceID.TabIndex = 29;
      this.lblDeviceID.AutoSize = true;
      this.lblDeviceID.Font = new Font("Verdana", 8.25f, FontStyle.Regular, GraphicsUnit.Point, (byte) 204);
      this.lblDeviceID.ForeColor = Color.Black;
      this.lblDeviceID.Location = new Point(6, 17);
      this.lblDeviceID.Name = "lblDeviceID";
      this.lblDeviceID.Size = new Size(205, 13);
      this.lblDeviceID.TabIndex = 28;
      this.lblDeviceID.Text = "1. Сгенерировать код устройства";
      this.ofdLicense.FileName = "License.lic";
      this.ofdLicense.Filter = "Файл лицензии|*.lic|Все файлы|*.*";
      this.tlpMain.BackColor = SystemColors.Control;
      this.tlpMain.ColumnCount = 1;
      this.tlpMain.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100f));
      this.tlpMain.Controls.Add((Control) this.pTop, 0, 0);
      this.tlpMain.Controls.Add((Control) this.labelVersion, 0, 1);
      this.tlpMain.Controls.Add((Control) this.gbCurrentLicense, 0, 2);
      this.tlpMain.Controls.Add((Control) this.pBottomButtons, 0, 4);
      this.tlpMain.Controls.Add((Control) this.tcMain, 0, 3);
      this.tlpMain.Dock = DockStyle.Fill;
      this.tlpMain.Location = new Point(0, 0);
      this.tlpMain.Name = "tlpMain";
      this.tlpMain.RowCount = 5;
      this.tlpMain.RowStyles.Add(new RowStyle(SizeType.Absolute, 50f));
      this.tlpMain.RowStyles.Add(new RowStyle(SizeType.Absolute, 17f));
      this.tlpMain.RowStyles.Add(new RowStyle(SizeType.Absolute, 82f));
      this.tlpMain.RowStyles.Add(new RowStyle(SizeType.Percent, 100f));
      this.tlpMain.RowStyles.Add(new RowStyle(SizeType.Absolute, 50f));
      this.tlpMain.Size = new Size(357, 447);
      this.tlpMain.TabIndex = 36;
      this.tcMain.Appearance = TabAppearance.FlatButtons;
      this.tcMain.Controls.Add((Control) this.tpMain);
      this.tcMain.Controls.Add((Control) this.tpPartner);
      this.tcMain.Controls.Add((Control) this.tpClient);
      this.tcMain.Dock = DockStyle.Fill;
      this.tcMain.ItemSize = new Size(0, 1);
      this.tcMain.Location = new Point(0, 149);
      this.tcMain.Margin = new Padding(0);
      this.tcMain.Name = "tcMain";
      this.tcMain.SelectedIndex = 0;
      this.tcMain.Size = new Size(357, 248);
      this.tcMain.SizeMode = TabSizeMode.Fixed;
      this.tcMain.TabIndex = 35;
      this.tcMain.TabStop = false;
      this.tpMain.BackColor = Color.White;
      this.tpMain.Controls.Add((Control) this.gbActiveLicense);
      this.tpMain.Location = new Point(4, 5);
      this.tpMain.Margin = new Padding(0);
      this.tpMain.Name = "tpMain";
      this.tpMain.Size = new Size(349, 239);
      this.tpMain.TabIndex = 0;
      this.tpMain.Text = "tabPage1";
      this.tpPartner.Controls.Add((Control) this.gbPartnerInfo);
      this.tpPartner.Controls.Add((Control) this.btnEnter);
      this.tpPartner.Controls.Add((Control) this.lblPassword);
      this.tpPartner.Controls.Add((Control) this.mtbPassword);
      this.tpPartner.Controls.Add((Control) this.tbLogin);
      this.tpPartner.Controls.Add((Control) this.lblLogin);
      this.tpPartner.Location = new Point(4, 5);
      this.tpPartner.Name = "tpPartner";
      this.tpPartner.Padding = new Padding(3);
      this.tpPartner.Size = new Size(349, 239);
      this.tpPartner.TabIndex = 1;
      this.tpPartner.Text = "tabPage2";
      this.tpPartner.UseVisualStyleBackColor = true;
      this.gbPartnerInfo.BackColor = SystemColors.Control;
      this.gbPartnerInfo.Controls.Add((Control) this.lblPartnerBalance);
      this.gbPartnerInfo.Controls.Add((Control) this.chbShowBalance);
      this.gbPartnerInfo.Controls.Add((Control) this.mtbBalance);
      this.gbPartnerInfo.Controls.Add((Control) this.lblLevel);
      this.gbPartnerInfo.Controls.Add((Control) this.pbHero);
      this.gbPartnerInfo.Controls.Add((Control) this.lblPartnerInfo);
      this.gbPartnerInfo.Font = new Font("Verdana", 8.25f, FontStyle.Bold, GraphicsUnit.Point, (byte) 204);
      this.gbPartnerInfo.Location = new Point(6, 89);
      this.gbPartnerInfo.Name = "gbPartnerInfo";
      this.gbPartnerInfo.Size = new Size(335, 144);
      this.gbPartnerInfo.TabIndex = 36;
      this.gbPartnerInfo.TabStop = false;
      this.gbPartnerInfo.Text = "Информация";
      this.gbPartnerInfo.Visible = false;
      this.lblPartnerBalance.AutoSize = true;
      this.lblPartnerBalance.BackColor = Color.Transparent;
      this.lblPartnerBalance.Font = new Font("Verdana", 8.25f, FontStyle.Regular, GraphicsUnit.Point, (byte) 204);
      this.lblPartnerBalance.ForeColor = Color.Black;
      this.lblPartnerBalance.Location = new Point(6, 101);
      this.lblPartnerBalance.Name = "lblPartnerBalance";
      this.lblPartnerBalance.Size = new Size(54, 13);
      this.lblPartnerBalance.TabIndex = 33;
      this.lblPartnerBalance.Text = "Баланс:";
      this.lblPartnerBalance.TextAlign = ContentAlignment.MiddleLeft;
      this.chbShowBalance.AutoSize = true;
      this.chbShowBalance.Location = new Point(163, 121);
      this.chbShowBalance.Name = "chbShowBalance";
      this.chbShowBalance.Size = new Size(15, 14);
      this.chbShowBalance.TabIndex = 34;
      this.ttMain.SetToolTip((Control) this.chbShowBalance, "Показать/скрыть баланс");
      this.chbShowBalance.UseVisualStyleBackColor = true;
      this.chbShowBalance.CheckedChanged += new EventHandler(this.chbShowBalance_CheckedChanged);
      this.mtbBalance.BorderStyle = BorderStyle.FixedSingle;
      this.mtbBalance.Font = new Font("Verdana", 9f, FontStyle.Regular, GraphicsUnit.Point, (byte) 204);
      this.mtbBalance.Location = new Point(9, 117);
      this.mtbBalance.Name = "mtbBalance";
      this.mtbBalance.ReadOnly = true;
      this.mtbBalance.Size = new Size(172, 22);
      this.mtbBalance.TabIndex = 32;
      this.mtbBalance.Text = "123";
      this.mtbBalance.UseSystemPasswordChar = true;
      this.lblLevel.BackColor = Color.Silver;
      this.lblLevel.BorderStyle = BorderStyle.FixedSingle;
      this.lblLevel.Font = new Font("Century Gothic", 9.75f, FontStyle.Regular, GraphicsUnit.Point, (byte) 204);
      this.lblLevel.ForeColor = Color.White;
      this.lblLevel.Location = new Point(229, 116);
      this.lblLevel.Name = "lblLevel";
      this.lblLevel.Size = new Size(100, 24);
      this.lblLevel.TabIndex = 31;
      this.lblLevel.Text = "Уровень 1";
      this.lblLevel.TextAlign = ContentAlignment.MiddleCenter;
      this.lblLevel.Visible = false;
      this.pbHero.BorderStyle = BorderStyle.FixedSingle;
      this.pbHero.Image = (Image) componentResourceManager.GetObject("pbHero.Image");
      this.pbHero.Location = new Point(229, 17);
      this.pbHero.Name = "pbHero";
      this.pbHero.Size = new Size(100, 100);
      this.pbHero.SizeMode = PictureBoxSizeMode.CenterImage;
      this.pbHero.TabIndex = 30;
      this.pbHero.TabStop = false;
      this.pbHero.Visible = false;
      this.lblPartnerInfo.ContextMenuStrip = this.cmsMain;
      this.lblPartnerInfo.Font = new Font("Verdana", 8.25f, FontStyle.Regular, GraphicsUnit.Point, (byte) 204);
      this.lblPartnerInfo.ForeColor = Color.Black;
      this.lblPartnerInfo.Location = new Point(6, 17);
      this.lblPartnerInfo.Name = "lblPartnerInfo";
      this.lblPartnerInfo.Size = new Size(217, 84);
      this.lblPartnerInfo.TabIndex = 29;
      this.lblPartnerInfo.Text = "Партнёр:";
      this.btnEnter.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
      this.btnEnter.BackColor = Color.Gray;
      this.btnEnter.FlatAppearance.BorderSize = 0;
      this.btnEnter.FlatStyle = FlatStyle.Flat;
      this.btnEnter.Font = new Font("Verdana", 9.75f, FontStyle.Regular, GraphicsUnit.Point, (byte) 204);
      this.btnEnter.ForeColor = Color.White;
      this.btnEnter.Location = new Point(193, 23);
      this.btnEnter.Name = "btnEnter";
      this.btnEnter.Size = new Size(148, 60);
      this.btnEnter.TabIndex = 35;
      this.btnEnter.Text = "Авторизация";
      this.btnEnter.UseVisualStyleBackColor = false;
      this.btnEnter.Click += new EventHandler(this.btnEnter_Click);
      this.lblPassword.AutoSize = true;
      this.lblPassword.Font = new Font("Verdana", 8.25f, FontStyle.Regular, GraphicsUnit.Point, (byte) 204);
      this.lblPassword.ForeColor = Color.Black;
      this.lblPassword.Location = new Point(8, 47);
      this.lblPassword.Name = "lblPassword";
      this.lblPassword.Size = new Size(50, 13);
      this.lblPassword.TabIndex = 34;
      this.lblPassword.Text = "Пароль";
      this.mtbPassword.Anchor = AnchorStyles.Top | AnchorStyles.Right;
      this.mtbPassword.BorderStyle = BorderStyle.FixedSingle;
      this.mtbPassword.Location = new Point(6, 63);
      this.mtbPassword.Name = "mtbPassword";
      this.mtbPassword.Size = new Size(181, 20);
      this.mtbPassword.TabIndex = 33;
      this.mtbPassword.Tag = (object) "0";
      this.mtbPassword.UseSystemPasswordChar = true;
      this.tbLogin.BorderStyle = BorderStyle.FixedSingle;
      this.tbLogin.Font = new Font("Verdana", 8.25f, FontStyle.Regular, GraphicsUnit.Point, (byte) 204);
      this.tbLogin.Location = new Point(6, 23);
      this.tbLogin.Name = "tbLogin";
      this.tbLogin.Size = new Size(181, 21);
      this.tbLogin.TabIndex = 31;
      this.lblLogin.AutoSize = true;
      this.lblLogin.Font = new Font("Verdana", 8.25f, FontStyle.Regular, GraphicsUnit.Point, (byte) 204);
      this.lblLogin.ForeColor = Color.Black;
      this.lblLogin.Location = new Point(8, 7);
      this.lblLogin.Name = "lblLogin";
      this.lblLogin.Size = new Size(79, 13);
      this.lblLogin.TabIndex = 30;
      this.lblLogin.Text = "ID партнёра";
      this.tpClient.Controls.Add((Control) this.lblClientInfo2);
      this.tpClient.Controls.Add((Control) this.lblClientInfo1);
      this.tpClient.Controls.Add((Control) this.tbClientName);
      this.tpClient.Controls.Add((Control) this.lblClientName);
      this.tpClient.Controls.Add((Control) this.btnClientOK);
      this.tpClient.Controls.Add((Control) this.tbClientEmail);
      this.tpClient.Controls.Add((Control) this.lblClientEmail);
      this.tpClient.Location = new Point(4, 5);
      this.tpClient.Name = "tpClient";
      this.tpClient.Padding = new Padding(3);
      this.tpClient.Size = new Size(349, 239);
      this.tpClient.TabIndex = 2;
      this.tpClient.Text = "tabPage1";
      this.tpClient.UseVisualStyleBackColor = true;
      this.lblClientInfo2.BackColor = Color.AntiqueWhite;
      this.lblClientInfo2.BorderStyle = BorderStyle.FixedSingle;
      this.lblClientInfo2.Font = new Font("Verdana", 8.25f, FontStyle.Regular, GraphicsUnit.Point, (byte) 204);
      this.lblClientInfo2.ForeColor = Color.Black;
      this.lblClientInfo2.Location = new Point(6, 111);
      this.lblClientInfo2.Name = "lblClientInfo2";
      this.lblClientInfo2.Size = new Size(337, 26);
      this.lblClientInfo2.TabIndex = 42;
      this.lblClientInfo2.Text = "Укажите ФИО клиента или название компании";
      this.lblClientInfo2.TextAlign = ContentAlignment.MiddleCenter;
      this.lblClientInfo1.BackColor = Color.AntiqueWhite;
      this.lblClientInfo1.BorderStyle = BorderStyle.FixedSingle;
      this.lblClientInfo1.Font = new Font("Verdana", 8.25f, FontStyle.Regular, GraphicsUnit.Point, (byte) 204);
      this.lblClientInfo1.ForeColor = Color.Black;
      this.lblClientInfo1.Location = new Point(6, 39);
      this.lblClientInfo1.Name = "lblClientInfo1";
      this.lblClientInfo1.Size = new Size(337, 26);
      this.lblClientInfo1.TabIndex = 41;
      this.lblClientInfo1.Text = "Укажите Email за ним закрепляется лицензия";
      this.lblClientInfo1.TextAlign = ContentAlignment.MiddleCenter;
      this.tbClientName.BorderStyle = BorderStyle.FixedSingle;
      this.tbClientName.Font = new Font("Verdana", 8.25f, FontStyle.Regular, GraphicsUnit.Point, (byte) 204);
      this.tbClientName.Location = new Point(6, 91);
      this.tbClientName.Name = "tbClientName";
      this.tbClientName.Size = new Size(337, 21);
      this.tbClientName.TabIndex = 40;
      this.lblClientName.AutoSize = true;
      this.lblClientName.Font = new Font("Verdana", 8.25f, FontStyle.Regular, GraphicsUnit.Point, (byte) 204);
      this.lblClientName.ForeColor = Color.Black;
      this.lblClientName.Location = new Point(6, 75);
      this.lblClientName.Name = "lblClientName";
      this.lblClientName.Size = new Size(29, 13);
      this.lblClientName.TabIndex = 39;
      this.lblClientName.Text = "Имя";
      this.btnClientOK.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
      this.btnClientOK.BackColor = Color.Gray;
      this.btnClientOK.FlatAppearance.BorderSize = 0;
      this.btnClientOK.FlatStyle = FlatStyle.Flat;
      this.btnClientOK.Font = new Font("Verdana", 9.75f, FontStyle.Regular, GraphicsUnit.Point, (byte) 204);
      this.btnClientOK.ForeColor = Color.White;
      this.btnClientOK.Location = new Point(6, 140);
      this.btnClientOK.Name = "btnClientOK";
      this.btnClientOK.Size = new Size(337, 36);
      this.btnClientOK.TabIndex = 38;
      this.btnClientOK.Text = "Подтвердить";
      this.btnClientOK.UseVisualStyleBackColor = false;
      this.btnClientOK.Click += new EventHandler(this.btnClientOK_Click);
      this.tbClientEmail.BorderStyle = BorderStyle.FixedSingle;
      this.tbClientEmail.Font = new Font("Verdana", 8.25f, FontStyle.Regular, GraphicsUnit.Point, (byte) 204);
      this.tbClientEmail.Location = new Point(6, 19);
      this.tbClientEmail.Name = "tbClientEmail";
      this.tbClientEmail.Size = new Size(337, 21);
      this.tbClientEmail.TabIndex = 37;
      this.lblClientEmail.AutoSize = true;
      this.lblClientEmail.Font = new Font("Verdana", 8.25f, FontStyle.Regular, GraphicsUnit.Point, (byte) 204);
      this.lblClientEmail.ForeColor = Color.Black;
      this.lblClientEmail.Location = new Point(6, 3);
      this.lblClientEmail.Name = "lblClientEmail";
      this.lblClientEmail.Size = new Size(38, 13);
      this.lblClientEmail.TabIndex = 36;
      this.lblClientEmail.Text = "Email";
      this.AutoScaleDimensions = new SizeF(6f, 13f);
      this.AutoScaleMode = AutoScaleMode.Font;
      this.BackColor = Color.White;
      this.ClientSize = new Size(357, 447);
      this.Controls.Add((Control) this.tlpMain);
      this.FormBorderStyle = FormBorderStyle.FixedDialog;
      this.Icon = (Icon) componentResourceManager.GetObject("$this.Icon");
      this.MaximizeBox = false;
      this.MinimizeBox = false;
      this.Name = nameof (FLicense);
      this.StartPosition = FormStartPosition.CenterParent;
      this.Text = "Лицензирование";
      this.FormClosing += new FormClosingEventHandler(this.FLicense_FormClosing);
      this.Load += new EventHandler(this.FLicense_Load);
      this.pTop.ResumeLayout(false);
      this.gbCurrentLicense.ResumeLayout(false);
      this.gbCurrentLicense.PerformLayout();
      this.cmsMain.ResumeLayout(false);
      this.pBottomButtons.ResumeLayout(false);
      this.gbActiveLicense.ResumeLayout(false);
      this.gbActiveLicense.PerformLayout();
      this.tlpMain.ResumeLayout(false);
      this.tcMain.ResumeLayout(false);
      this.tpMain.ResumeLayout(false);
      this.tpPartner.ResumeLayout(false);
      this.tpPartner.PerformLayout();
      this.gbPartnerInfo.ResumeLayout(false);
      this.gbPartnerInfo.PerformLayout();
      ((ISupportInitialize) this.pbHero).EndInit();
      this.tpClient.ResumeLayout(false);
      this.tpClient.PerformLayout();
      this.ResumeLayout(false);
    }
  }
}
