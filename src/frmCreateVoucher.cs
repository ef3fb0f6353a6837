/*
 * Fetches the sponsor list when the form loads and binds it to the sponsor lookup. It then sends
 * the chosen sponsor, amount and recipient to the voucher service and shows the returned PDF bytes
 * in the viewer. The responseV field is the state that the other buttons share: printing uses
 * whatever the viewer holds, while mailing and PNG export reload the voucher bytes and VoucherID
 * from responseV. Those two therefore have something to work on only after a create call has
 * stored a response that carries voucher bytes.
 */
using MelvinixCore;
using MelvinixCore.Classes;
using MelvinixDataLib;
using MelvinixShared;
using MelvinixShared.Classes.Helpers;
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using RestClasses;
using System.Linq;
using System.Net.Http;
using Newtonsoft.Json;

namespace CalsaVel
{
    public partial class frmCreateVoucher : XtraForm
    {
        #region Variables
        
        /// <summary>
        /// Filled from the lookup before the confirmation prompt, so it holds the last attempted
        /// selection even if the user answers No. The mail button passes it on as MTypeNumber.
        /// </summary>
        private int SponsorCode;

        private GetSponsorListResponse response = new GetSponsorListResponse();

        /// <summary>
        /// Its items feed bsSponsor. The lookup displays SponsorName and returns SponsorCode as its
        /// EditValue.
        /// </summary>
        List<RestClasses.Sponsor> sponsors = new List<RestClasses.Sponsor>();

        #endregion Variables
        #region Form Load

        public frmCreateVoucher()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Runs as async void, so the form is already shown while the call is pending. A null
        /// response leaves the lookup empty with no message, and any status other than Failure is
        /// treated as usable.
        /// </summary>
        private async void frmCreateVoucher_Load(object sender, EventArgs e)
        {
            response = await clsVoucher.GetSponsorList();

            if (response == null)
            {
                return;       
            }
            
            if(response.CallStatusFlag != CallStatusFlag.Failure)
            {
                sponsors = response.sponsors.ToList();

                bsSponsor.DataSource = sponsors;
            }

        }

        #endregion

        #region Button Events

        private void btnClose_Click(object sender, EventArgs e)
        {
            Dispose();
            Close();
        }

        #endregion Button Events

        /// <summary>
        /// Read by the mail and export buttons. It becomes null when the service returns null, and
        /// holds a failure response when the call fails.
        /// </summary>
        GetVoucherResponse responseV = new GetVoucherResponse();

