/*
 * Dialog that lets a user pick an integer result code for the action named in its label. Each of
 * the four buttons stores its Tag as an integer in resultCode and closes the form; if the form
 * closes any other way, resultCode keeps its initial 0.
 */
using System;
using System.Windows.Forms;

namespace DorroTra.FP.FakeDevice
{
    public class FFakeCodes : Form
    {
        private Button btnNotConnection;
        private Button btnNotError;
        private Button btn24Session;
        private Button btnNotMoney;
        private Label lblCurrentAction;

        //Результат
        public int resultCode = 0;

        public FFakeCodes(string currentAction)
        {
            InitializeComponent();
            // Must come after InitializeComponent, which creates the label.
            lblCurrentAction.Text = currentAction;
        }

        private void ButtonStatus_Click(object sender, System.EventArgs e)
        {
            // Tags "0" to "3" are set in InitializeComponent, so clicking btn24Session, with Tag
            // "2", gives 2.
            resultCode = Convert.ToInt32(((Button)sender).Tag);
            Close();
        }

        #region Windows Form Designer generated code
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.btnNotConnection = new System.Windows.Forms.Button();
            this.btnNotError = new System.Windows.Forms.Button();
            this.btn24Session = new System.Windows.Forms.Button();
            this.btnNotMoney = new System.Windows.Forms.Button();
            this.lblCurrentAction = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // btnNotConnection
            // 
            this.btnNotConnection.BackColor = System.Drawing.Color.LightGray;
            this.btnNotConnection.FlatAppearance.BorderColor = System.Drawing.Color.DimGray;
            this.btnNotConnection.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnNotConnection.Location = new System.Drawing.Point(12, 100);
            this.btnNotConnection.Name = "btnNotConnection";
            this.btnNotConnection.Size = new System.Drawing.Size(144, 23);
            this.btnNotConnection.TabIndex = 0;
            this.btnNotConnection.Tag = "1";
            this.btnNotConnection.Text = "Нет связи";
            this.btnNotConnection.UseVisualStyleBackColor = false;
            this.btnNotConnection.Click += new System.EventHandler(this.ButtonStatus_Click);
            // 
            // btnNotError
            // 
            this.btnNotError.BackColor = System.Drawing.Color.DarkOrange;
            this.btnNotError.FlatAppearance.BorderColor = System.Drawing.Color.DimGray;
            this.btnNotError.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnNotError.ForeColor = System.Drawing.Color.White;
            this.btnNotError.Location = new System.Drawing.Point(12, 39);
            this.btnNotError.Name = "btnNotError";
            this.btnNotError.Size = new System.Drawing.Size(144, 55);
            this.btnNotError.TabIndex = 1;
            this.btnNotError.Tag = "0";
            this.btnNotError.Text = "Успешно";
            this.btnNotError.UseVisualStyleBackColor = false;
            this.btnNotError.Click += new System.EventHandler(this.ButtonStatus_Click);
            // 
            // btn24Session
            // 
            this.btn24Session.BackColor = System.Drawing.Color.LightGray;
            this.btn24Session.FlatAppearance.BorderColor = System.Drawing.Color.DimGray;
            this.btn24Session.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btn24Session.Location = new System.Drawing.Point(12, 129);
            this.btn24Session.Name = "btn24Session";
            this.btn24Session.Size = new System.Drawing.Size(144, 23);
            this.btn24Session.TabIndex = 2;
            this.btn24Session.Tag = "2";
            this.btn24Session.Text = "24 часа истекло";
            this.btn24Session.UseVisualStyleBackColor = false;
            this.btn24Session.Click += new System.EventHandler(this.ButtonStatus_Click);
            // 
            // btnNotMoney
            // 
            this.btnNotMoney.BackColor = System.Drawing.Color.LightGray;
            this.btnNotMoney.FlatAppearance.BorderColor = System.Drawing.Color.DimGray;
            this.btnNotMoney.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnNotMoney.Location = new System.Drawing.Point(12, 158);
            this.btnNotMoney.Name = "btnNotMoney";
            this.btnNotMoney.Size = new System.Drawing.Size(144, 23);
            this.btnNotMoney.TabIndex = 3;
            this.btnNotMoney.Tag = "3";
            this.btnNotMoney.Text = "Не достаточно денег";
            this.btnNotMoney.UseVisualStyleBackColor = false;
            this.btnNotMoney.Click += new System.EventHandler(this.ButtonStatus_Click);
            // 
            // lblCurrentAction
            // 
            this.lblCurrentAction.Dock = System.Windows.Forms.DockStyle.Top;
            this.lblCurrentAction.Location = new System.Drawing.Point(0, 0);
            this.lblCurrentAction.Name = "lblCurrentAction";
            this.lblCurrentAction.Size = new System.Drawing.Size(167, 36);
            this.lblCurrentAction.TabIndex = 4;
            this.lblCurrentAction.Text = "Текущее действие\r\n=============";
            this.lblCurrentAction.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // FFakeCodes
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(167, 271);
            this.Controls.Add(this.lblCurrentAction);
            this.Controls.Add(this.btnNotMoney);
            this.Controls.Add(this.btn24Session);
            this.Controls.Add(this.btnNotError);
            this.Controls.Add(this.btnNotConnection);
            this.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FFakeCodes";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Состояние";
            this.ResumeLayout(false);

        }
        #endregion
    }
}
