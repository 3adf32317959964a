namespace LormeVan.UI
{
	partial class FPriceRulesEditor
	{
		private System.ComponentModel.IContainer components = null;

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Windows Form Designer generated code

		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FPriceRulesEditor));
			this.clbConditions = new System.Windows.Forms.CheckedListBox();
			this.tsMain = new System.Windows.Forms.ToolStrip();
			this.tsbSave = new System.Windows.Forms.ToolStripButton();
			this.tsbCloseNotSave = new System.Windows.Forms.ToolStripButton();
			this.pBottom = new System.Windows.Forms.Panel();
			this.tbRulesText = new System.Windows.Forms.TextBox();
			this.lblRulesText = new System.Windows.Forms.Label();
			this.pTop = new System.Windows.Forms.Panel();
			this.tbRuleName = new System.Windows.Forms.TextBox();
			this.lblRuleName = new System.Windows.Forms.Label();
			this.lblAction = new System.Windows.Forms.Label();
			this.tcMain = new System.Windows.Forms.TabControl();
			this.tpConditions = new System.Windows.Forms.TabPage();
			this.lblSelectConditions = new System.Windows.Forms.Label();
			this.tpAction = new System.Windows.Forms.TabPage();
			this.btnEditAction = new System.Windows.Forms.Button();
			this.lbActions = new System.Windows.Forms.ListBox();
			this.tpScript = new System.Windows.Forms.TabPage();
			this.fctbScript = new FastColoredTextBoxNS.FastColoredTextBox();
			this.tlpMain = new System.Windows.Forms.TableLayoutPanel();
			this.tsMain.SuspendLayout();
			this.pBottom.SuspendLayout();
			this.pTop.SuspendLayout();
			this.tcMain.SuspendLayout();
			this.tpConditions.SuspendLayout();
			this.tpAction.SuspendLayout();
			this.tpScript.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.fctbScript)).BeginInit();
			this.tlpMain.SuspendLayout();
			this.SuspendLayout();
			// 
			// clbConditions
			// 
			this.clbConditions.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left)));
			this.clbConditions.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.clbConditions.FormattingEnabled = true;
			this.clbConditions.Location = new System.Drawing.Point(8, 23);
			this.clbConditions.Margin = new System.Windows.Forms.Padding(0);
			this.clbConditions.Name = "clbConditions";
			this.clbConditions.Size = new System.Drawing.Size(380, 210);
			this.clbConditions.TabIndex = 0;
			this.clbConditions.ItemCheck += new System.Windows.Forms.ItemCheckEventHandler(this.clbConditions_ItemCheck);
			// 
			// tsMain
			// 
			this.tsMain.ImageScalingSize = new System.Drawing.Size(20, 20);
			this.tsMain.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsbSave,
            this.tsbCloseNotSave});
			this.tsMain.Location = new System.Drawing.Point(0, 0);
			this.tsMain.Name = "tsMain";
			this.tsMain.Size = new System.Drawing.Size(404, 27);
			this.tsMain.TabIndex = 1;
			// 
			// tsbSave
			// 
			this.tsbSave.Image = global::LormeVan.UI.Properties.Resources.btnSave;
			this.tsbSave.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.tsbSave.Name = "tsbSave";
			this.tsbSave.Size = new System.Drawing.Size(90, 24);
			this.tsbSave.Text = "Сохранить";
			this.tsbSave.Click += new System.EventHandler(this.tsbSave_Click);
			// 
			// tsbCloseNotSave
			// 
			this.tsbCloseNotSave.Image = global::LormeVan.UI.Properties.Resources.Exit48;
			this.tsbCloseNotSave.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.tsbCloseNotSave.Name = "tsbCloseNotSave";
			this.tsbCloseNotSave.Size = new System.Drawing.Size(166, 24);
			this.tsbCloseNotSave.Text = "Закрыть без сохранения";
			this.tsbCloseNotSave.Click += new System.EventHandler(this.tsbCloseNotSave_Click);
			// 
			// pBottom
			// 
			this.pBottom.Controls.Add(this.tbRulesText);
			this.pBottom.Controls.Add(this.lblRulesText);
			this.pBottom.Dock = System.Windows.Forms.DockStyle.Fill;
			this.pBottom.Location = new System.Drawing.Point(0, 294);
			this.pBottom.Margin = new System.Windows.Forms.Padding(0);
			this.pBottom.Name = "pBottom";
			this.pBottom.Padding = new System.Windows.Forms.Padding(3, 0, 3, 3);
			this.pBottom.Size = new System.Drawing.Size(404, 140);
			this.pBottom.TabIndex = 1;
			// 
			// tbRulesText
			// 
			this.tbRulesText.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.tbRulesText.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tbRulesText.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
			this.tbRulesText.Location = new System.Drawing.Point(3, 21);
			this.tbRulesText.Multiline = true;
			this.tbRulesText.Name = "tbRulesText";
			this.tbRulesText.ReadOnly = true;
			this.tbRulesText.Size = new System.Drawing.Size(398, 116);
			this.tbRulesText.TabIndex = 1;
			// 
			// lblRulesText
			// 
			this.lblRulesText.Dock = System.Windows.Forms.DockStyle.Top;
			this.lblRulesText.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
			this.lblRulesText.Location = new System.Drawing.Point(3, 0);
			this.lblRulesText.Name = "lblRulesText";
			this.lblRulesText.Size = new System.Drawing.Size(398, 21);
			this.lblRulesText.TabIndex = 2;
			this.lblRulesText.Text = "Описание правила:";
			this.lblRulesText.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// pTop
			// 
			this.pTop.Controls.Add(this.tbRuleName);
			this.pTop.Controls.Add(this.lblRuleName);
			this.pTop.Dock = System.Windows.Forms.DockStyle.Fill;
			this.pTop.Location = new System.Drawing.Point(0, 0);
			this.pTop.Margin = new System.Windows.Forms.Padding(0);
			this.pTop.Name = "pTop";
			this.pTop.Padding = new System.Windows.Forms.Padding(0, 2, 3, 0);
			this.pTop.Size = new System.Drawing.Size(404, 25);
			this.pTop.TabIndex = 3;
			// 
			// tbRuleName
			// 
			this.tbRuleName.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.tbRuleName.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tbRuleName.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
			this.tbRuleName.Location = new System.Drawing.Point(141, 2);
			this.tbRuleName.Name = "tbRuleName";
			this.tbRuleName.Size = new System.Drawing.Size(260, 21);
			this.tbRuleName.TabIndex = 1;
			// 
			// lblRuleName
			// 
			this.lblRuleName.AutoSize = true;
			this.lblRuleName.Dock = System.Windows.Forms.DockStyle.Left;
			this.lblRuleName.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
			this.lblRuleName.Location = new System.Drawing.Point(0, 2);
			this.lblRuleName.Name = "lblRuleName";
			this.lblRuleName.Padding = new System.Windows.Forms.Padding(0, 3, 0, 0);
			this.lblRuleName.Size = new System.Drawing.Size(141, 16);
			this.lblRuleName.TabIndex = 0;
			this.lblRuleName.Text = "Имя ценового правила";
			// 
			// lblAction
			// 
			this.lblAction.AutoSize = true;
			this.lblAction.Location = new System.Drawing.Point(8, 7);
			this.lblAction.Name = "lblAction";
			this.lblAction.Size = new System.Drawing.Size(127, 13);
			this.lblAction.TabIndex = 1;
			this.lblAction.Text = "Выберите действие:";
			// 
			// tcMain
			// 
			this.tcMain.Controls.Add(this.tpConditions);
			this.tcMain.Controls.Add(this.tpAction);
			this.tcMain.Controls.Add(this.tpScript);
			this.tcMain.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tcMain.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
			this.tcMain.ItemSize = new System.Drawing.Size(69, 18);
			this.tcMain.Location = new System.Drawing.Point(0, 25);
			this.tcMain.Margin = new System.Windows.Forms.Padding(0);
			this.tcMain.Name = "tcMain";
			this.tcMain.SelectedIndex = 0;
			this.tcMain.Size = new System.Drawing.Size(404, 269);
			this.tcMain.TabIndex = 4;
			this.tcMain.TabStop = false;
			this.tcMain.Selecting += new System.Windows.Forms.TabControlCancelEventHandler(this.tcMain_Selecting);
			// 
			// tpConditions
			// 
			this.tpConditions.Controls.Add(this.lblSelectConditions);
			this.tpConditions.Controls.Add(this.clbConditions);
			this.tpConditions.Location = new System.Drawing.Point(4, 22);
			this.tpConditions.Name = "tpConditions";
			this.tpConditions.Size = new System.Drawing.Size(396, 243);
			this.tpConditions.TabIndex = 0;
			this.tpConditions.Text = "Условия";
			this.tpConditions.UseVisualStyleBackColor = true;
			// 
			// lblSelectConditions
			// 
			this.lblSelectConditions.AutoSize = true;
			this.lblSelectConditions.Location = new System.Drawing.Point(8, 7);
			this.lblSelectConditions.Name = "lblSelectConditions";
			this.lblSelectConditions.Size = new System.Drawing.Size(121, 13);
			this.lblSelectConditions.TabIndex = 2;
			this.lblSelectConditions.Text = "Выберите условия:";
			// 
			// tpAction
			// 
			this.tpAction.Controls.Add(this.btnEditAction);
			this.tpAction.Controls.Add(this.lbActions);
			this.tpAction.Controls.Add(this.lblAction);
			this.tpAction.Location = new System.Drawing.Point(4, 22);
			this.tpAction.Name = "tpAction";
			this.tpAction.Size = new System.Drawing.Size(396, 243);
			this.tpAction.TabIndex = 2;
			this.tpAction.Text = "Действия";
			this.tpAction.UseVisualStyleBackColor = true;
			// 
			// btnEditAction
			// 
			this.btnEditAction.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.btnEditAction.BackColor = System.Drawing.Color.ForestGreen;
			this.btnEditAction.FlatAppearance.BorderColor = System.Drawing.Color.DimGray;
			this.btnEditAction.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.btnEditAction.Font = new System.Drawing.Font("Verdana", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
			this.btnEditAction.ForeColor = System.Drawing.Color.White;
			this.btnEditAction.Location = new System.Drawing.Point(8, 200);
			this.btnEditAction.Name = "btnEditAction";
			this.btnEditAction.Size = new System.Drawing.Size(380, 37);
			this.btnEditAction.TabIndex = 13;
			this.btnEditAction.Text = "Изменить";
			this.btnEditAction.UseVisualStyleBackColor = false;
			this.btnEditAction.Click += new System.EventHandler(this.btnEditAction_Click);
			// 
			// lbActions
			// 
			this.lbActions.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left)));
			this.lbActions.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.lbActions.FormattingEnabled = true;
			this.lbActions.Location = new System.Drawing.Point(8, 23);
			this.lbActions.Name = "lbActions";
			this.lbActions.Size = new System.Drawing.Size(380, 171);
			this.lbActions.TabIndex = 2;
			this.lbActions.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.lbActions_MouseDoubleClick);
			// 
			// tpScript
			// 
			this.tpScript.Controls.Add(this.fctbScript);
			this.tpScript.Location = new System.Drawing.Point(4, 22);
			this.tpScript.Name = "tpScript";
			this.tpScript.Size = new System.Drawing.Size(396, 243);
			this.tpScript.TabIndex = 3;
			this.tpScript.Text = "Скрипт";
			this.tpScript.UseVisualStyleBackColor = true;
			// 
			// fctbScript
			// 
			this.fctbScript.AutoCompleteBracketsList = new char[] {
        '(',
        ')',
        '{',
        '}',
        '[',
        ']',
        '\"',
        '\"',
        '\'',
        '\''};
			this.fctbScript.AutoIndentCharsPatterns = "^\\s*[\\w\\.]+(\\s\\w+)?\\s*(?<range>=)\\s*(?<range>[^;=]+);\n^\\s*(case|default)\\s*[^:]*(?<range>:)\\s*(?<range>[^;]+);";
			this.fctbScript.AutoScrollMinSize = new System.Drawing.Size(0, 14);
			this.fctbScript.BackBrush = null;
			this.fctbScript.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.fctbScript.CharHeight = 14;
			this.fctbScript.CharWidth = 8;
			this.fctbScript.Cursor = System.Windows.Forms.Cursors.IBeam;
			this.fctbScript.DisabledColor = System.Drawing.Color.FromArgb(((int)(((byte)(100)))), ((int)(((byte)(180)))), ((int)(((byte)(180)))), ((int)(((byte)(180)))));
			this.fctbScript.Dock = System.Windows.Forms.DockStyle.Fill;
			this.fctbScript.IsReplaceMode = false;
			this.fctbScript.Location = new System.Drawing.Point(0, 0);
			this.fctbScript.Name = "fctbScript";
			this.fctbScript.Paddings = new System.Windows.Forms.Padding(0);
			this.fctbScript.SelectionColor = System.Drawing.Color.FromArgb(((int)(((byte)(60)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(255)))));
			this.fctbScript.ServiceColors = ((FastColoredTextBoxNS.ServiceColors)(resources.GetObject("fctbScript.ServiceColors")));
			this.fctbScript.Size = new System.Drawing.Size(396, 243);
			this.fctbScript.TabIndex = 0;
			this.fctbScript.WordWrap = true;
			this.fctbScript.Zoom = 100;
			// 
			// tlpMain
			// 
			this.tlpMain.ColumnCount = 1;
			this.tlpMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.tlpMain.Controls.Add(this.pBottom, 0, 2);
			this.tlpMain.Controls.Add(this.pTop, 0, 0);
			this.tlpMain.Controls.Add(this.tcMain, 0, 1);
			this.tlpMain.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tlpMain.Location = new System.Drawing.Point(0, 27);
			this.tlpMain.Margin = new System.Windows.Forms.Padding(0);
			this.tlpMain.Name = "tlpMain";
			this.tlpMain.RowCount = 3;
			this.tlpMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
			this.tlpMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.tlpMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 140F));
			this.tlpMain.Size = new System.Drawing.Size(404, 434);
			this.tlpMain.TabIndex = 5;
			// 
			// FPriceRulesEditor
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(404, 461);
			this.Controls.Add(this.tlpMain);
			this.Controls.Add(this.tsMain);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MinimizeBox = false;
			this.MinimumSize = new System.Drawing.Size(420, 499);
			this.Name = "FPriceRulesEditor";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Создание правила лояльности";
			this.tsMain.ResumeLayout(false);
			this.tsMain.PerformLayout();
			this.pBottom.ResumeLayout(false);
			this.pBottom.PerformLayout();
			this.pTop.ResumeLayout(false);
			this.pTop.PerformLayout();
			this.tcMain.ResumeLayout(false);
			this.tpConditions.ResumeLayout(false);
			this.tpConditions.PerformLayout();
			this.tpAction.ResumeLayout(false);
			this.tpAction.PerformLayout();
			this.tpScript.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.fctbScript)).EndInit();
			this.tlpMain.ResumeLayout(false);
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		#endregion

		private System.Windows.Forms.ToolStrip tsMain;
		private System.Windows.Forms.CheckedListBox clbConditions;
		private System.Windows.Forms.TextBox tbRulesText;
		private System.Windows.Forms.ToolStripButton tsbSave;
		private System.Windows.Forms.Panel pBottom;
		private System.Windows.Forms.Label lblRulesText;
		private System.Windows.Forms.ToolStripButton tsbCloseNotSave;
		private System.Windows.Forms.Panel pTop;
		private System.Windows.Forms.TextBox tbRuleName;
		private System.Windows.Forms.Label lblRuleName;
		private System.Windows.Forms.Label lblAction;
		private System.Windows.Forms.TabControl tcMain;
		private System.Windows.Forms.TabPage tpConditions;
		private System.Windows.Forms.TabPage tpAction;
		private System.Windows.Forms.TableLayoutPanel tlpMain;
		private System.Windows.Forms.TabPage tpScript;
		private FastColoredTextBoxNS.FastColoredTextBox fctbScript;
		private System.Windows.Forms.ListBox lbActions;
		private System.Windows.Forms.Label lblSelectConditions;
		private System.Windows.Forms.Button btnEditAction;
	}
}
