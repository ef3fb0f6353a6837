/*
 * Stand-in for the PdfiumViewer library, which is not served here: loads, saves and renders a PDF
 * through the native PDFium of the bblanchon.PDFium.Linux package (libpdfium.so beside the exe).
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Runtime.InteropServices;

namespace PdfiumViewer
{
  public class PdfDocument : IDisposable
  {
    const int FPDF_ANNOT = 0x01, FPDF_PRINTING = 0x800, FPDFBitmap_BGRA = 4;

    readonly byte[] data;
    GCHandle pin;
    IntPtr document;

    static PdfDocument()
    {
      FPDF_InitLibrary();
    }

    PdfDocument(byte[] data)
    {
      this.data = data;
      pin = GCHandle.Alloc(data, GCHandleType.Pinned);
      document = FPDF_LoadMemDocument(pin.AddrOfPinnedObject(), data.Length, null);
      // A document that PDFium can't load throws IOException in this stub, unlike PdfiumViewer,
      // which throws its own PdfException.
      if (document == IntPtr.Zero)
      {
        pin.Free();
        throw new IOException("The PDF document could not be loaded.");
      }
    }

    public static PdfDocument Load(Stream stream)
    {
      MemoryStream copy = new MemoryStream();
      stream.CopyTo(copy);
      return new PdfDocument(copy.ToArray());
    }

    public int PageCount => FPDF_GetPageCount(document);

    public void Save(string path)
    {
      File.WriteAllBytes(path, data);
    }

    public Image Render(int page, float dpiX, float dpiY, bool forPrinting)
    {
      if (FPDF_GetPageSizeByIndex(document, page, out double width, out double height) == 0)
        throw new ArgumentOutOfRangeException(nameof(page));
      int w = (int)(width * dpiX / 72), h = (int)(height * dpiY / 72);
      Bitmap image = new Bitmap(w, h, PixelFormat.Format32bppArgb);
      BitmapData bits = image.LockBits(new Rectangle(0, 0, w, h), ImageLockMode.ReadWrite, image.PixelFormat);
      IntPtr bitmap = FPDFBitmap_CreateEx(w, h, FPDFBitmap_BGRA, bits.Scan0, bits.Stride);
      IntPtr p = FPDF_LoadPage(document, page);
      FPDFBitmap_FillRect(bitmap, 0, 0, w, h, 0xFFFFFFFF);
      FPDF_RenderPageBitmap(bitmap, p, 0, 0, w, h, 0, forPrinting ? FPDF_ANNOT | FPDF_PRINTING : FPDF_ANNOT);
      FPDF_ClosePage(p);
      FPDFBitmap_Destroy(bitmap);
      image.UnlockBits(bits);
      return image;
    }

    public void Dispose()
    {
      if (document == IntPtr.Zero)
        return;
      FPDF_CloseDocument(document);
      document = IntPtr.Zero;
      pin.Free();
    }

    [DllImport("pdfium")] static extern void FPDF_InitLibrary();
    [DllImport("pdfium")] static extern IntPtr FPDF_LoadMemDocument(IntPtr data, int size, string password);
    [DllImport("pdfium")] static extern void FPDF_CloseDocument(IntPtr document);
    [DllImport("pdfium")] static extern int FPDF_GetPageCount(IntPtr document);
    [DllImport("pdfium")] static extern int FPDF_GetPageSizeByIndex(IntPtr document, int page, out double width, out double height);
    [DllImport("pdfium")] static extern IntPtr FPDF_LoadPage(IntPtr document, int page);
    [DllImport("pdfium")] static extern void FPDF_ClosePage(IntPtr page);
    [DllImport("pdfium")] static extern IntPtr FPDFBitmap_CreateEx(int width, int height, int format, IntPtr buffer, int stride);
    [DllImport("pdfium")] static extern void FPDFBitmap_FillRect(IntPtr bitmap, int left, int top, int width, int height, uint color);
    [DllImport("pdfium")] static extern void FPDFBitmap_Destroy(IntPtr bitmap);
    [DllImport("pdfium")] static extern void FPDF_RenderPageBitmap(IntPtr bitmap, IntPtr page, int x, int y, int width, int height, int rotate, int flags);
  }
}
