/*
 * Turns a LaporanC01DataModel into a LaporanC01 report through the injected converter, then writes
 * the Excel output by running ProcessLaporanC01 on a thread-pool task. GenerateExcel moves
 * ProcesingState to Processing and then to ExcelCompleted, and each change raises StateChanged.
 * The PDF, draft PDF and validation members throw NotSupportedException, so callers must use only
 * the Excel path.
 */
using System;
using System.IO;
using System.Reflection;
using System.Threading.Tasks;
using BRIRITOR.Reports.MY.DataConverter;
using BRIRITOR.Reports.MY.DataModels;
using BRIRITOR.Reports.MY.Models;
using BRIRITOR.Reports.MY.Utils;

using PdfDocument = PdfSharp.Pdf.PdfDocument;

namespace BRIRITOR.Reports.MY.ReportGenerator
{
    public partial class ReportGeneratorLaporanC01 : IReportGenerator<LaporanC01DataModel, LaporanC01>, IExcelGenerator<LaporanC01>, IPDFGenerator<LaporanC01>
    {
        private IDataConverter<LaporanC01DataModel, LaporanC01> _converter;
        /// <summary>
        /// Resolved against the folder holding the executing assembly, so the template must sit in
        /// a Resources subfolder beside the deployed binaries rather than the working directory.
        /// </summary>
        private readonly string _templatePath = Path.Combine(Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location), "Resources\\Laporan_Jadual_C_01_Template.xlsx");
        protected string SubmissionReportType { get => "MY-LAPORAN-C01"; }

        public event EventHandler StateChanged;

        private ReportGeneratorState _processingState;

        public ReportGeneratorState ProcesingState
        {
            get => _processingState;
            private set
            {
                // StateChanged fires only on a real transition, so assigning the current state
                // again raises nothing.
                if(_processingState != value)
                {
                    _processingState = value;
                    StateChanged?.Invoke(this, EventArgs.Empty);
                }
            }
        }

        public ReportGeneratorLaporanC01(IDataConverter<LaporanC01DataModel, LaporanC01> converter)
        {
            _converter = converter;
        }

        /// <inheritdoc />
        public async Task<LaporanC01> Process(LaporanC01DataModel dataModel, bool continueOnCapturedContext)
        {
            return await _converter.Convert(dataModel).ConfigureAwait(continueOnCapturedContext);
        }

        public async Task GenerateExcel(LaporanC01 model, string filePath, bool continueOnCapturedContext)
        {
            ProcesingState = ReportGeneratorState.Processing;

            // If ProcessLaporanC01 throws, the exception surfaces from this await and the next
            // line is skipped, so the state stays at Processing.
            await Task.Run(() => { ProcessLaporanC01(model, filePath); }).ConfigureAwait(continueOnCapturedContext);

            ProcesingState = ReportGeneratorState.ExcelCompleted;
        }

        public Task GeneratePDF(LaporanC01 model, string filePath, bool continueOnCapturedContext)
        {
            throw new NotSupportedException();
        }

        public Task GeneratePDFDraft(LaporanC01 model, string filePath, bool continueOnCapturedContext)
        {
            throw new NotSupportedException();
        }

        public Task Validate(LaporanC01 model)
        {
            throw new NotSupportedException();
        }
    }
}
