/*
 * Fills a PDF AcroForm template for the SST-02 return with values from an SST02 model, then
 * flattens the form and saves it to the given path. GeneratePDF and GeneratePDFDraft share one
 * routine and differ only in the template file and the final state they report. Each runs the
 * filling on a thread-pool task, setting ProcesingState to Processing before the work and to a
 * completion state after it, with StateChanged raised on each change. Conversion from
 * SST02DataModel goes through the injected converter. Excel output and validation throw
 * NotSupportedException.
 */
using PdfSharp.Pdf;
using PdfSharp.Pdf.AcroForms;
using PdfSharp.Pdf.IO;
using System;
using System.IO;
using System.Reflection;
using System.Threading.Tasks;
using BRIRITOR.Reports.MY.DataConverter;
using BRIRITOR.Reports.MY.DataModels;
using BRIRITOR.Reports.MY.Models;
using static BRIRITOR.Reports.MY.Utils.StringUtils;
//SST-02
namespace BRIRITOR.Reports.MY.ReportGenerator
{
    public class ReportGeneratorSST02 : IReportGenerator<SST02DataModel, SST02>, IExcelGenerator<SST02>, IPDFGenerator<SST02>
    {
        private IDataConverter<SST02DataModel, SST02> _converter;

        /// <summary>
        /// Both template paths are resolved against the executing assembly's folder, so the two
        /// PDFs must ship in a Resources subfolder next to the binaries.
        /// </summary>
        private readonly string _templatePath = Path.Combine(Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location), "Resources\\SST-02_Template.pdf");
        private readonly string _templateDraftPath = Path.Combine(Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location), "Resources\\SST-02_TemplateDraft.pdf");
        protected string SubmissionReportType { get => "MY-SST"; }

        public event EventHandler StateChanged;

        private ReportGeneratorState _processingState;

        public ReportGeneratorState ProcesingState
        {
            get => _processingState;
            private set
            {
                // The event is raised only when the value actually changes, so repeated calls that
                // set Processing produce a single notification.
                if (_processingState != value)
                {
                    _processingState = value;
                    StateChanged?.Invoke(this, EventArgs.Empty);
                }
            }
        }

        public ReportGeneratorSST02(IDataConverter<SST02DataModel, SST02> converter)
        {
            _converter = converter;
        }

        /// <inheritdoc />
        public async Task<SST02> Process(SST02DataModel dataModel, bool continueOnCapturedContext)
        {
            // The caller's flag decides whether the continuation resumes on the captured context,
            // for example a UI thread.
            return await _converter.Convert(dataModel).ConfigureAwait(continueOnCapturedContext);
        }

        /// <inheritdoc />
        public Task Validate(SST02 model)
        {
            throw new NotSupportedException();
        }

        /// <inheritdoc />
        public Task GenerateExcel(SST02 model, string filePath, bool continueOnCapturedContext)
        {
            throw new NotSupportedException();
        }

        public async Task GeneratePDF(SST02 model, string filePath, bool continueOnCapturedContext)
        {
            ProcesingState = ReportGeneratorState.Processing;

            // The PDF work is synchronous, so it runs on the thread pool. An exception from it
            // propagates through the await and leaves the state at Processing.
            await Task.Run(() => { GenerateSST02PDF(model, draft: false, filePath); }).ConfigureAwait(continueOnCapturedContext);

            ProcesingState = ReportGeneratorState.PDFCompleted;
        }

        public async Task GeneratePDFDraft(SST02 model, string filePath, bool continueOnCapturedContext)
        {
            ProcesingState = ReportGeneratorState.Processing;

            await Task.Run(() => { GenerateSST02PDF(model, draft: true, filePath); }).ConfigureAwait(continueOnCapturedContext);

            ProcesingState = ReportGeneratorState.PDFDraftCompleted;
        }

        void GenerateSST02PDF(SST02 model, bool draft, string filePath)
        {
            // The draft flag only selects which template is opened. Every field write below is the
            // same for both outputs.
            var templatePath = draft ? _templateDraftPath : _templatePath;
            
            // The template is opened in Modify mode and disposed by the using block. The output
            // goes to filePath, so the template file itself is not saved over.
            using (PdfDocument document = PdfReader.Open(templatePath, PdfDocumentOpenMode.Modify))
            {
                // Fields are looked up by the names used in the template, so renaming a field in
                // either PDF means changing the matching key here.
                PdfAcroField.PdfAcroFieldCollection fields = document.AcroForm.Fields;

                fields["No SST02"].Value = new PdfString(model.SSTRegNo);
                // The box is ticked only when TickAdmend is true. When it is false, the field is
                // left as the template has it.
                if (model.TickAdmend)
                {
                    PdfCheckBoxField cb = fields["Amendment"] as PdfCheckBoxField;
                    if(cb != null)
                    cb.Checked = model.TickAdmend;
                }
                fields["sstreg_no"].Value = new PdfString(model.SSTRegNo);

                // The as casts yield null when the named field is missing or not a checkbox, and
                // the null checks then skip that write.
                PdfCheckBoxField saleTaxField = fields["sales_tax"] as PdfCheckBoxField;
                PdfCheckBoxField serviceTaxField = fields["service_tax"] as PdfCheckBoxField;
                // Exactly one of the two tax-type boxes ends up ticked: sales when IsSales is
                // true, service otherwise.
                if (model.IsSales)
                {
                    if (saleTaxField != null)
                        saleTaxField.Checked = true;
                    if (serviceTaxField != null)
                        serviceTaxField.Checked = false;
                }
                else
                {
                    if (saleTaxField != null)
                        saleTaxField.Checked = false;
                    if (serviceTaxField != null)
                        serviceTaxField.Checked = true;
                }

                fields["registered_name"].Value = new PdfString(model.BusinessNameOrPerson);
                // Each date is split across three boxes with two-digit parts, so 15 March 2023
                // becomes "15", "03" and "23".
                fields["day_1"].Value = new PdfString(model.TaxablePeriodStartDate.ToString("dd"));
                fields["month_1"].Value = new PdfString(model.TaxablePeriodStartDate.ToString("MM"));
                fields["year_1"].Value = new PdfString(model.TaxablePeriodStartDate.ToString("yy"));
                fields["day_2"].Value = new PdfString(model.TaxablePeriodEndDate.ToString("dd"));
                fields["month_2"].Value = new PdfString(model.TaxablePeriodEndDate.ToString("MM"));
                fields["year_2"].Value = new PdfString(model.TaxablePeriodEndDate.ToString("yy"));
                fields["day_3"].Value = new PdfString(model.PaymentDueDate.ToString("dd"));
                fields["month_3"].Value = new PdfString(model.PaymentDueDate.ToString("MM"));
                fields["year_3"].Value = new PdfString(model.PaymentDueDate.ToString("yy"));

                // The counter numbers rows from 1 and keeps counting past 9, but only the first
                // nine PartB1 items are written, into the fields suffixed _1 to _9. With 12 items,
                // items 10 to 12 are not written anywhere on the form.
                int i = 1;
                foreach (SST02PartB1 ss in model.PartB1)
                {
                    if (i <= 9)
                    {
                        // The Bil column gets the row number itself, not a value taken from the
                        // item.
                        fields["Bil_" + i.ToString()].Value = new PdfString(i.ToString());
                        fields["desc_" + i.ToString()].Value = new PdfString(ss.Desc);
                        fields["tariff_" + i.ToString()].Value = new PdfString(ss.Code);
                        // ToAmountStr formats with F2, so 19822.14 prints as "19822.14" with no
                        // thousands separator, using the current culture's decimal symbol.
                        fields["value_" + i.ToString()].Value = new PdfString(ss.ValueofTaxableGoodsSold.ToAmountStr());
                        fields["ownuse_" + i.ToString()].Value = new PdfString(ss.ValueofGoodsForOwnUsed.ToAmountStr());
                        fields["svc_" + i.ToString()].Value = new PdfString(ss.ValueofTaxableService.ToAmountStr());
                    }
                    i++;
                }

                // The totals come from the model's own total properties and are not summed from
                // the rows written above.
                fields["total8"].Value = new PdfString(model.TotalValueofTaxableGoodsSold.ToAmountStr());
                fields["total9"].Value = new PdfString(model.TotalValueofGoodsForOwnUsed.ToAmountStr());
                fields["total10"].Value = new PdfString(model.TotalTaxableService.ToAmountStr());
                fields["net_total"].Value = new PdfString(model.TotalNetTotal.ToAmountStr());

                fields["sales5"].Value = new PdfString(model.ValueItems11a.ToAmountStr());
                fields["sales8"].Value = new PdfString(model.ValueSales8.ToAmountStr());
                fields["sales10"].Value = new PdfString(model.ValueItems11b.ToAmountStr());

                fields["payable5"].Value = new PdfString(model.TaxValueItems11a.ToAmountStr());
                fields["payable8"].Value = new PdfString(model.ValuePayable8.ToAmountStr());
                fields["payable10"].Value = new PdfString(model.TaxValueItems11b.ToAmountStr());
                fields["otherH"].Value = new PdfString(model.ValueItems11c.ToAmountStr());
                fields["payableOtherH"].Value = new PdfString(model.TaxValueItems11c.ToAmountStr());
                fields["unit"].Value = new PdfString(model.ValueItems11dQty.ToAmountStr());
                fields["card"].Value = new PdfString(model.TaxValueItems11d.ToAmountStr());
                // total_payable, penalty and incPenalty are made writable before their values are
                // assigned. The other fields are written without clearing ReadOnly.
                fields["total_payable"].ReadOnly = false;
                fields["total_payable"].Value = new PdfString(model.TaxTotalValue.ToAmountStr());
                fields["credit_note"].Value = new PdfString(model.TaxCN.ToAmountStr());
                fields["CJdeduct"].Value = new PdfString(model.SalesTaxDeduction.ToAmountStr());
                fields["adjustment"].Value = new PdfString(model.AdjSalesTaxDeduction.ToAmountStr());
                fields["totalb4penalty"].Value = new PdfString(model.TotalTaxPayableBeforePenaltyImposed.ToAmountStr());
                fields["CPdeduct"].Value = new PdfString(model.ServiceTaxDeduction.ToAmountStr());
                fields["BadDebt"].Value = new PdfString(model.TaxBadDebt.ToAmountStr());
                // Rates also go through ToAmountStr, so a rate of 10 prints as "10.00".
                fields["percent"].Value = new PdfString(model.PenaltyRate.ToAmountStr());
                fields["penalty"].ReadOnly = false;
                fields["penalty"].Value = new PdfString(model.PenaltyAmount.ToAmountStr());
                fields["incPenalty"].ReadOnly = false;
                fields["incPenalty"].Value = new PdfString(model.TotalofTaxPayableInclusivePenalty.ToAmountStr());
                fields["perliter"].Value = new PdfString(model.LiterRate.ToAmountStr());
                fields["perkg"].Value = new PdfString(model.KgRate.ToAmountStr());
                fields["percent_advolerum"].Value = new PdfString(model.AdvolRate.ToAmountStr());

                fields["litre_value"].Value = new PdfString(model.LiterQty.ToAmountStr());
                fields["kg_value"].Value = new PdfString(model.KgQty.ToAmountStr());
                fields["value_litre"].Value = new PdfString(model.LiterTaxSales.ToAmountStr());
                fields["value_kg"].Value = new PdfString(model.KgTaxSales.ToAmountStr());
                fields["value_volerum"].Value = new PdfString(model.AdvolTaxSales.ToAmountStr());
                fields["pay_litre"].Value = new PdfString(model.LiterTaxPayable.ToAmountStr());
                fields["pay_kg"].Value = new PdfString(model.KgTaxPayable.ToAmountStr());
                fields["pay_volerum"].Value = new PdfString(model.AdvolTaxPayable.ToAmountStr());

                fields["SADA"].Value = new PdfString(model.ExemptedTax18a.ToAmountStr());
                fields["scheduleA"].Value = new PdfString(model.ExemptedTax18b1.ToAmountStr());
                fields["scheduleB"].Value = new PdfString(model.ExemptedTax18b2.ToAmountStr());
                fields["ci"].Value = new PdfString(model.ExemptedTax18b3i.ToAmountStr());
                fields["cii"].Value = new PdfString(model.ExemptedTax18b3ii.ToAmountStr());
                fields["item5_18ciii"].Value = new PdfString(model.ExemptedTax18b3iii.ToAmountStr());
                fields["exempted1"].Value = new PdfString(model.ExemptedTaxT18c1.ToAmountStr());
                fields["exempted2"].Value = new PdfString(model.ExemptedTaxT18c2.ToAmountStr());
                fields["exempted3"].Value = new PdfString(model.ExemptedTaxT18c3.ToAmountStr());
                fields["nontaxsrvc"].Value = new PdfString(model.ExemptedTaxT18d.ToAmountStr());
                fields["salesexempt"].Value = new PdfString(model.ExemptedTaxT18e.ToAmountStr());
                fields["CJ_12"].Value = new PdfString(model.ExemptedTax19.ToAmountStr());
                fields["CJ_34"].Value = new PdfString(model.ExemptedTax20.ToAmountStr());
                fields["item5_21"].Value = new PdfString(model.ExemptedTax21.ToAmountStr());

                fields["day_4"].Value = new PdfString(model.DeclarationDate.ToString("dd"));
                fields["month_4"].Value = new PdfString(model.DeclarationDate.ToString("MM"));
                // The declaration year uses four digits, unlike the two-digit years in the date
                // boxes above.
                fields["year_4"].Value = new PdfString(model.DeclarationDate.ToString("yyyy"));

                fields["declarant"].Value = new PdfString(model.NameDeclarant);
                fields["ic_passport"].Value = new PdfString(model.IcDeclarant);
                fields["designation"].Value = new PdfString(model.TitleDeclarant);
                fields["phone"].Value = new PdfString(model.TelDeclarant);

                // NeedAppearances is set to true whether or not the key already exists: it is
                // added when missing and overwritten otherwise. This asks viewers to rebuild field
                // appearances from the values just assigned.
                if (!document.AcroForm.Elements.ContainsKey("/NeedAppearances"))
                {
                    document.AcroForm.Elements.Add("/NeedAppearances", new PdfBoolean(true));
                }
                else
                {
                    document.AcroForm.Elements["/NeedAppearances"] = new PdfBoolean(true);
                }

                // Flattening runs after all values and the NeedAppearances flag are set, and
                // before Save, so the saved file carries the filled content without editable form
                // fields.
                document.Flatten();
                document.Save(filePath);
            }      
        }


    }
}
