// Stand-in for Adobe Acrobat's COM interop (Interop.Acrobat), which only a Windows machine with
// Acrobat installed has. It holds only the members PdfAnnotation.cs calls and reads the real PDF
// by handing on to the PdfPig package.
using UglyToad.PdfPig;

namespace Acrobat
{
    /// <summary>Stand-in for Acrobat's PD document: opens a PDF file and hands out its pages.</summary>
    public class AcroPDDoc
    {
        private PdfDocument document;

        /// <summary>Opens the file; false when it cannot be read as a PDF.</summary>
        public bool Open(string fileName)
        {
            Close();
            try
            {
                document = PdfDocument.Open(fileName);
                return true;
            }
            catch (System.Exception)
            {
                return false;
            }
        }

        /// <summary>Number of pages, or -1 when no document is open.</summary>
        public int GetNumPages() => document?.NumberOfPages ?? -1;

        /// <summary>The page with the zero-based number, as a <see cref="CAcroPDPage"/>.</summary>
        public object AcquirePage(int pageNumber) => new CAcroPDPage(document.GetPage(pageNumber + 1));

        public bool Close()
        {
            document?.Dispose();
            document = null;
            return true;
        }
    }
}