        private async void btnCreateVoucher_Click(object sender, EventArgs e)
        {
            VoucherRequest req = new VoucherRequest();

            // EditValue stays null until a sponsor row is picked.
            if (this.lueSponsors.EditValue == null)
            {
                XtraMessageBox.Show("Please select a sponsor.", "Save", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            // Unboxing needs the stored SponsorCode to be a boxed int exactly, or this line
            // throws.
            SponsorCode = (int)this.lueSponsors.EditValue;

            string sponsorName = this.lueSponsors.Text;

            string recipient = this.txtRecipientName.Text;

            // The spin edit is limited to 50–5000 in steps of 10. Its decimal goes through a
            // string, and both the formatting and the parsing use the current culture.
            double amount = Convert.ToDouble(seAmount.EditValue.ToString());

            if (XtraMessageBox.Show("Continue to create a voucher for amount of  " + amount.ToString() + " - Sponsor - " + sponsorName + "?", "Save",
                                MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.Yes)
            {
                //OK

                req.Amount = amount;

                req.SponsorCode = SponsorCode;

                req.Recipient = recipient;

                responseV = new GetVoucherResponse();

                responseV = await clsVoucher.GetVoucher(req);

                if (responseV == null)
                {
                    XtraMessageBox.Show("Error", "LayBy", MessageBoxButtons.OK,
                                   MessageBoxIcon.Information);
                    return;
                }

                if (responseV.CallStatusFlag == CallStatusFlag.Failure)
                {
                    XtraMessageBox.Show(responseV.Message, "Failure", MessageBoxButtons.OK,
                                 MessageBoxIcon.Error);
                    return;
                }

                // The viewer stops depending on the stream once loading completes, which is what
                // lets the using block dispose it straight away.
                this.pdfViewer1.DetachStreamAfterLoadComplete = true;

                using (MemoryStream ms = new MemoryStream(responseV.voucher))
                {
                    this.pdfViewer1.LoadDocument(ms);
                }
            }

        }

        private void btnPrintL_Click(object sender, EventArgs e)
        {
            // Prints the document currently in the viewer, which may be an earlier voucher if the
            // last create failed.
            this.pdfViewer1.Print();
        }

        private void btnMail_Click(object sender, EventArgs e)
        {
            try
            {
                string filePath = Path.GetDirectoryName(System.Windows.Forms.Application.ExecutablePath);

                // Gives a path such as "<exe folder>\Temp\". The folder must already exist,
                // because the save call below does not create it.
                filePath += @"\Temp\";

                if (responseV == null || responseV.voucher == null)
                {
                    XtraMessageBox.Show("No voucher loaded.", "Export PNG", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                using (MemoryStream ms = new MemoryStream(responseV.voucher))
                {
                    using (PdfiumViewer.PdfDocument doc = PdfiumViewer.PdfDocument.Load(ms))
                    {
                        // With VoucherID 1234 this writes "Gift Voucher - 1234.pdf". The same path
                        // is built again for the attachment and for PDFFile, so all three must
                        // stay identical.
                        doc.Save(filePath + "Gift Voucher - " + responseV.VoucherID.ToString() + ".pdf");

                        frmSendMailC sendMail = new frmSendMailC();

                        sendMail.MTypeNumber = this.SponsorCode.ToString();

                        sendMail.IsNew = true;

                        sendMail.MailAttachment = filePath + "Gift Voucher - " + responseV.VoucherID.ToString() + ".pdf";

                        sendMail.MType = eNums.MailType.GUEST;

                        sendMail.iSubject = "GIFT VOUCHER";

                        sendMail.PDFFile = filePath + "Gift Voucher - " + responseV.VoucherID.ToString() + ".pdf";

                        // Show is modeless, so the mail form outlives this using block and works
                        // from the saved file, not from the stream.
                        sendMail.Show();
                    }
                }

            }
            catch (Exception ex)
            {
                XtraMessageBox.Show("Error mailing voucher: " + ex.Message, "e-Mail", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void btnExportPNG_Click(object sender, EventArgs e)
        {
            try
            {
                if (responseV == null || responseV.voucher == null)
                {
                    XtraMessageBox.Show("No voucher loaded.", "Export PNG", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                using (SaveFileDialog sfd = new SaveFileDialog())
                {
                    sfd.Filter = "PNG Image|*.png";
                    sfd.Title = "Save Voucher as PNG";
                    // There is no separator, so VoucherID 1234 gives "voucher1234.png".
                    sfd.FileName = "voucher" + responseV.VoucherID.ToString() + ".png";
                    if (sfd.ShowDialog() == DialogResult.OK)
                    {
                        using (MemoryStream ms = new MemoryStream(responseV.voucher))
                        {
                            // Only page 0 is rendered, at 300 DPI on both axes, with the last
                            // argument set to true. A page 8.27 inches wide comes out at about
                            // 2481 pixels.
                            using (PdfiumViewer.PdfDocument doc = PdfiumViewer.PdfDocument.Load(ms))
                            {
                                // Render first page at 300 DPI
                                using (var image = doc.Render(0, 300, 300, true))
                                {
                                    image.Save(sfd.FileName, System.Drawing.Imaging.ImageFormat.Png);
                                    XtraMessageBox.Show("Voucher exported to:\n" + sfd.FileName, "Export PNG", MessageBoxButtons.OK, MessageBoxIcon.Information);
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Covers failures in the dialog, PDF loading, rendering and file writing alike.
                XtraMessageBox.Show("Error exporting voucher: " + ex.Message, "Export PNG", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
    }

    
}
