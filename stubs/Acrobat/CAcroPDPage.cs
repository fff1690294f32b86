// Stand-in for Adobe Acrobat's COM interop (see AcroPDDoc.cs): a page and its annotations, read
// through PdfPig.
using System.Linq;
using UglyToad.PdfPig.Annotations;
using UglyToad.PdfPig.Content;

namespace Acrobat
{
    /// <summary>Stand-in for Acrobat's PD page.</summary>
    public class CAcroPDPage
    {
        private readonly Annotation[] annotations;

        internal CAcroPDPage(Page page)
        {
            annotations = page.GetAnnotations().ToArray();
        }

        public int GetNumAnnots() => annotations.Length;

        /// <summary>The annotation with the zero-based index, as a <see cref="CAcroPDAnnot"/>.</summary>
        public object GetAnnot(int index) => new CAcroPDAnnot(annotations[index]);
    }

    /// <summary>Stand-in for Acrobat's PD annotation.</summary>
    public class CAcroPDAnnot
    {
        private readonly Annotation annotation;

        internal CAcroPDAnnot(Annotation annotation)
        {
            this.annotation = annotation;
        }

        /// <summary>The annotation's /Subtype name, e.g. "Link", "Widget", "Text".</summary>
        public string GetSubtype() =>
            annotation.AnnotationDictionary.TryGet(UglyToad.PdfPig.Tokens.NameToken.Subtype, out UglyToad.PdfPig.Tokens.NameToken subtype)
                ? subtype.Data
                : null;
    }
}
