/*
 * Collects and confirms an EDO user's personal data before registration, and defines the data
 * shapes exchanged with the EDO platform. fUserData takes a UserCert and requests a registration
 * token from TockenServiceClient on load. It then prefills its fields from the certificate's user.
 * On OK it writes a rebuilt UserCert and the token into the static fields fEDO.RegUserJSON and
 * fEDO.TempTocken, which the caller reads after the dialog closes. DP_IZVPOL maps an XML
 * receipt-notice file with Cyrillic names for XmlSerializer, and EdoResponseDocsFlows mirrors JSON
 * responses listing document flows and errors.
 */
using RestSharp;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Xml.Serialization;
using System.Drawing;
using System.Windows.Forms;
using System.Security.Cryptography.X509Certificates;
using System.Text.RegularExpressions;
using Newtonsoft.Json;
using System.IO;

using LormeVan.TeltaRex.Modules.EDO_Platforma;
using LormeVan.TeltaRex.Modules.EDO_Platforma.EDO_Shems;
using LormeVan.TockenService;

namespace LormeVan.TeltaRex.Modules.EDO_Platforma
{
    #region ФОРМА   РЕГИСТРАЦИЯ ПОЛЬЗОВАТЕЛЯ 

    /// <summary>
    /// The dialog hands its result back through fEDO's static fields and the tockenTeltaRex
    /// property. Those fields are written only on a successful OK.
    /// </summary>
    public class fUserData : Form
    {
        /// <summary>
        /// The form has no fields for Certificate and Snils, so both are copied unchanged from here
        /// into the result.
        /// </summary>
        private EDO_Shems.RegUser.UserCert RegUs;

        /// <summary>
        /// Each token request closes this client afterwards, so every later request first needs a
        /// fresh instance.
        /// </summary>
        private TockenServiceClient TockenClient = new TockenServiceClient();

        /// <summary>Токен регистрации, полученный окном (его же окно оставляет в fEDO.TempTocken).</summary>
        public string tockenTeltaRex => tbTocken.Text;

        /// <summary>
        /// RegUs, its EdmUser and its FullName must be non-null, because the Load handler
        /// dereferences them without checks.
        /// </summary>
        public fUserData(EDO_Shems.RegUser.UserCert RegUs)
        {
            this.RegUs = RegUs;
            InitializeComponent();
        }

        private void FUserData_Load(object sender, EventArgs e)
        {

            // A closed WCF client cannot be reopened, so a closed one is replaced here. A client
            // fresh from the field initializer is still in the Created state and is used as is.
            if (TockenClient.State == System.ServiceModel.CommunicationState.Closed)
            {
                TockenClient = new TockenServiceClient();
            }

            // The reply goes straight into the text box. CheckText later rejects any text
            // containing the "Error_GETTocken " marker.
            tbTocken.Text = TockenClient.GetTocken("TeltaRexRegistrationEdoUser", "<TOKEN_SERVICE_PASSWORD>");

            // After Close the state is Closed, so a later refresh builds a new client before
            // calling again.
            TockenClient.Close();



            // These are only prefilled values; the user may edit every field before confirming.
            tbLastName.Text = RegUs.EdmUser.FullName.Last;
            tbFirstName.Text = RegUs.EdmUser.FullName.First;
            tbMiddleName.Text = RegUs.EdmUser.FullName.Middle;
            tbPosition.Text = RegUs.EdmUser.Position;
            tbPhone.Text = RegUs.EdmUser.Phone;
            tbEmail.Text = RegUs.EdmUser.Email;


        }

