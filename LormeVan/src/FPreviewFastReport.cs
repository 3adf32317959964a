/*
 * Hosts a FastReport report in a window, either as a prepared preview in the docked PreviewControl
 * or, in designer mode, inside a DesignerControl that fills the form. The constructor builds the
 * preview control and attaches it to the report, and the Load handler chooses the mode. Save, show
 * and close act through the designer and do nothing, or report success, when no designer exists.
 */
using FastReport;
using FastReport.Design.StandardDesigner;
using FastReport.Preview;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace LormeVan
{
    public class FPreviewFastReport : Form
    {
        private bool isDesigner;
        private FastReport.Report rpt;
        public DesignerControl designer;
        private IContainer components;
        private FastReport.Design.Designer frDesign;
        private PreviewControl frPreview;

        /// <summary>
        /// Конструктов формы просмотра отчетов
        /// </summary>
        /// <param name="rpt">Отчет</param>
        /// <param name="isDesigner">Переменная, говорящая об открытии отчета в дизайнере</param>
        public FPreviewFastReport(FastReport.Report rpt, bool isDesigner = false)
        {
            this.rpt = rpt;
            this.isDesigner = isDesigner;
            InitializeComponent();
            // The preview is attached before Load runs, so ShowPrepared renders into this form.
            rpt.Preview = frPreview;
        }


        private void FPreviewReport_Load(object sender, EventArgs e)
        {
            if (isDesigner)
            {
                designer = new DesignerControl();
                designer.Parent = this;
                designer.Report = rpt;
                rpt.Designer = designer;
                designer.Dock = DockStyle.Fill;
                Controls.Add(designer);
                // In designer mode, the preview stays attached but hidden beneath the designer.
                this.frPreview.Visible = false;
                rpt.Preview = frPreview;
                rpt.Design();
            }
            else
            {
                rpt.ShowPrepared();

            }
        }

        /// <summary>
        /// Закрытие отчета(вкладки)
        /// </summary>
        /// <returns></returns>
        public bool CloseTab()
        {
            if (designer == null)
                return true;
            // Without a designer, the form can always close; otherwise it passes on the result of
            // the designer's CloseAll.
            return designer.CloseAll();
        }

        /// <summary>
        /// Сохранить отчет
        /// </summary>

        public void SaveRep()
        {
            if (designer == null)
                return;
            designer.cmdSave.Invoke();
        }

        /// <summary>
        /// Показ отчета
        /// </summary>
        public void ShowRep()
        {
            if (designer == null)
                return;
            designer.cmdPreview.Invoke();
        }

        /// <summary>
        /// Печать отчета
        /// </summary>
        public void PrintRep()
        {
            // Prints in either mode, without checking for a designer.
            rpt.Print();
        }

        private void FPreviewFastReport_FormClosed(object sender, FormClosedEventArgs e)
        {

        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null) components.Dispose();
            base.Dispose(disposing);
        }

        /// <summary>
        /// Данные о форме просмотра отчета
        /// </summary>
        private void InitializeComponent()
        {
            this.frPreview = new FastReport.Preview.PreviewControl();
            this.SuspendLayout();
            // 
            // frPreview
            // 
            this.frPreview.BackColor = System.Drawing.SystemColors.AppWorkspace;
            this.frPreview.Buttons = ((FastReport.PreviewButtons)(((((((((((((FastReport.PreviewButtons.Print | FastReport.PreviewButtons.Open)
                            | FastReport.PreviewButtons.Save)
                            | FastReport.PreviewButtons.Email)
                            | FastReport.PreviewButtons.Find)
                            | FastReport.PreviewButtons.Zoom)
                            | FastReport.PreviewButtons.Outline)
                            | FastReport.PreviewButtons.PageSetup)
                            | FastReport.PreviewButtons.Edit)
                            | FastReport.PreviewButtons.Watermark)
                            | FastReport.PreviewButtons.Navigator)
                            | FastReport.PreviewButtons.CopyPage)
                            | FastReport.PreviewButtons.DeletePage)));
            this.frPreview.Dock = System.Windows.Forms.DockStyle.Fill;
            this.frPreview.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.frPreview.Location = new System.Drawing.Point(0, 0);
            this.frPreview.Margin = new System.Windows.Forms.Padding(5);
            this.frPreview.Name = "frPreview";
            this.frPreview.PageOffset = new System.Drawing.Point(10, 10);
            this.frPreview.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.frPreview.SaveInitialDirectory = null;
            this.frPreview.Size = new System.Drawing.Size(1067, 554);
            this.frPreview.TabIndex = 0;
            this.frPreview.UIStyle = FastReport.Utils.UIStyle.VisualStudio2012Light;
            // 
            // FPreviewFastReport
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1067, 554);
            this.Controls.Add(this.frPreview);
            this.Margin = new System.Windows.Forms.Padding(4);
            this.Name = "FPreviewFastReport";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.Text = "Отчёт\\документ";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.FPreviewFastReport_FormClosed);
            this.Load += new System.EventHandler(this.FPreviewReport_Load);
            this.ResumeLayout(false);
        }
    }
}
