/*
 * Exposes the SST02A report to COM clients: Init creates the data model and generator, the
 * properties, SetBusinessInfoAddress and AddSourceEntry fill the model, GenerateReport builds the
 * report model asynchronously, and DisplayReportView shows it in a modal window. The window object
 * is cached in _view and is rebuilt only after a successful GenerateReport. Progress reaches
 * clients through ProcessingStateChanged, including the PDF states forwarded from the generator,
 * and errors through ExceptionCaught. Every public member apart from Init, EnableLogFile,
 * ProcessingState and the events requires Init first.
 */
using System;
using System.Runtime.InteropServices;
using System.IO;
using System.Linq;
using System.Windows.Forms;

using BRIRITOR.Reports.MY.ReportGenerator;
using BRIRITOR.Reports.MY.DataModels;
using BRIRITOR.Reports.MY.Models;
using BRIRITOR.Reports.MY.WinView;
using BRIRITOR.Reports.MY.DataConverter;
using BRIRITOR.Reports.MY.DataModels.SST02A;
using BRIRITOR.Reports.MY.COM.Utils;

namespace BRIRITOR.Reports.MY.COM
{
    /// <summary>
    /// ClassInterfaceType.None means COM clients bind through IMYReportSST02A, and events go out
    /// through the source interface named in ComSourceInterfaces.
    /// </summary>
    [ComVisible(true), ClassInterface(ClassInterfaceType.None), ComSourceInterfaces(typeof(ISRRCCOMConnectorEvents))]
    [Guid("69ACD5DF-0FDA-4F26-9301-77005912995D"), ProgId("BRIRITOR.Reports.MY.COM.MYReportSST02A")]
    public class MYReportSST02A : IMYReportSST02A
    {          
        #region fields
        /// <summary>
        /// Null until Init; EnsureInitialized treats null here as "not initialized", and _dataModel
        /// is created in the same step.
        /// </summary>
        private ReportGeneratorSST02A _reportGenerator = null;
        /// <summary>
        /// Created once by Init and never cleared, so source entries accumulate across reports.
        /// </summary>
        private SST02ADataModel _dataModel = null;
        /// <summary>
        /// Latest GenerateReport result; null before the first run and after a failed one, which
        /// makes DisplayReportView report "Model is empty".
        /// </summary>
        private SST02A _model = null;
        /// <summary>
        /// The view is built on first display and reused on later calls until a new report is
        /// generated, holding the model and generator it was built with.
        /// </summary>
        private SST02AView _view = null;
        /// <summary>
        /// Set only by EnableLogFile; gates VerboseLog and the per-entry log line.
        /// </summary>
        private bool _verbose = false;
        /// <summary>
        /// Last state reported to clients; used by SetProcessingState to suppress repeats.
        /// </summary>
        private ReportGeneratorState _processingState = ReportGeneratorState.None;
        #endregion

        #region IMYReportSST02A Implementation
        #region business info
        ///<Summary>BusinessInfoBusinessName [Text]</Summary>
        public string BusinessInfoBusinessName
        {
            // Accessors throw InvalidOperationException before Init and have no catch, so that
            // error goes to the COM caller rather than to ExceptionCaught.
            get
            {
                EnsureInitialized();
                return _dataModel.BusinessInfo.BusinessName;
            }

            set
            {
                EnsureInitialized();
                _dataModel.BusinessInfo.BusinessName = value;
                VerboseLog("BusinessInfoBusinessName : " + value + " ");
            }
        }

        ///<Summary>BusinessInfoRegistrationNumSST02A [Text]</Summary>
        public string BusinessInfoRegistrationNumSST02A
        {
            // The SST02A, NRIC and BRN registration numbers are stored as separate plain strings;
            // none is checked or formatted here.
            get
            {
                EnsureInitialized();
                return _dataModel.BusinessInfo.RegistrationNumSST02A;
            }

            set
            {
                EnsureInitialized();
                _dataModel.BusinessInfo.RegistrationNumSST02A = value;
                VerboseLog("BusinessInfoRegistrationNumSST02A : " + value + " ");
            }
        }

