/*
 * Opens a generated PDF with PdfSharp and reads back what the report tests check: form field text,
 * check box states, and whether page one carries the draft mark.
 */
using System.IO;
using System.Text;
using PdfSharp.Pdf;
using PdfSharp.Pdf.AcroForms;
using PdfSharp.Pdf.IO;

namespace Tests.ReportsMY
{
    /// <summary>Reads back what a generator wrote into a PDF: field values, check boxes, the page text.</summary>
    internal sealed class Pdf
    {
        private readonly PdfDocument _doc;

        public Pdf(string path) => _doc = PdfReader.Open(path, PdfDocumentOpenMode.Modify);

        public static string TempPath() => Path.Combine(Path.GetTempPath(), Path.GetRandomFileName() + ".pdf");

        /// <summary>
        /// Returns null when the field's value is not a PdfString.
        /// </summary>
        public string Text(string field) => (_doc.AcroForm.Fields[field].Value as PdfString)?.Value;

        public bool Checked(string field) => ((PdfCheckBoxField)_doc.AcroForm.Fields[field]).Checked;

        /// <summary>
        /// Decodes page one's first content stream as ASCII and looks for the literal string
        /// operand "(DRAFT)".
        /// </summary>
        public bool IsDraft => Encoding.ASCII.GetString(_doc.Pages[0].Contents.Elements.GetDictionary(0).Stream.UnfilteredValue).Contains("(DRAFT)");
    }
}
