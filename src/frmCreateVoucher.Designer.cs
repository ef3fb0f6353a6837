namespace CalsaVel
{
    partial class frmCreateVoucher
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
            components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmCreateVoucher));
            panelControl1 = new DevExpress.XtraEditors.PanelControl();
            btnExportPNG = new DevExpress.XtraEditors.SimpleButton();
            btnMail = new DevExpress.XtraEditors.SimpleButton();
            btnPrintL = new DevExpress.XtraEditors.SimpleButton();
            btnClose = new DevExpress.XtraEditors.SimpleButton();
            bsSponsor = new System.Windows.Forms.BindingSource(components);
            groupControl1 = new DevExpress.XtraEditors.GroupControl();
            btnCreateVoucher = new DevExpress.XtraEditors.SimpleButton();
            labelControl1 = new DevExpress.XtraEditors.LabelControl();
            seAmount = new DevExpress.XtraEditors.SpinEdit();
            labelControl3 = new DevExpress.XtraEditors.LabelControl();
            lueSponsors = new DevExpress.XtraEditors.LookUpEdit();
            groupControl2 = new DevExpress.XtraEditors.GroupControl();
            pdfViewer1 = new DevExpress.XtraPdfViewer.PdfViewer();
            labelControl2 = new DevExpress.XtraEditors.LabelControl();
            txtRecipientName = new DevExpress.XtraEditors.TextEdit();
            ((System.ComponentModel.ISupportInitialize)panelControl1).BeginInit();
            panelControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)bsSponsor).BeginInit();
            ((System.ComponentModel.ISupportInitialize)groupControl1).BeginInit();
            groupControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)seAmount.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)lueSponsors.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)groupControl2).BeginInit();
            groupControl2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)txtRecipientName.Properties).BeginInit();
            SuspendLayout();
            // 
            // panelControl1
            // 
            panelControl1.Controls.Add(btnExportPNG);
            panelControl1.Controls.Add(btnMail);
            panelControl1.Controls.Add(btnPrintL);
            panelControl1.Controls.Add(btnClose);
            panelControl1.Dock = System.Windows.Forms.DockStyle.Bottom;
            panelControl1.Location = new System.Drawing.Point(0, 624);
            panelControl1.Name = "panelControl1";
            panelControl1.Padding = new System.Windows.Forms.Padding(1);
            panelControl1.Size = new System.Drawing.Size(822, 28);
            panelControl1.TabIndex = 6;
            // 
            // btnExportPNG
            // 
            btnExportPNG.Dock = System.Windows.Forms.DockStyle.Right;
            btnExportPNG.Image = (System.Drawing.Image)resources.GetObject("btnExportPNG.Image");
            btnExportPNG.Location = new System.Drawing.Point(554, 3);
            btnExportPNG.Name = "btnExportPNG";
            btnExportPNG.Size = new System.Drawing.Size(109, 22);
            btnExportPNG.TabIndex = 63;
            btnExportPNG.Text = "Export Image";
            btnExportPNG.Click += btnExportPNG_Click;
            // 
            // btnMail
            // 
            btnMail.Dock = System.Windows.Forms.DockStyle.Right;
            btnMail.Image = (System.Drawing.Image)resources.GetObject("btnMail.Image");
            btnMail.Location = new System.Drawing.Point(663, 3);
            btnMail.Name = "btnMail";
            btnMail.Size = new System.Drawing.Size(75, 22);
            btnMail.TabIndex = 62;
            btnMail.Text = "e-Mail";
            btnMail.Click += btnMail_Click;
            // 
            // btnPrintL
            // 
            btnPrintL.Dock = System.Windows.Forms.DockStyle.Right;
            btnPrintL.Image = (System.Drawing.Image)resources.GetObject("btnPrintL.Image");
            btnPrintL.Location = new System.Drawing.Point(738, 3);
            btnPrintL.Name = "btnPrintL";
            btnPrintL.Size = new System.Drawing.Size(81, 22);
            btnPrintL.TabIndex = 53;
            btnPrintL.Text = "Print";
            btnPrintL.Click += btnPrintL_Click;
            // 
            // btnClose
            // 
            btnClose.Dock = System.Windows.Forms.DockStyle.Left;
            btnClose.Image = (System.Drawing.Image)resources.GetObject("btnClose.Image");
            btnClose.Location = new System.Drawing.Point(3, 3);
            btnClose.Name = "btnClose";
            btnClose.Size = new System.Drawing.Size(75, 22);
            btnClose.TabIndex = 0;
            btnClose.Text = "Close";
            btnClose.Click += btnClose_Click;
            // 
            // bsSponsor
            // 
            bsSponsor.DataSource = typeof(RestClasses.Sponsor);
            // 
            // groupControl1
            // 
            groupControl1.Controls.Add(txtRecipientName);
            groupControl1.Controls.Add(labelControl2);
            groupControl1.Controls.Add(btnCreateVoucher);
            groupControl1.Controls.Add(labelControl1);
            groupControl1.Controls.Add(seAmount);
            groupControl1.Controls.Add(labelControl3);
            groupControl1.Controls.Add(lueSponsors);
            groupControl1.Dock = System.Windows.Forms.DockStyle.Top;
            groupControl1.Location = new System.Drawing.Point(0, 0);
            groupControl1.Name = "groupControl1";
            groupControl1.Size = new System.Drawing.Size(822, 76);
            groupControl1.TabIndex = 7;
            groupControl1.Text = "Voucher Request";
            // 
            // btnCreateVoucher
            // 
            btnCreateVoucher.Image = (System.Drawing.Image)resources.GetObject("btnCreateVoucher.Image");
            btnCreateVoucher.Location = new System.Drawing.Point(431, 50);
            btnCreateVoucher.Name = "btnCreateVoucher";
            btnCreateVoucher.Size = new System.Drawing.Size(140, 23);
            btnCreateVoucher.TabIndex = 49;
            btnCreateVoucher.Text = "Create Voucher";
            btnCreateVoucher.Click += btnCreateVoucher_Click;
            // 
            // labelControl1
            // 
            labelControl1.Location = new System.Drawing.Point(305, 29);
            labelControl1.Name = "labelControl1";
            labelControl1.Size = new System.Drawing.Size(37, 13);
            labelControl1.TabIndex = 48;
            labelControl1.Text = "Amount";
            // 
            // seAmount
            // 
            seAmount.EditValue = new decimal(new int[] { 50, 0, 0, 0 });
            seAmount.Location = new System.Drawing.Point(348, 26);
            seAmount.Name = "seAmount";
            seAmount.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo) });
            seAmount.Properties.DisplayFormat.FormatString = "{0:0}";
            seAmount.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            seAmount.Properties.Increment = new decimal(new int[] { 10, 0, 0, 0 });
            seAmount.Properties.MaxValue = new decimal(new int[] { 5000, 0, 0, 0 });
            seAmount.Properties.MinValue = new decimal(new int[] { 50, 0, 0, 0 });
            seAmount.Size = new System.Drawing.Size(68, 20);
            seAmount.TabIndex = 47;
            // 
            // labelControl3
            // 
            labelControl3.Location = new System.Drawing.Point(12, 29);
            labelControl3.Name = "labelControl3";
            labelControl3.Size = new System.Drawing.Size(71, 13);
            labelControl3.TabIndex = 46;
            labelControl3.Text = "Select Sponsor";
            // 
            // lueSponsors
            // 
            lueSponsors.Location = new System.Drawing.Point(89, 26);
            lueSponsors.Name = "lueSponsors";
            lueSponsors.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo) });
            lueSponsors.Properties.Columns.AddRange(new DevExpress.XtraEditors.Controls.LookUpColumnInfo[] { new DevExpress.XtraEditors.Controls.LookUpColumnInfo("SponsorName", "Sponsor Name") });
            lueSponsors.Properties.DataSource = bsSponsor;
            lueSponsors.Properties.DisplayMember = "SponsorName";
            lueSponsors.Properties.ValueMember = "SponsorCode";
            lueSponsors.Size = new System.Drawing.Size(176, 20);
            lueSponsors.TabIndex = 8;
            // 
            // groupControl2
            // 
            groupControl2.Controls.Add(pdfViewer1);
            groupControl2.Dock = System.Windows.Forms.DockStyle.Fill;
            groupControl2.Location = new System.Drawing.Point(0, 76);
            groupControl2.Name = "groupControl2";
            groupControl2.Size = new System.Drawing.Size(822, 548);
            groupControl2.TabIndex = 8;
            groupControl2.Text = "Voucher";
            // 
            // pdfViewer1
            // 
            pdfViewer1.Dock = System.Windows.Forms.DockStyle.Fill;
            pdfViewer1.Location = new System.Drawing.Point(2, 20);
            pdfViewer1.Name = "pdfViewer1";
            pdfViewer1.Size = new System.Drawing.Size(818, 526);
            pdfViewer1.TabIndex = 0;
            // 
            // labelControl2
            // 
            labelControl2.Location = new System.Drawing.Point(9, 55);
            labelControl2.Name = "labelControl2";
            labelControl2.Size = new System.Drawing.Size(74, 13);
            labelControl2.TabIndex = 50;
            labelControl2.Text = "Recipient Name";
            // 
            // txtRecipientName
            // 
            txtRecipientName.Location = new System.Drawing.Point(89, 52);
            txtRecipientName.Name = "txtRecipientName";
            txtRecipientName.Size = new System.Drawing.Size(327, 20);
            txtRecipientName.TabIndex = 51;
            // 
            // frmCreateVoucher
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            ClientSize = new System.Drawing.Size(822, 652);
            ControlBox = false;
            Controls.Add(groupControl2);
            Controls.Add(groupControl1);
            Controls.Add(panelControl1);
            FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            Name = "frmCreateVoucher";
            StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            Text = "Create Voucher";
            Load += frmCreateVoucher_Load;
            ((System.ComponentModel.ISupportInitialize)panelControl1).EndInit();
            panelControl1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)bsSponsor).EndInit();
            ((System.ComponentModel.ISupportInitialize)groupControl1).EndInit();
            groupControl1.ResumeLayout(false);
            groupControl1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)seAmount.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)lueSponsors.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)groupControl2).EndInit();
            groupControl2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)txtRecipientName.Properties).EndInit();
            ResumeLayout(false);
        }

        #endregion
        private DevExpress.XtraEditors.PanelControl panelControl1;
        private DevExpress.XtraEditors.SimpleButton btnClose;
        private System.Windows.Forms.BindingSource bsSponsor;
        private DevExpress.XtraEditors.GroupControl groupControl1;
        private DevExpress.XtraEditors.LookUpEdit lueSponsors;
        private DevExpress.XtraEditors.LabelControl labelControl3;
        private DevExpress.XtraEditors.GroupControl groupControl2;
        private DevExpress.XtraEditors.SimpleButton btnCreateVoucher;
        private DevExpress.XtraEditors.LabelControl labelControl1;
        private DevExpress.XtraEditors.SpinEdit seAmount;
        private DevExpress.XtraPdfViewer.PdfViewer pdfViewer1;
        private DevExpress.XtraEditors.SimpleButton btnPrintL;
        private DevExpress.XtraEditors.SimpleButton btnMail;
        private DevExpress.XtraEditors.SimpleButton btnExportPNG;
        private DevExpress.XtraEditors.TextEdit txtRecipientName;
        private DevExpress.XtraEditors.LabelControl labelControl2;
    }
}