        /// <summary>
        /// Returns true only when email, phone and token are non-blank and the token lacks the
        /// error marker. The salmon colouring from the TextChanged handlers is not consulted, so a
        /// non-blank but malformed email still passes. Name and position may be empty.
        /// </summary>
        private bool CheckText()
        {
            bool res = true;
            if (string.IsNullOrWhiteSpace(tbEmail.Text))
                res = false;
            if (string.IsNullOrWhiteSpace(tbPhone.Text))
                res = false;
            if (string.IsNullOrWhiteSpace(tbTocken.Text))
                res = false;

            if (tbTocken.Text.Contains("Error_GETTocken "))
                res = false;

            return res;
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            if (CheckText())
            {

                // A new object is built instead of editing RegUs, so the caller's original data
                // stays untouched if the dialog is cancelled.
                fEDO.RegUserJSON = new EDO_Shems.RegUser.UserCert
                {
                    Certificate = RegUs.Certificate,
                    EdmUser = new EDO_Shems.RegUser.EdmUser
                    {
                        Email = tbEmail.Text,
                        Phone = tbPhone.Text,
                        Position = tbPosition.Text,
                        FullName= new EDO_Shems.RegUser.Name
                        {
                            Middle = tbMiddleName.Text,
                            First = tbFirstName.Text,
                            Last  = tbLastName.Text
                        },
                        Snils=RegUs.EdmUser.Snils
                    }
                }; 

                // Both static fields are set before DialogResult, so they already hold the new
                // values when ShowDialog returns OK.
                fEDO.TempTocken = tbTocken.Text;

                // Setting DialogResult on a modally shown form closes it; on failed validation the
                // form stays open.
                this.DialogResult = DialogResult.OK;
            }
            else
                MessageBox.Show("Заполнены не все поля.\n\nПоля отмеченные символом (*) обязательны для заполнения!", "Внимание!", MessageBoxButtons.OK, MessageBoxIcon.Error);
        }

        private void Panel1_Paint(object sender, PaintEventArgs e)
        {

        }

        private void tbEmail_TextChanged(object sender, EventArgs e)
        {
            string expr = @"^(?("")(""[^""]+?""@)|(([0-9a-z]((\.(?!\.))|[-!#\$%&'\*\+/=\?\^`\{\}\|~\w])*)(?<=[0-9a-z])@))(?(\[)(\[(\d{1,3}\.){3}\d{1,3}\])|(([0-9a-z][-\w]*[0-9a-z]*\.)+[a-z0-9]{2,17}))$";
            tbEmail.BackColor = Regex.IsMatch(tbEmail.Text, expr, RegexOptions.IgnoreCase) ? Color.White : Color.LightSalmon;
        }

        private void tbTocken_TextChanged(object sender, EventArgs e)
        {

        }

        private void btnRefreshTocken_Click(object sender, EventArgs e)
        {

            // A faulted client cannot be closed normally. Abort moves it to Closed, which the next
            // check then replaces.
            if (TockenClient.State == System.ServiceModel.CommunicationState.Faulted)
            {
                TockenClient.Abort();
            }

            if (TockenClient.State == System.ServiceModel.CommunicationState.Closed)
            {
                TockenClient = new TockenServiceClient();
            }

            // The new token overwrites whatever the user typed into the token box.
            tbTocken.Text = TockenClient.GetTocken("TeltaRexRegistrationEdoUser", "<TOKEN_SERVICE_PASSWORD>");

            TockenClient.Close();
        }

