/*
 * Stand-in for the DevExpress WinForms controls, which are not served here: thin subclasses of
 * the Windows Forms controls with only the members that the forms use.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Printing;
using System.IO;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors.Controls;

namespace DevExpress.Utils
{
  public enum FormatType { None, Numeric }

  public class FormatInfo
  {
    public string FormatString { get; set; }
    public FormatType FormatType { get; set; }
  }
}

namespace DevExpress.XtraEditors.Controls
{
  public enum ButtonPredefines { Combo }

  public class EditorButton
  {
    /// <summary>
    /// The kind is dropped here; DevExpress keeps it as the button's Kind.
    /// </summary>
    public EditorButton(ButtonPredefines kind) { }
  }

  public class LookUpColumnInfo
  {
    /// <summary>
    /// Both arguments are dropped here and the drop-down shows only DisplayMember; DevExpress keeps
    /// them as FieldName and Caption and shows a column for each.
    /// </summary>
    public LookUpColumnInfo(string fieldName, string caption) { }
  }
}

namespace DevExpress.XtraEditors
{
  public class XtraForm : Form { }

  public static class XtraMessageBox
  {
    /// <summary>
    /// Shows the plain Windows Forms message box, not DevExpress's skinned one.
    /// </summary>
    public static DialogResult Show(string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon)
    {
      return MessageBox.Show(text, caption, buttons, icon);
    }
  }

  public class SimpleButton : Button { }

  public class LabelControl : Label
  {
    public LabelControl() { AutoSize = true; }
  }

  public class PanelControl : Panel, ISupportInitialize
  {
    public void BeginInit() { }
    public void EndInit() { }
  }

  public class GroupControl : GroupBox, ISupportInitialize
  {
    public void BeginInit() { }
    public void EndInit() { }
  }

  public class RepositoryItem : ISupportInitialize
  {
    public List<EditorButton> Buttons { get; } = new List<EditorButton>();
    public void BeginInit() { }
    public void EndInit() { }
  }

  public class TextEdit : TextBox
  {
    public RepositoryItem Properties { get; } = new RepositoryItem();
  }

  public class RepositoryItemSpinEdit : RepositoryItem
  {
    readonly NumericUpDown owner;
    public RepositoryItemSpinEdit(NumericUpDown owner) { this.owner = owner; }
    /// <summary>
    /// The format is stored here but never applied to the shown number, unlike DevExpress, which
    /// formats the value with it.
    /// </summary>
    public FormatInfo DisplayFormat { get; } = new FormatInfo();
    public decimal Increment { get => owner.Increment; set => owner.Increment = value; }
    public decimal MaxValue { get => owner.Maximum; set => owner.Maximum = value; }
    public decimal MinValue { get => owner.Minimum; set => owner.Minimum = value; }
  }

  public class SpinEdit : NumericUpDown
  {
    public SpinEdit() { Properties = new RepositoryItemSpinEdit(this); }
    public RepositoryItemSpinEdit Properties { get; }
    public object EditValue { get => Value; set => Value = (decimal)value; }
  }

  public class RepositoryItemLookUpEdit : RepositoryItem
  {
    readonly ComboBox owner;
    public RepositoryItemLookUpEdit(ComboBox owner) { this.owner = owner; }
    public List<LookUpColumnInfo> Columns { get; } = new List<LookUpColumnInfo>();
    public object DataSource { get => owner.DataSource; set => owner.DataSource = value; }
    public string DisplayMember { get => owner.DisplayMember; set => owner.DisplayMember = value; }
    public string ValueMember { get => owner.ValueMember; set => owner.ValueMember = value; }
  }

  public class LookUpEdit : ComboBox
  {
    public LookUpEdit()
    {
      DropDownStyle = ComboBoxStyle.DropDownList;
      Properties = new RepositoryItemLookUpEdit(this);
    }
    public RepositoryItemLookUpEdit Properties { get; }

    // Null until a row is picked, then that row's ValueMember value.
    public object EditValue
    {
      get => SelectedIndex < 0 ? null : SelectedValue;
      set => SelectedValue = value;
    }
  }
}

namespace DevExpress.XtraPdfViewer
{
  public class PdfViewer : FlowLayoutPanel
  {
    PdfiumViewer.PdfDocument document;

    public PdfViewer()
    {
      AutoScroll = true;
      FlowDirection = FlowDirection.TopDown;
      WrapContents = false;
    }

    public bool DetachStreamAfterLoadComplete { get; set; }

    public void LoadDocument(Stream stream)
    {
      document?.Dispose();
      document = PdfiumViewer.PdfDocument.Load(stream);
      Controls.Clear();
      for (int i = 0; i < document.PageCount; i++)
        Controls.Add(new PictureBox { Image = document.Render(i, 96, 96, false), SizeMode = PictureBoxSizeMode.AutoSize });
    }

    // Prints the loaded pages on the default printer.
    public void Print()
    {
      if (document == null)
        return;
      int page = 0;
      using (PrintDocument print = new PrintDocument())
      {
        print.PrintPage += (s, e) =>
        {
          using (Image image = document.Render(page, 300, 300, true))
            e.Graphics.DrawImage(image, e.PageBounds);
          e.HasMorePages = ++page < document.PageCount;
        };
        print.Print();
      }
    }
  }
}
