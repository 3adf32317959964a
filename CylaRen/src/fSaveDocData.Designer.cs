namespace CylaRen
{
    partial class fSaveDocData
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            pBottom = new System.Windows.Forms.Panel();
            btnCancel = new System.Windows.Forms.Button();
            btnOK = new System.Windows.Forms.Button();
            pMain = new System.Windows.Forms.Panel();
            label1 = new System.Windows.Forms.Label();
            tbreceiverSealNumber = new System.Windows.Forms.TextBox();
            lblObject = new System.Windows.Forms.Label();
            tlpMain = new System.Windows.Forms.TableLayoutPanel();
            lblDescription = new System.Windows.Forms.Label();
            tbshipToContact = new System.Windows.Forms.TextBox();
            pBottom.SuspendLayout();
            pMain.SuspendLayout();
            tlpMain.SuspendLayout();
            SuspendLayout();
            // 
            // pBottom
            // 
            pBottom.BackColor = System.Drawing.Color.White;
            pBottom.Controls.Add(btnCancel);
            pBottom.Controls.Add(btnOK);
            pBottom.Location = new System.Drawing.Point(0, 199);
            pBottom.Margin = new System.Windows.Forms.Padding(0);
            pBottom.Name = "pBottom";
            pBottom.Size = new System.Drawing.Size(385, 62);
            pBottom.TabIndex = 13;
            // 
            // btnCancel
            // 
            btnCancel.BackColor = System.Drawing.Color.Gray;
            btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            btnCancel.Dock = System.Windows.Forms.DockStyle.Right;
            btnCancel.FlatAppearance.BorderSize = 0;
            btnCancel.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            btnCancel.Font = new System.Drawing.Font("Verdana", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 204);
            btnCancel.ForeColor = System.Drawing.Color.White;
            btnCancel.Location = new System.Drawing.Point(209, 0);
            btnCancel.Name = "btnCancel";
            btnCancel.Size = new System.Drawing.Size(176, 62);
            btnCancel.TabIndex = 11;
            btnCancel.Text = "Отмена";
            btnCancel.UseVisualStyleBackColor = false;
            btnCancel.Click += btnCancel_Click;
            // 
            // btnOK
            // 
            btnOK.BackColor = System.Drawing.Color.ForestGreen;
            btnOK.Dock = System.Windows.Forms.DockStyle.Left;
            btnOK.FlatAppearance.BorderSize = 0;
            btnOK.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            btnOK.Font = new System.Drawing.Font("Verdana", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 204);
            btnOK.ForeColor = System.Drawing.Color.White;
            btnOK.Location = new System.Drawing.Point(0, 0);
            btnOK.Name = "btnOK";
            btnOK.Size = new System.Drawing.Size(180, 62);
            btnOK.TabIndex = 12;
            btnOK.Text = "ОК";
            btnOK.UseVisualStyleBackColor = false;
            btnOK.Click += btnOK_Click;
            // 
            // pMain
            // 
            pMain.Controls.Add(tbshipToContact);
            pMain.Controls.Add(label1);
            pMain.Controls.Add(tbreceiverSealNumber);
            pMain.Controls.Add(lblObject);
            pMain.Dock = System.Windows.Forms.DockStyle.Fill;
            pMain.Location = new System.Drawing.Point(0, 0);
            pMain.Margin = new System.Windows.Forms.Padding(0);
            pMain.Name = "pMain";
            pMain.Size = new System.Drawing.Size(385, 137);
            pMain.TabIndex = 15;
            // 
            // label1
            // 
            label1.AutoSize = true;
            label1.Location = new System.Drawing.Point(19, 66);
            label1.Name = "label1";
            label1.Size = new System.Drawing.Size(74, 16);
            label1.TabIndex = 18;
            label1.Text = "№ пломбы";
            // 
            // tbreceiverSealNumber
            // 
            tbreceiverSealNumber.Location = new System.Drawing.Point(22, 85);
            tbreceiverSealNumber.Name = "tbreceiverSealNumber";
            tbreceiverSealNumber.Size = new System.Drawing.Size(350, 22);
            tbreceiverSealNumber.TabIndex = 17;
            // 
            // lblObject
            // 
            lblObject.AutoSize = true;
            lblObject.Font = new System.Drawing.Font("Verdana", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 204);
            lblObject.Location = new System.Drawing.Point(16, 11);
            lblObject.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            lblObject.Name = "lblObject";
            lblObject.Size = new System.Drawing.Size(99, 18);
            lblObject.TabIndex = 15;
            lblObject.Text = "Получатель";
            // 
            // tlpMain
            // 
            tlpMain.ColumnCount = 1;
            tlpMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            tlpMain.Controls.Add(pBottom, 0, 2);
            tlpMain.Controls.Add(lblDescription, 0, 1);
            tlpMain.Controls.Add(pMain, 0, 0);
            tlpMain.Dock = System.Windows.Forms.DockStyle.Fill;
            tlpMain.Location = new System.Drawing.Point(0, 0);
            tlpMain.Margin = new System.Windows.Forms.Padding(4);
            tlpMain.Name = "tlpMain";
            tlpMain.RowCount = 3;
            tlpMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            tlpMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 62F));
            tlpMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 62F));
            tlpMain.Size = new System.Drawing.Size(385, 261);
            tlpMain.TabIndex = 15;
            // 
            // lblDescription
            // 
            lblDescription.BackColor = System.Drawing.Color.AntiqueWhite;
            lblDescription.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            lblDescription.Dock = System.Windows.Forms.DockStyle.Fill;
            lblDescription.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 204);
            lblDescription.Location = new System.Drawing.Point(4, 137);
            lblDescription.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            lblDescription.Name = "lblDescription";
            lblDescription.Size = new System.Drawing.Size(377, 62);
            lblDescription.TabIndex = 14;
            lblDescription.Text = "Для подписания документа необходимы дополнительные данные. Поле \"Получатель груза\" обязательно для заполнения!";
            // 
            // tbshipToContact
            // 
            tbshipToContact.Location = new System.Drawing.Point(22, 32);
            tbshipToContact.Name = "tbshipToContact";
            tbshipToContact.Size = new System.Drawing.Size(350, 22);
            tbshipToContact.TabIndex = 19;
            // 
            // fSaveDocData
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            ClientSize = new System.Drawing.Size(385, 261);
            Controls.Add(tlpMain);
            FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "fSaveDocData";
            Text = "Дополнительные данные";
            pBottom.ResumeLayout(false);
            pMain.ResumeLayout(false);
            pMain.PerformLayout();
            tlpMain.ResumeLayout(false);
            ResumeLayout(false);
        }

        #endregion
        private System.Windows.Forms.Panel pBottom;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.Panel pMain;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox tbreceiverSealNumber;
        private System.Windows.Forms.Label lblObject;
        private System.Windows.Forms.TableLayoutPanel tlpMain;
        private System.Windows.Forms.Label lblDescription;
        private System.Windows.Forms.TextBox tbshipToContact;
    }
}