        ///<Summary>BusinessInfoRegistrationNumNRIC [Text]</Summary>
        public string BusinessInfoRegistrationNumNRIC
        {
            get
            {
                EnsureInitialized();
                return _dataModel.BusinessInfo.RegistrationNumNRIC;
            }

            set
            {
                EnsureInitialized();
                _dataModel.BusinessInfo.RegistrationNumNRIC = value;
                VerboseLog("BusinessInfoRegistrationNumNRIC : " + value + " ");
            }
        }

        /// <Summary>BusinessInfoRegistrationNumBRN [Text]</Summary>
        public string BusinessInfoRegistrationNumBRN
        {
            get
            {
                EnsureInitialized();
                return _dataModel.BusinessInfo.RegistrationNumBRN;
            }

            set
            {
                EnsureInitialized();
                _dataModel.BusinessInfo.RegistrationNumBRN = value;
                VerboseLog("BusinessInfoRegistrationNumBRN : " + value + " ");
            }
        }        

        #endregion

        #region codes mapping
        ///<Summary>CodesMappingValImportedService [Text]</Summary>
        public string CodesMappingValImportedService
        {
            // The single tax-code mapping for this report, stored as given.
            get
            {
                EnsureInitialized();
                return _dataModel.TaxCodesMapping.ValImportedService;
            }

            set
            {
                EnsureInitialized();
                _dataModel.TaxCodesMapping.ValImportedService = value;
                VerboseLog("CodesMappingValImportedService : " + value + " ");
            }
        }

        #endregion

        #region processing state
        /// <summary>
        /// Value of <see cref="BRIRITOR.Reports.MY.ReportGenerator.ReportGeneratorState"/> as an integer.
        /// </summary>
        public int ProcessingState
        {
            // Cast of the enum field to its numeric value for COM clients.
            get { return (int)_processingState; }
        }

        #endregion

        #region events
        /// <summary>
        /// Raised by SetProcessingState with the integer state, only when the state changes.
        /// </summary>
        public event ProcessingStateChangedEventHandler ProcessingStateChanged;

        /// <summary>
        /// Raised from the catch blocks with a message and the full exception text.
        /// </summary>
        public event ExceptionCaughtEventHandler ExceptionCaught;
        #endregion

        #region interface methods

        /// <summary>
        /// <see cref="BRIRITOR.Reports.MY.COM.IMYReportSST02A.Init"/>
        /// </summary>      
        public void Init(string appName, string appVersion)
        {           
            // A repeated Init keeps the existing model, the generator and its single handler, and
            // only writes the log line.
            if (_reportGenerator == null)
            {
                _dataModel = new SST02ADataModel();
                _reportGenerator = new ReportGeneratorSST02A(new SST02AConverter());                
                // Forwards generator states ordered below ReportViewClosed, plus the two PDF
                // states. SetProcessingState drops repeats, so a state matched by more than one
                // check raises one event.
                _reportGenerator.StateChanged += (s, e) =>
                {
                    if (_reportGenerator.ProcesingState < ReportGeneratorState.ReportViewClosed)
                    {
                        SetProcessingState(_reportGenerator.ProcesingState);
                    }
                    if (_reportGenerator.ProcesingState == ReportGeneratorState.PdfGenerated)
                    {
                        VerboseLog("SST02A PDF Generated.");
                        SetProcessingState(_reportGenerator.ProcesingState);
                    }
                    if (_reportGenerator.ProcesingState == ReportGeneratorState.PdfPreviewGenerated)
                    {
                        VerboseLog("SST02A Draft PDF Generated.");
                        SetProcessingState(_reportGenerator.ProcesingState);
                    }
                };
            }
            // Goes through Logger regardless of verbose mode and is lost until EnableLogFile
            // installs a writer.
            Logger.WriteLine("---Complete Init MYReportSST02A " + appName + " " + appVersion + " " + DateTime.Now.ToString() + "---");
        }

