/*
 * The mail form: To, Subject, a body and the attached file, with Send and Close. Send goes through
 * SmtpClient, which takes its host, port and from address from App.config's
 * system.net/mailSettings.
 */
using System;
using System.Configuration;
using System.Drawing;
using System.IO;
using System.Net.Configuration;
using System.Net.Mail;
using System.Windows.Forms;
using MelvinixCore.Classes;

namespace MelvinixShared.Classes.Helpers
{
  /// <summary>
  /// Callers set the public properties before showing the form; OnLoad copies iSubject and the
  /// attachment's file name into the controls, and Send reads MailAttachment from disk.
  /// </summary>
  public class frmSendMailC : Form
  {
    public string MTypeNumber { get; set; }
    public bool IsNew { get; set; }
    public string MailAttachment { get; set; }
    public eNums.MailType MType { get; set; }
    public string iSubject { get; set; }
    public string PDFFile { get; set; }

    TextBox txtTo = new TextBox { Location = new Point(80, 12), Width = 380 };
    TextBox txtSubject = new TextBox { Location = new Point(80, 40), Width = 380 };
    TextBox txtBody = new TextBox { Location = new Point(12, 96), Size = new Size(448, 150), Multiline = true };
    Label lblAttachment = new Label { Location = new Point(80, 70), Width = 380 };
    Button btnSend = new Button { Text = "Send", Location = new Point(304, 256) };
    Button btnClose = new Button { Text = "Close", Location = new Point(385, 256) };

    public frmSendMailC()
    {
      Text = "Send Mail";
      ClientSize = new Size(472, 290);
      Controls.AddRange(new Control[] {
        new Label { Text = "To", Location = new Point(12, 15), Width = 60 }, txtTo,
        new Label { Text = "Subject", Location = new Point(12, 43), Width = 60 }, txtSubject,
        new Label { Text = "Attachment", Location = new Point(12, 70), Width = 66 }, lblAttachment,
        txtBody, btnSend, btnClose });
      btnSend.Click += btnSend_Click;
      btnClose.Click += (s, e) => Close();
    }

    /// <summary>
    /// Runs just before the form first shows, so property values set after construction still
    /// appear; a null MailAttachment gives an empty label, since Path.GetFileName returns null for
    /// null.
    /// </summary>
    protected override void OnLoad(EventArgs e)
    {
      txtSubject.Text = iSubject;
      lblAttachment.Text = Path.GetFileName(MailAttachment);
      base.OnLoad(e);
    }

    private void btnSend_Click(object sender, EventArgs e)
    {
      if (txtTo.Text.Trim() == "")
      {
        MessageBox.Show("Please enter the address to send to.", "Send Mail", MessageBoxButtons.OK, MessageBoxIcon.Warning);
        return;
      }
      try
      {
        using (MailMessage mail = new MailMessage())
        {
          // Read on each send; a smtp section with no from address makes MailAddress throw, which
          // the catch shows.
          mail.From = new MailAddress(((SmtpSection)ConfigurationManager.GetSection("system.net/mailSettings/smtp")).From);
          mail.To.Add(txtTo.Text);
          mail.Subject = txtSubject.Text;
          mail.Body = txtBody.Text;
          // Attachment opens the file when constructed, so a missing file throws before anything
          // is sent; disposing the message at the end of the using block also closes it.
          mail.Attachments.Add(new Attachment(MailAttachment));
          // Send is synchronous, so the window does not respond until the server accepts the mail
          // or the call fails.
          new SmtpClient().Send(mail);
        }
        // Closes only after a send succeeds; on failure the form stays open with its fields
        // filled, so the user can try again.
        Close();
      }
      catch (Exception ex)
      {
        MessageBox.Show(ex.Message, "Send Mail", MessageBoxButtons.OK, MessageBoxIcon.Error);
      }
    }
  }
}
