/*
 * Produces the SST02A return. Process turns the input data model into an SST02A through the
 * injected converter. GeneratePDF or GeneratePDFDraft then uses PdfSharp to fill the named
 * AcroForm fields of a PDF template, flatten the form and save it. Both PDF calls run the
 * synchronous PDF work on a thread-pool task and report progress through ProcesingState, whose
 * changes raise StateChanged. The draft call differs only in its watermark template and its
 * completion state.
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
using BRIRITOR.Reports.MY.Global;
using BRIRITOR.Reports.MY.Models;
using BRIRITOR.Reports.MY.Utils;

namespace BRIRITOR.Reports.MY.ReportGenerator
{
    public class ReportGeneratorSST02A : IReportGenerator<SST02ADataModel, SST02A>
    {
        private IDataConverter<SST02ADataModel, SST02A> _converter;

        #region State 
        public event EventHandler StateChanged;

        private ReportGeneratorState _processingState;
        /// <summary>
        /// The setter raises StateChanged only when the value actually changes. Handlers run on
        /// whichever thread sets the state; when continueOnCapturedContext is false, that can be a
        /// thread-pool thread after the await.
        /// </summary>
        public ReportGeneratorState ProcesingState
        {
            get
            {
                return _processingState;
            }
            private set
            {
                if (_processingState != value)
                {
                    _processingState = value;
                    StateChanged?.Invoke(this, EventArgs.Empty);
                }
            }
        }
        #endregion

        /// <summary>
        /// Both template paths are resolved at construction against the folder holding this
        /// assembly, so the PDF files must be deployed under Resources next to it. Nothing checks
        /// that they exist until a PDF is opened.
        /// </summary>
        private readonly string _templatePath = Path.Combine(Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location), "Resources", "SST-02A_Template.pdf");
        private readonly string _templateWatermarkPath = Path.Combine(Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location), "Resources", "SST-02A_TemplateDraft.pdf");
        public ReportGeneratorSST02A(IDataConverter<SST02ADataModel, SST02A> converter) 
        {
            _converter = converter;
        }

        public async Task<SST02A> Process(SST02ADataModel dataModel, bool continueOnCapturedContext)
        {
            return await _converter.Convert(dataModel).ConfigureAwait(continueOnCapturedContext);
        }


        public Task GenerateExcel(SST02A model, string filePath, bool continueOnCapturedContext)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// If the PDF work throws, the exception surfaces from the await and the state stays
        /// Processing, because PDFCompleted is set only after success.
        /// </summary>
        public async Task GeneratePDF(SST02A model, string filePath, bool continueOnCapturedContext)
        {
            ProcesingState = ReportGeneratorState.Processing;

            await Task.Run(() =>
            {
                GenerateSST02APDF(model, false, filePath);
            }).ConfigureAwait(continueOnCapturedContext);

            ProcesingState = ReportGeneratorState.PDFCompleted;
        }

        
        public async Task GeneratePDFDraft(SST02A model, string filePath, bool continueOnCapturedContext)
        {
            ProcesingState = ReportGeneratorState.Processing;

            await Task.Run(() =>
            {
                GenerateSST02APDF(model, true, filePath);
            }).ConfigureAwait(continueOnCapturedContext);

            ProcesingState = ReportGeneratorState.PDFDraftCompleted;
        }

        public Task Validate(SST02A model)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// Opens the chosen template in Modify mode inside a using block, so the document is
        /// released even if a field write throws. The field names used below must match the
        /// template's fields.
        /// </summary>
        private void GenerateSST02APDF(SST02A model, bool draft, string filePath)
        {
           
            using (PdfDocument doc = PdfReader.Open(draft ? _templateWatermarkPath : _templatePath, PdfDocumentOpenMode.Modify))
            {
                PdfAcroField.PdfAcroFieldCollection fields = doc.AcroForm.Fields;
                
                fields["No SST02A"].Value = new PdfString(model.BusinessRegistrationSST02ANo);
                // A checkbox is touched only when its flag is true, so otherwise the template's
                // own state remains. The type test skips the write if the field is not a checkbox.
                if (model.TickAdmend)
                {
                    if (fields["Amendment"] is PdfCheckBoxField field)
                    {
                        field.Checked = model.TickAdmend;
                    }
                }
                fields["brn_no"].Value = new PdfString(model.BusinessRegistrationNo);
                // icno keeps the template's value when the owner identity number is null; every
                // other text field is written whatever its value.
                if (model.BusinessOwnerIdentityNo != null)
                {
                    fields["icno"].Value = new PdfString(model.BusinessOwnerIdentityNo);
                }

                fields["bus_name"].Value = new PdfString(model.BusinessName);

                fields["bus_add1"].Value = new PdfString(model.Address);
                fields["bus_add2"].Value = new PdfString(model.Line2);
                fields["town"].Value = new PdfString(model.City);
                fields["poscode"].Value = new PdfString(model.Zip);
                fields["state"].Value = new PdfString(model.StateDesc);

                fields["phone"].Value = new PdfString(model.PhoneNumber);
                fields["Fax"].Value = new PdfString(model.FaxNumber);
                fields["email"].Value = new PdfString(model.Email);
                
                if (model.TickImportedServ)
                {
                    if (fields["imported_svc"] is PdfCheckBoxField field)
                    {
                        field.Checked = model.TickImportedServ;
                    }
                }
                if (model.TickOthers)
                {
                    if (fields["others"] is PdfCheckBoxField field)
                    {
                        field.Checked = model.TickOthers;
                    }
                    fields["specify"].Value = new PdfString(model.Others);
                }

                // Custom specifiers use the current culture's calendar: dd and MM give a two-digit
                // day and month, and yy gives the last two digits of the year. For example, day 5
                // of month 3 gives 05 and 03.
                fields["day1"].Value = new PdfString(model.PeriodStartDate.ToString("dd"));
                fields["month1"].Value = new PdfString(model.PeriodStartDate.ToString("MM"));
                fields["year1"].Value = new PdfString(model.PeriodStartDate.ToString("yy"));

                fields["day2"].Value = new PdfString(model.PeriodEndDate.ToString("dd"));
                fields["month2"].Value = new PdfString(model.PeriodEndDate.ToString("MM"));
                fields["year2"].Value = new PdfString(model.PeriodEndDate.ToString("yy"));

                fields["val_svc"].Value = new PdfString(model.ImportedServicesValueOfTaxable.ToAmountStr());
                fields["tax_val"].Value = new PdfString(model.ImportedServicesValuePayable.ToAmountStr());
                // ReadOnly is cleared before each total field is written, so the assignment goes
                // through even if the template marks the field read-only.
                fields["totaltax"].ReadOnly = false;
                fields["totaltax"].Value = new PdfString(model.TotalValueOfPayable.ToAmountStr());
                fields["penaltyrate"].Value = new PdfString(model.PenaltyRate.ToAmountStr());
                fields["total_penalty"].ReadOnly = false;
                fields["total_penalty"].Value = new PdfString(model.PenaltyAmount.ToAmountStr());
                fields["totalpayable"].ReadOnly = false;
                fields["totalpayable"].Value = new PdfString(model.TotalTaxPayable.ToAmountStr());
                
                fields["declarant"].Value = new PdfString(model.NameDeclarant);
                fields["icnum"].Value = new PdfString(model.IcDeclarant);
                fields["designation"].Value = new PdfString(model.TitleDeclarant);
                fields["phone_no"].Value = new PdfString(model.TelDeclarant);
                fields["day3"].Value = new PdfString(model.DeclarationDate.ToString("dd"));
                fields["month3"].Value = new PdfString(model.DeclarationDate.ToString("MM"));
                // The declaration year uses yyyy and keeps all four digits, unlike the two-digit
                // years of the period fields.
                fields["year3"].Value = new PdfString(model.DeclarationDate.ToString("yyyy"));

                // NeedAppearances tells PDF viewers to rebuild the field appearances from the new
                // values. The key is added when absent and overwritten when present, so templates
                // with or without it both work.
                if (!doc.AcroForm.Elements.ContainsKey("/NeedAppearances"))
                {
                    doc.AcroForm.Elements.Add("/NeedAppearances", new PdfBoolean(true));
                }
                else
                {
                    doc.AcroForm.Elements["/NeedAppearances"] = new PdfBoolean(true);
                }

                // Flattening must come after every value is set, because it turns the fields into
                // fixed page content and the saved file is no longer an editable form.
                doc.Flatten();

                doc.Save(filePath);
            }

        }

    }
}