        /// <summary>
        /// Sets all eight address fields in one call; the stateCode argument is stored in
        /// Address.State unchanged, and each value is logged in verbose mode.
        /// </summary>
        public void SetBusinessInfoAddress(string addressLine1, string addressLine2, string postcode, string city, string stateCode, string phoneNumber, string faxNumber, string email)
        {
            EnsureInitialized();
            var caller = "SetBusinessInfoAddress";

            _dataModel.BusinessInfo.Address.Address = addressLine1;
            VerboseLog(caller + " Address : " + addressLine1 + " ");

            _dataModel.BusinessInfo.Address.Line2 = addressLine2;
            VerboseLog(caller + " Line2 : " + addressLine2 + " ");

            _dataModel.BusinessInfo.Address.Zip = postcode;
            VerboseLog(caller + " Zip : " + postcode + " ");

            _dataModel.BusinessInfo.Address.City = city;
            VerboseLog(caller + " City : " + city + " ");

            _dataModel.BusinessInfo.Address.State = stateCode;
            VerboseLog(caller + " State : " + stateCode + " ");

            _dataModel.BusinessInfo.Address.PhoneNumber = phoneNumber;
            VerboseLog(caller + " PhoneNumber : " + phoneNumber + " ");

            _dataModel.BusinessInfo.Address.Fax = faxNumber;
            VerboseLog(caller + " Fax : " + faxNumber + " ");

            _dataModel.BusinessInfo.Address.Email = email;
            VerboseLog(caller + " Email : " + email + " ");
        }

        /// <summary>
        /// Entries carry no transaction id, customs number, exemption or account name. Any error,
        /// including an impossible date or a call before Init, is raised through ExceptionCaught
        /// and the entry is not added.
        /// </summary>
        public void AddSourceEntry(string transactionLabel, int transactionDateYear, int transactionDateMonth, int transactionDateDay, string transactionType, decimal taxAmount, decimal netAmount, decimal quantity, string taxCode, decimal taxPercent)
        {
            try
            {                
                EnsureInitialized();
                _dataModel.SourceEntries.Add(
                    new SourceEntry
                    {
                        TransactionLabel = transactionLabel,
                        TransactionDate = new DateTime(transactionDateYear, transactionDateMonth, transactionDateDay),
                        TransactionType = transactionType,
                        TaxAmount = taxAmount,
                        NetAmount = netAmount,
                        Quantity = quantity,
                        TaxCode = taxCode,
                        TaxPercent = taxPercent
                    }
                );

                // log entry for verbose mode
                if (_verbose && _dataModel.SourceEntries.Any())
                {
                    // Zero-based index of the new entry; fields are logged separated by "|", with
                    // the date as yyyy-MM-dd.
                    var n = _dataModel.SourceEntries.Count - 1;
                    var entry = _dataModel.SourceEntries[n];
                    var logging = $"{nameof(AddSourceEntry)} {n}: {entry.TransactionLabel}|" +
                        entry.TransactionDate.ToString("yyyy-MM-dd") + "|" +
                        $"{entry.TransactionType}|{entry.TaxAmount}|{entry.NetAmount}|" +
                        $"{entry.Quantity}|{entry.TaxCode}|{entry.TaxPercent}";
                    Logger.WriteLine(logging);
                }
            }
            catch (Exception ex)
            {
                Logger.WriteLine("AddSourceEntry error - " + ex.Message + ":" + ex.StackTrace);
                ExceptionCaught?.Invoke(ex.Message, ex.ToString());
            }
        }

        /// <summary>
        /// Async void: the caller cannot await it, and ProcessingComplete is raised in finally even
        /// after a failure, so ExceptionCaught is the only sign of an error.
        /// </summary>
        public async void GenerateReport(int startYear, int startMonth, int startDay, int endYear, int endMonth, int endDay)
        {
            // Outside the try, so an uninitialized call raises neither ExceptionCaught nor
            // ProcessingComplete.
            EnsureInitialized();
            // Set silently so the ProcessingComplete set in finally counts as a change again on a
            // repeated run.
            _processingState = ReportGeneratorState.Processing;
            // Cleared up front so a failed run cannot leave an earlier model available for
            // display.
            _model = null;
            try
            {
                VerboseLog("---GenerateReport start---");
                _dataModel.PeriodStartDate = new DateTime(startYear, startMonth, startDay);
                VerboseLog("PeriodStartDate : " + _dataModel.PeriodStartDate.ToString("yyyy-MM-dd"));
                _dataModel.PeriodEndDate = new DateTime(endYear, endMonth, endDay);
                VerboseLog("PeriodEndDate : " + _dataModel.PeriodEndDate.ToString("yyyy-MM-dd"));
                _model = await _reportGenerator.Process(_dataModel, true);
                // Reached only when Process succeeds, so the cached view holding the previous
                // model is dropped and rebuilt on the next display. After a failure the old view
                // remains, but _model is null, so DisplayReportView stops before using it.
                _view = null;
            }
            catch (Exception ex)
            {
                // The full exception text already includes the stack trace.
                Logger.WriteLine("GenerateReport error: " + ex.ToString());
                ExceptionCaught?.Invoke(ex.Message, ex.ToString());
            }
            finally
            {
                VerboseLog("---GenerateReport end---");
                SetProcessingState(ReportGeneratorState.ProcessingComplete);
            }
        }

