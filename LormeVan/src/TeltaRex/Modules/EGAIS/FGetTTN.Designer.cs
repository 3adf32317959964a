namespace LormeVan.TeltaRex.Modules.EGAIS
{
	partial class FGetTTN
	{
		/// <summary>
		/// Контейнер компонентов формы
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// Очистка используемых ресурсов.
		/// </summary>
		/// <param name="disposing">(истина) если управляемый ресурс должен быть удален; иначе, (ложь).</param>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				//Выполняем очистку ресурсов
				components.Dispose();
			}

			//Очищаем используемые ресурсы
			base.Dispose(disposing);
		}

		#region Код, автоматически созданный конструктором форм Windows

		/// <summary>
		/// Обязательный метод для поддержки конструктора - не изменяйте
		/// содержимое данного метода при помощи редактора кода.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FGetTTN));
			this.tlpForm = new System.Windows.Forms.TableLayoutPanel();			
			this.kbRequest = new Krypton.Toolkit.KryptonButton();
			this.kgbMain = new Krypton.Toolkit.KryptonGroupBox();
			this.ktbTTN = new Krypton.Toolkit.KryptonTextBox();
			this.tlpForm.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.kgbMain)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.kgbMain.Panel)).BeginInit();
			this.kgbMain.Panel.SuspendLayout();
			this.kgbMain.SuspendLayout();
			this.SuspendLayout();
			// 
			// tlpForm
			// 
			this.tlpForm.ColumnCount = 2;
			this.tlpForm.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 60.77171F));
			this.tlpForm.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 39.22829F));
			this.tlpForm.Controls.Add(this.kbRequest, 1, 0);
			this.tlpForm.Controls.Add(this.kgbMain, 0, 0);
			this.tlpForm.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tlpForm.Location = new System.Drawing.Point(3, 0);
			this.tlpForm.Name = "tlpForm";
			this.tlpForm.RowCount = 1;
			this.tlpForm.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
			this.tlpForm.Size = new System.Drawing.Size(311, 56);
			this.tlpForm.TabIndex = 3;
			// 
			// kbRequest
			// 
			this.kbRequest.Cursor = System.Windows.Forms.Cursors.Hand;
			this.kbRequest.Dock = System.Windows.Forms.DockStyle.Fill;
			this.kbRequest.Location = new System.Drawing.Point(192, 10);
			this.kbRequest.Margin = new System.Windows.Forms.Padding(3, 10, 3, 3);
			this.kbRequest.Name = "kbRequest";
			this.kbRequest.OverrideDefault.Back.Color1 = System.Drawing.Color.White;
			this.kbRequest.OverrideDefault.Back.Color2 = System.Drawing.Color.White;
			this.kbRequest.OverrideDefault.Border.Color1 = System.Drawing.Color.Gainsboro;
			this.kbRequest.OverrideDefault.Border.DrawBorders = Krypton.Toolkit.PaletteDrawBorders.All;
			this.kbRequest.Size = new System.Drawing.Size(116, 43);
			this.kbRequest.StateCommon.Back.Color1 = System.Drawing.Color.White;
			this.kbRequest.StateCommon.Back.Color2 = System.Drawing.Color.White;
			this.kbRequest.StateCommon.Border.Color1 = System.Drawing.Color.Gainsboro;
			this.kbRequest.StateCommon.Border.DrawBorders = Krypton.Toolkit.PaletteDrawBorders.All;
			this.kbRequest.StateCommon.Border.Rounding = 20F;
			this.kbRequest.StateCommon.Content.ShortText.Font = new System.Drawing.Font("Segoe UI Variable Display", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
			this.kbRequest.StateCommon.Content.ShortText.TextH = Krypton.Toolkit.PaletteRelativeAlign.Center;
			this.kbRequest.StateCommon.Content.ShortText.TextV = Krypton.Toolkit.PaletteRelativeAlign.Center;
			this.kbRequest.StateTracking.Back.Color1 = System.Drawing.Color.Transparent;
			this.kbRequest.StateTracking.Border.Color1 = System.Drawing.Color.DarkOrange;
			this.kbRequest.StateTracking.Border.DrawBorders = Krypton.Toolkit.PaletteDrawBorders.All;
			this.kbRequest.StateTracking.Border.Rounding = 20F;
			this.kbRequest.TabIndex = 22;
			this.kbRequest.Values.Text = "Перезапросить";
			this.kbRequest.Click += new System.EventHandler(this.BtnSaveDoc_Click);
			// 
			// kgbMain
			// 
			this.kgbMain.Dock = System.Windows.Forms.DockStyle.Fill;
			this.kgbMain.Location = new System.Drawing.Point(3, 3);
			this.kgbMain.Name = "kgbMain";
			// 
			// kgbMain.Panel
			// 
			this.kgbMain.Panel.Controls.Add(this.ktbTTN);
			this.kgbMain.Size = new System.Drawing.Size(183, 50);
			this.kgbMain.StateCommon.Back.Color1 = System.Drawing.Color.White;
			this.kgbMain.TabIndex = 0;
			this.kgbMain.Values.Heading = "Номер TTN";
			// 
			// ktbTTN
			// 
			this.ktbTTN.Dock = System.Windows.Forms.DockStyle.Fill;
			this.ktbTTN.Location = new System.Drawing.Point(0, 0);
			this.ktbTTN.Name = "ktbTTN";
			this.ktbTTN.Size = new System.Drawing.Size(179, 23);
			this.ktbTTN.StateCommon.Border.Draw = Krypton.Toolkit.InheritBool.False;
			this.ktbTTN.TabIndex = 0;
			// 
			// FGetTTN
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(317, 59);
			this.Controls.Add(this.tlpForm);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.Margin = new System.Windows.Forms.Padding(2);
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "FGetTTN";
			this.Padding = new System.Windows.Forms.Padding(3, 0, 3, 3);
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Перезапрос ТТН";
			this.tlpForm.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.kgbMain.Panel)).EndInit();
			this.kgbMain.Panel.ResumeLayout(false);
			this.kgbMain.Panel.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.kgbMain)).EndInit();
			this.kgbMain.ResumeLayout(false);
			this.ResumeLayout(false);
		}

		private Krypton.Toolkit.KryptonTextBox ktbTTN;

		private Krypton.Toolkit.KryptonGroupBox kgbMain;

		private System.Windows.Forms.TableLayoutPanel tlpForm;


		private Krypton.Toolkit.KryptonButton kbRequest;
		#endregion
	}
}