        private void tbPhone_TextChanged(object sender, EventArgs e)
        {
            // Accepts two to eleven digits and nothing else: 12345 turns white, while +12345 or 12
            // 34 turns salmon. The box allows 25 characters, so anything longer than 11 is always
            // coloured salmon.
            string expr = @"^[0-9]{2,11}$";
            tbPhone.BackColor = Regex.IsMatch(tbPhone.Text, expr, RegexOptions.IgnoreCase) ? Color.White : Color.LightSalmon;
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Not assigned in InitializeComponent, so Dispose skips it while it stays null.
        /// </summary>
        private IContainer components = null;
        private Button btnOK;
        private TableLayoutPanel tlpMain;
        private Panel panel1;
        private Label lblPhone;
        private Label lblEmail;
        private Label lblPosition;
        private Label lblMiddleName;
        private Label lblFirstName;
        private Label lblLastName;
        private TextBox tbPhone;
        private TextBox tbEmail;
        private TextBox tbPosition;
        private TextBox tbMiddleName;
        private TextBox tbFirstName;
        private TextBox tbLastName;
        private Label lblInfo;
        private Button btnRefreshTocken;
        private Label lblTocken;
        private TextBox tbTocken;

        /// <summary>
        /// Designer components are released only on explicit disposal; the base call then disposes
        /// the child controls.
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
        /// Builds a single-column table: the field panel fills the height above a fixed 59-pixel
        /// row holding the OK button. It also wires the Load, Click and TextChanged handlers above.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(fUserData));
            this.btnOK = new Button();
            this.tlpMain = new TableLayoutPanel();
            this.panel1 = new Panel();
            this.btnRefreshTocken = new Button();
            this.lblTocken = new Label();
            this.tbTocken = new TextBox();
            this.lblInfo = new Label();
            this.lblPhone = new Label();
            this.lblEmail = new Label();
            this.lblPosition = new Label();
            this.lblMiddleName = new Label();
            this.lblFirstName = new Label();
            this.lblLastName = new Label();
            this.tbPhone = new TextBox();
            this.tbEmail = new TextBox();
            this.tbPosition = new TextBox();
            this.tbMiddleName = new TextBox();
            this.tbFirstName = new TextBox();
            this.tbLastName = new TextBox();
            this.tlpMain.SuspendLayout();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnOK
            // 
            this.btnOK.BackColor = Color.ForestGreen;
            this.btnOK.Dock = DockStyle.Fill;
            this.btnOK.FlatAppearance.BorderSize = 0;
            this.btnOK.FlatStyle = FlatStyle.Flat;
            this.btnOK.Font = new Font("Verdana", 9.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(204)));
            this.btnOK.ForeColor = Color.White;
            this.btnOK.Location = new Point(3, 389);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new Size(341, 53);
            this.btnOK.TabIndex = 12;
            this.btnOK.Text = "Записать";
            this.btnOK.UseVisualStyleBackColor = false;
            this.btnOK.Click += new EventHandler(this.btnOK_Click);
            // 
            // tlpMain
            // 
            this.tlpMain.ColumnCount = 1;
            this.tlpMain.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            this.tlpMain.Controls.Add(this.panel1, 0, 0);
            this.tlpMain.Controls.Add(this.btnOK, 0, 1);
            this.tlpMain.Dock = DockStyle.Fill;
            this.tlpMain.Location = new Point(0, 0);
            this.tlpMain.Name = "tlpMain";
            this.tlpMain.RowCount = 2;
            this.tlpMain.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            this.tlpMain.RowStyles.Add(new RowStyle(SizeType.Absolute, 59F));
            this.tlpMain.Size = new Size(347, 445);
            this.tlpMain.TabIndex = 13;
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.btnRefreshTocken);
            this.panel1.Controls.Add(this.lblTocken);
            this.panel1.Controls.Add(this.tbTocken);
            this.panel1.Controls.Add(this.lblInfo);
            this.panel1.Controls.Add(this.lblPhone);
            this.panel1.Controls.Add(this.lblEmail);
            this.panel1.Controls.Add(this.lblPosition);
            this.panel1.Controls.Add(this.lblMiddleName);
            this.panel1.Controls.Add(this.lblFirstName);
            this.panel1.Controls.Add(this.lblLastName);
            this.panel1.Controls.Add(this.tbPhone);
            this.panel1.Controls.Add(this.tbEmail);
            this.panel1.Controls.Add(this.tbPosition);
            this.panel1.Controls.Add(this.tbMiddleName);
            this.panel1.Controls.Add(this.tbFirstName);
            this.panel1.Controls.Add(this.tbLastName);
            this.panel1.Dock = DockStyle.Fill;
            this.panel1.Location = new Point(3, 3);
            this.panel1.Name = "panel1";
            this.panel1.Size = new Size(341, 380);
            this.panel1.TabIndex = 0;
            this.panel1.Paint += new PaintEventHandler(this.Panel1_Paint);
            // 
            // btnRefreshTocken
            // 
            this.btnRefreshTocken.Image = global::LormeVan.Resources.GlobalResources.Refresh32;
            this.btnRefreshTocken.Location = new Point(292, 272);
            this.btnRefreshTocken.Name = "btnRefreshTocken";
            this.btnRefreshTocken.Size = new Size(43, 49);
            this.btnRefreshTocken.TabIndex = 29;
            this.btnRefreshTocken.UseVisualStyleBackColor = true;
            this.btnRefreshTocken.Click += new EventHandler(this.btnRefreshTocken_Click);
            // 
            // lblTocken
            // 
            this.lblTocken.AutoSize = true;
            this.lblTocken.Font = new Font("Verdana", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(204)));
            this.lblTocken.Location = new Point(15, 253);
            this.lblTocken.Name = "lblTocken";
            this.lblTocken.Size = new Size(89, 18);
            this.lblTocken.TabIndex = 28;
            this.lblTocken.Text = "Tocken (*)";
            // 
            // tbTocken
            // 
            this.tbTocken.BorderStyle = BorderStyle.FixedSingle;
            this.tbTocken.Font = new Font("Verdana", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(204)));
            this.tbTocken.Location = new Point(12, 272);
            this.tbTocken.Margin = new Padding(4, 3, 4, 3);
            this.tbTocken.MaxLength = 50;
            this.tbTocken.Multiline = true;
            this.tbTocken.Name = "tbTocken";
            this.tbTocken.Size = new Size(273, 49);
            this.tbTocken.TabIndex = 27;
            this.tbTocken.TextChanged += new EventHandler(this.tbTocken_TextChanged);
            // 
            // lblInfo
            // 
            this.lblInfo.BackColor = Color.Wheat;
            this.lblInfo.BorderStyle = BorderStyle.FixedSingle;
            this.lblInfo.Font = new Font("Verdana", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(204)));
            this.lblInfo.Location = new Point(9, 339);
            this.lblInfo.Name = "lblInfo";
            this.lblInfo.Size = new Size(326, 41);
            this.lblInfo.TabIndex = 26;
            this.lblInfo.Text = " (*) - Поля обязательные для заполнения. ";
            this.lblInfo.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // lblPhone
            // 
            this.lblPhone.AutoSize = true;
            this.lblPhone.Font = new Font("Verdana", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(204)));
            this.lblPhone.Location = new Point(175, 199);
            this.lblPhone.Name = "lblPhone";
            this.lblPhone.Size = new Size(110, 18);
            this.lblPhone.TabIndex = 23;
            this.lblPhone.Text = "Телефон  (*)";
            // 
            // lblEmail
            // 
            this.lblEmail.AutoSize = true;
            this.lblEmail.Font = new Font("Verdana", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(204)));
            this.lblEmail.Location = new Point(15, 199);
            this.lblEmail.Name = "lblEmail";
            this.lblEmail.Size = new Size(76, 18);
            this.lblEmail.TabIndex = 22;
            this.lblEmail.Text = "Email (*)";
            // 
            // lblPosition
            // 
            this.lblPosition.AutoSize = true;
            this.lblPosition.Font = new Font("Verdana", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(204)));
            this.lblPosition.Location = new Point(15, 151);
            this.lblPosition.Name = "lblPosition";
            this.lblPosition.Size = new Size(94, 18);
            this.lblPosition.TabIndex = 21;
            this.lblPosition.Text = "Должность";
            // 
            // lblMiddleName
            // 
            this.lblMiddleName.AutoSize = true;
            this.lblMiddleName.Font = new Font("Verdana", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(204)));
            this.lblMiddleName.Location = new Point(15, 103);
            this.lblMiddleName.Name = "lblMiddleName";
            this.lblMiddleName.Size = new Size(79, 18);
            this.lblMiddleName.TabIndex = 20;
            this.lblMiddleName.Text = "Отчество";
            // 
            // lblFirstName
            // 
            this.lblFirstName.AutoSize = true;
            this.lblFirstName.Font = new Font("Verdana", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(204)));
            this.lblFirstName.Location = new Point(15, 55);
            this.lblFirstName.Name = "lblFirstName";
            this.lblFirstName.Size = new Size(38, 18);
            this.lblFirstName.TabIndex = 19;
            this.lblFirstName.Text = "Имя";
            // 
            // lblLastName
            // 
            this.lblLastName.AutoSize = true;
            this.lblLastName.Font = new Font("Verdana", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(204)));
            this.lblLastName.Location = new Point(15, 7);
            this.lblLastName.Name = "lblLastName";
            this.lblLastName.Size = new Size(76, 18);
            this.lblLastName.TabIndex = 18;
            this.lblLastName.Text = "Фамилия";
            // 
            // tbPhone
            // 
            this.tbPhone.BorderStyle = BorderStyle.FixedSingle;
            this.tbPhone.Font = new Font("Verdana", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(204)));
            this.tbPhone.Location = new Point(179, 218);
            this.tbPhone.MaxLength = 25;
            this.tbPhone.Name = "tbPhone";
            this.tbPhone.Size = new Size(159, 26);
            this.tbPhone.TabIndex = 17;
            this.tbPhone.TextChanged += new EventHandler(this.tbPhone_TextChanged);
            // 
            // tbEmail
            // 
            this.tbEmail.BorderStyle = BorderStyle.FixedSingle;
            this.tbEmail.Font = new Font("Verdana", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(204)));
            this.tbEmail.Location = new Point(12, 218);
            this.tbEmail.Margin = new Padding(4, 3, 4, 3);
            this.tbEmail.MaxLength = 50;
            this.tbEmail.Name = "tbEmail";
            this.tbEmail.Size = new Size(159, 26);
            this.tbEmail.TabIndex = 16;
            this.tbEmail.TextChanged += new EventHandler(this.tbEmail_TextChanged);
            // 
            // tbPosition
            // 
            this.tbPosition.BorderStyle = BorderStyle.FixedSingle;
            this.tbPosition.Font = new Font("Verdana", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(204)));
            this.tbPosition.Location = new Point(12, 170);
            this.tbPosition.MaxLength = 100;
            this.tbPosition.Name = "tbPosition";
            this.tbPosition.Size = new Size(326, 26);
            this.tbPosition.TabIndex = 15;
            // 
            // tbMiddleName
            // 
            this.tbMiddleName.BorderStyle = BorderStyle.FixedSingle;
            this.tbMiddleName.Font = new Font("Verdana", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(204)));
            this.tbMiddleName.Location = new Point(12, 122);
            this.tbMiddleName.Margin = new Padding(4, 3, 4, 3);
            this.tbMiddleName.MaxLength = 50;
            this.tbMiddleName.Name = "tbMiddleName";
            this.tbMiddleName.Size = new Size(326, 26);
            this.tbMiddleName.TabIndex = 14;
            // 
            // tbFirstName
            // 
            this.tbFirstName.BorderStyle = BorderStyle.FixedSingle;
            this.tbFirstName.Font = new Font("Verdana", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(204)));
            this.tbFirstName.Location = new Point(12, 74);
            this.tbFirstName.Margin = new Padding(4, 3, 4, 3);
            this.tbFirstName.MaxLength = 50;
            this.tbFirstName.Name = "tbFirstName";
            this.tbFirstName.Size = new Size(326, 26);
            this.tbFirstName.TabIndex = 13;
            // 
            // tbLastName
            // 
            this.tbLastName.BorderStyle = BorderStyle.FixedSingle;
            this.tbLastName.Font = new Font("Verdana", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(204)));
            this.tbLastName.Location = new Point(12, 26);
            this.tbLastName.Margin = new Padding(4, 3, 4, 3);
            this.tbLastName.MaxLength = 50;
            this.tbLastName.Name = "tbLastName";
            this.tbLastName.Size = new Size(326, 26);
            this.tbLastName.TabIndex = 12;
            // 
            // fUserData
            // 
            this.AutoScaleDimensions = new SizeF(8F, 16F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(347, 445);
            this.Controls.Add(this.tlpMain);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.Icon = ((Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "fUserData";
            this.Text = "Регистрация пользователя";
            this.Load += new EventHandler(this.FUserData_Load);
            this.tlpMain.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion
    }
    #endregion
}

namespace LormeVan.TeltaRex.Modules.EDO_Platforma.EDO_Shems
{
    #region Файл информации об извещении о получении электронного документа с полной электронной подписью 
    /// <summary>
    /// XmlSerializer types whose root is Файл, holding one Документ with the participant, the
    /// receipt details, the sender and the signer. Every value, including ДатаПол and ВремяПол, is
    /// a string, so whoever fills the object must format dates and times.
    /// </summary>
    public class DP_IZVPOL
    {


        [XmlRoot(ElementName = "ЮЛ")]
        public class ЮЛ
        {
            [XmlAttribute(AttributeName = "НаимОрг")]
            public string НаимОрг { get; set; }
            [XmlAttribute(AttributeName = "ИННЮЛ")]
            public string ИННЮЛ { get; set; }
            [XmlAttribute(AttributeName = "КПП")]
            public string КПП { get; set; }
        }

        [XmlRoot(ElementName = "УчастЭДО")]
        public class УчастЭДО
        {
            [XmlElement(ElementName = "ЮЛ")]
            public ЮЛ ЮЛ { get; set; }
            [XmlAttribute(AttributeName = "ИдУчастЭДО")]
            public string ИдУчастЭДО { get; set; }
        }

        [XmlRoot(ElementName = "СведПолФайл")]
        public class СведПолФайл
        {
            /// <summary>
            /// Written as element text, unlike the other scalar values here, which are attributes.
            /// </summary>
            [XmlElement(ElementName = "ЭЦППолФайл")]
            public string ЭЦППолФайл { get; set; }
            [XmlAttribute(AttributeName = "ИмяПостФайла")]
            public string ИмяПостФайла { get; set; }
        }

        [XmlRoot(ElementName = "СвИзвПолуч")]
        public class СвИзвПолуч
        {
            [XmlElement(ElementName = "СведПолФайл")]
            public СведПолФайл СведПолФайл { get; set; }
            [XmlAttribute(AttributeName = "ДатаПол")]
            public string ДатаПол { get; set; }
            [XmlAttribute(AttributeName = "ВремяПол")]
            public string ВремяПол { get; set; }
        }

        [XmlRoot(ElementName = "ОтпрДок")]
        public class ОтпрДок
        {
            [XmlElement(ElementName = "ЮЛ")]
            public ЮЛ ЮЛ { get; set; }
            [XmlAttribute(AttributeName = "ИдУчастЭДО")]
            public string ИдУчастЭДО { get; set; }
        }

        [XmlRoot(ElementName = "ФИО")]
        public class ФИО
        {
            [XmlAttribute(AttributeName = "Фамилия")]
            public string Фамилия { get; set; }
            [XmlAttribute(AttributeName = "Имя")]
            public string Имя { get; set; }
            [XmlAttribute(AttributeName = "Отчество")]
            public string Отчество { get; set; }
        }

        [XmlRoot(ElementName = "Подписант")]
        public class Подписант
        {
            [XmlElement(ElementName = "ФИО")]
            public ФИО ФИО { get; set; }
            [XmlAttribute(AttributeName = "Должность")]
            public string Должность { get; set; }
        }

        /// <summary>
        /// Child elements are emitted in property order: УчастЭДО, СвИзвПолуч, ОтпрДок, Подписант.
        /// КНД is written as an attribute.
        /// </summary>
        [XmlRoot(ElementName = "Документ")]
        public class Документ
        {
            [XmlElement(ElementName = "УчастЭДО")]
            public УчастЭДО УчастЭДО { get; set; }
            [XmlElement(ElementName = "СвИзвПолуч")]
            public СвИзвПолуч СвИзвПолуч { get; set; }
            [XmlElement(ElementName = "ОтпрДок")]
            public ОтпрДок ОтпрДок { get; set; }
            [XmlElement(ElementName = "Подписант")]
            public Подписант Подписант { get; set; }
            [XmlAttribute(AttributeName = "КНД")]
            public string КНД { get; set; }
        }

        [XmlRoot(ElementName = "Файл")]
        public class Файл
        {
            [XmlElement(ElementName = "Документ")]
            public Документ Документ { get; set; }
            [XmlAttribute(AttributeName = "ИдФайл")]
            public string ИдФайл { get; set; }
            [XmlAttribute(AttributeName = "ВерсПрог")]
            public string ВерсПрог { get; set; }
            [XmlAttribute(AttributeName = "ВерсФорм")]
            public string ВерсФорм { get; set; }
        }
    }
    #endregion

    #region EDO_RESPONNSE_MESSAGES
    /// <summary>
    /// Shapes for Newtonsoft.Json. Property names match the JSON keys directly, except in
    /// ErrorJSON, which maps them through JsonProperty. Root.list holds the top-level documents,
    /// and each one nests further documents through slaves.
    /// </summary>
    class EdoResponseDocsFlows
    {

        public class Sender
        {
            public string id { get; set; }
        }

        public class Recipient
        {
            public string id { get; set; }
        }

        public class Content
        {
            public string uri { get; set; }
        }

        public class Signature
        {
            public string uri { get; set; }
        }

        public class Person
        {
            public string first { get; set; }
            public string middle { get; set; }
            public string last { get; set; }
        }

        public class Signer
        {
            public Person person { get; set; }
            public string position { get; set; }
        }

        public class SlavesItem
        {
            public string type { get; set; }
            public int id { get; set; }
            public string created { get; set; }
            public string modified { get; set; }
            public string status { get; set; }
            public string fileId { get; set; }
            public Sender sender { get; set; }
            public Recipient recipient { get; set; }
            public Content content { get; set; }
            public Signature signature { get; set; }
            public Signer signer { get; set; }
            /// <summary>
            /// Recursive, so dependent documents deserialize as a tree of any depth.
            /// </summary>
            public List<SlavesItem> slaves { get; set; }
        }

        public class Name
        {
            public string first { get; set; }
            public string middle { get; set; }
            public string last { get; set; }
        }

        public class SignerDetails
        {
            public Name name { get; set; }
            public string position { get; set; }
        }

        public class TitulSign
        {
            public string acceptanceDate { get; set; }
            public SignerDetails signerDetails { get; set; }
        }

        public class UOUSign
        {
            public string reason { get; set; }
            public Signer signer { get; set; }
        }

        public class Seller
        {
            public string type { get; set; }
            /// <summary>
            /// Typed object so either a string or a nested JSON object deserializes without
            /// failing; consumers must check the runtime type.
            /// </summary>
            public object name { get; set; }
            public string inn { get; set; }
            public string kpp { get; set; }
        }

        public class Buyer
        {
            public string type { get; set; }
            public object name { get; set; }
            public string inn { get; set; }
            public string kpp { get; set; }
        }

        /// <summary>
        /// Nullable, so absent or null amounts stay null instead of becoming zero.
        /// </summary>
        public class Increase
        {
            public decimal? value { get; set; }
            public decimal? vat { get; set; }
        }

        public class Decrease
        {
            public decimal? value { get; set; }
            public decimal? vat { get; set; }
        }

        public class Invoice
        {
            public string num { get; set; }
            public string date { get; set; }
            public Seller seller { get; set; }
            public Buyer buyer { get; set; }
            public string function { get; set; }
            public Increase increase { get; set; }
            public Decrease decrease { get; set; }
            public decimal? sum { get; set; }
            public decimal? vat { get; set; }
        }

        public class ErrorJSON
        {
            [JsonProperty("timestamp")]
            public string Timestamp { get; set; }
            [JsonProperty("status")]
            public long Status { get; set; }
            [JsonProperty("error")]
            public string Error { get; set; }
            [JsonProperty("message")]
            public string Message { get; set; }
            [JsonProperty("path")]
            public string Path { get; set; }
        }

        public class ListItem
        {
            public string type { get; set; }
            public int id { get; set; }
            public string created { get; set; }
            public string modified { get; set; }
            public string status { get; set; }
            public string fileId { get; set; }
            public Sender sender { get; set; }
            public Recipient recipient { get; set; }
            public Content content { get; set; }
            public Signature signature { get; set; }
            public Signer signer { get; set; }
            public List<SlavesItem> slaves { get; set; }
            /// <summary>
            /// Only top-level items carry invoice data; SlavesItem has the same fields without it.
            /// </summary>
            public Invoice invoice { get; set; }
        }

        public class Root
        {
            public List<ListItem> list { get; set; }
        }

    }
    #endregion
}