        /// <summary>
        /// Synchronous and modal: ShowDialog blocks until the user closes the window. Clients see
        /// ReportViewLoading and then ReportViewClosed, or only ReportViewClosed when there is no
        /// model or the view fails to build.
        /// </summary>
        public void DisplayReportView()
        {
            EnsureInitialized();
            // Reset silently so that ReportViewLoading and ReportViewClosed are raised even if one
            // of them was already the current state.
            _processingState = ReportGeneratorState.None;
            try
            {
                // Thrown before the start marker is logged, so in this case the verbose log shows
                // only the end marker.
                if (_model == null) throw new Exception("Model is empty. Check GenerateReport activity.");
                VerboseLog("---DisplayReportView start---");
                if(_view == null)
                {
                    // Built with both the model and the generator; later calls reuse this same
                    // window object until GenerateReport succeeds again.
                    _view = new SST02AView(_model, _reportGenerator);                    
                }
                SetProcessingState(ReportGeneratorState.ReportViewLoading);
                _view.ShowDialog();
            }
            catch (Exception ex)
            {
                // GetBaseException follows InnerException to the innermost one, so clients see the
                // root error rather than any wrapper.
                var ex2 = ex.GetBaseException();
                Logger.WriteLine("DisplayReportView error: " + ex2.ToString());
                ExceptionCaught?.Invoke(ex2.Message, ex2.ToString());
            }
            finally
            {
                VerboseLog("---DisplayReportView end---");
                SetProcessingState(ReportGeneratorState.ReportViewClosed);
            }

        }

        #endregion
        #endregion
        #region methods
        /// <summary>
        /// Change-only notification; assigning the current state again raises nothing.
        /// </summary>
        private void SetProcessingState(ReportGeneratorState state)
        {
            if (_processingState != state)
            {
                _processingState = state;                
                ProcessingStateChanged?.Invoke(ProcessingState);
            }
        }

        /// <summary>
        /// Init is the only place that sets the generator, so this check fails for every call made
        /// before Init.
        /// </summary>
        private void EnsureInitialized()
        {
            if (_reportGenerator == null)
            {
                throw new InvalidOperationException("Object not initialized. Call Init(string appName, string appVersion) prior to invoking any members.");
            }
        }

        // Enable logging only if environment variable BRIRITOR_REPORTS_MY_LOG is true
        public void EnableLogFile(string logFilepath, bool verbose)
        {
            // Requires the variable to be set; Convert.ToBoolean accepts "true" or "false" in any
            // case and throws FormatException to the caller for other text, and a false value
            // leaves logging as it was.
            var environmentVariable = Environment.GetEnvironmentVariable("BRIRITOR_REPORTS_MY_LOG");
            if (environmentVariable != null && Convert.ToBoolean(environmentVariable))
            {
                // Replaces the process-wide Logger writer shared with every other report object;
                // only _verbose is per instance.
                Logger.Init(new FileLogger(logFilepath));
                _verbose = verbose;
            }
        }

        /// <summary>
        /// Only verbose messages pass through here; errors and the Init line go to Logger directly.
        /// </summary>
        private void VerboseLog(string text)
        {
            if (_verbose) Logger.WriteLine(text);
        }
        #endregion

        #region file logger
        /// <summary>
        /// Appends each already newline-terminated message to the given path, creating the file if
        /// it is absent.
        /// </summary>
        private class FileLogger : ILogWriter
        {
            private readonly string _logFilepath;

            public FileLogger(string logFilepath)
            {
                _logFilepath = logFilepath;
            }

            public void Write(string message)
            {
                // Write failures are swallowed so logging never interrupts a report call.
                try
                {
                    File.AppendAllText(_logFilepath, message);
                }
                catch
                {
                }
            }
        }
        #endregion
    }
}
