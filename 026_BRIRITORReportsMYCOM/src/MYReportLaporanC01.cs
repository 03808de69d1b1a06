/*
 * Exposes the LaporanC01 report to COM clients: Init creates a data model and a report generator,
 * the properties and Add methods fill that model, GenerateReport turns it into a report model, and
 * SaveXlsxReport writes that model to an .xlsx file. Every public member apart from Init,
 * EnableLogFile, ProcessingState and the events calls EnsureInitialized first, so Init must come
 * before anything else. GenerateReport and SaveXlsxReport are async void, so callers learn the
 * outcome through ProcessingStateChanged and ExceptionCaught rather than from a return value. The
 * data model is never cleared, so entries added for one report remain for the next.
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
using BRIRITOR.Reports.MY.DataModels.LaporanC01;
using BRIRITOR.Reports.MY.COM.Utils;

namespace BRIRITOR.Reports.MY.COM
{
    /// <summary>
    /// ClassInterfaceType.None means no class interface is generated, so COM clients bind through
    /// IMYReportLaporanC01, while events go out through the source interface named in
    /// ComSourceInterfaces.
    /// </summary>
    [ComVisible(true), ClassInterface(ClassInterfaceType.None), ComSourceInterfaces(typeof(ISRRCCOMConnectorEvents))]
    [Guid("BCE8CE7A-C359-4894-82DA-78A0AB448589"), ProgId("BRIRITOR.Reports.MY.COM.MYReportLaporanC01")]
    public class MYReportLaporanC01 : IMYReportLaporanC01
    {
        #region fields
        /// <summary>
        /// Null until Init runs. EnsureInitialized treats a null generator as "not initialized",
        /// and Init creates the data model in the same step, so _dataModel is non-null whenever
        /// this is.
        /// </summary>
        private ReportGeneratorLaporanC01 _reportGenerator = null;
        /// <summary>
        /// Input gathered from the setters and Add methods; created once and never cleared, so a
        /// later GenerateReport still sees every entry added since Init.
        /// </summary>
        private LaporanC01DataModel _dataModel = null;
        /// <summary>
        /// Result of the latest GenerateReport. It is reset to null at the start of each run, so it
        /// stays null after a failed run and SaveXlsxReport then reports "Model is empty".
        /// </summary>
        private LaporanC01 _model = null;
        /// <summary>
        /// Set only by EnableLogFile; gates VerboseLog and the per-entry log lines in the Add
        /// methods.
        /// </summary>
        private bool _verbose = false;
        /// <summary>
        /// Last state reported to clients; SetProcessingState raises ProcessingStateChanged only
        /// when this value changes.
        /// </summary>
        private ReportGeneratorState _processingState = ReportGeneratorState.None;
        #endregion

        #region IMYReportLaporanC01 Implementation
        #region business info
        ///<Summary>BusinessInfoBusinessName [Text]</Summary>
        public string BusinessInfoBusinessName
        {
            // Like every accessor here, this throws InvalidOperationException before Init;
            // accessors have no try/catch, so that error goes straight to the COM caller instead
            // of ExceptionCaught.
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
        #endregion

        #region optional data
        ///<Summary>OptionalData.ExemptDetail [Text]</Summary>
        public string OptionalDataExemptDetail
        {
            // The three OptionalData values are plain strings; ExemptCertificateDate in particular
            // is kept as text and is not parsed into a date here.
            get
            {
                EnsureInitialized();
                return _dataModel.OptionalData.ExemptDetail;
            }

            set
            {
                EnsureInitialized();
                _dataModel.OptionalData.ExemptDetail = value;
                VerboseLog("OptionalDataExemptDetail : " + value + " ");
            }
        }

        ///<Summary>OptionalData.ExemptCertificateNo [Text]</Summary>
        public string OptionalDataExemptCertificateNo
        {
            get
            {
                EnsureInitialized();
                return _dataModel.OptionalData.ExemptCertificateNo;
            }

            set
            {
                EnsureInitialized();
                _dataModel.OptionalData.ExemptCertificateNo = value;
                VerboseLog("OptionalDataExemptCertificateNo : " + value + " ");
            }
        }

        ///<Summary>OptionalData.ExemptCertificateDate [Text]</Summary>
        public string OptionalDataExemptCertificateDate
        {
            get
            {
                EnsureInitialized();
                return _dataModel.OptionalData.ExemptCertificateDate;
            }

            set
            {
                EnsureInitialized();
                _dataModel.OptionalData.ExemptCertificateDate = value;
                VerboseLog("OptionalDataExemptCertificateDate : " + value + " ");
            }
        }
        #endregion

        #region codes mapping
        ///<Summary>CodesMappingC1LocalPurchase [Text]</Summary>
        public string CodesMappingC1LocalPurchase
        {
            // The four C1 mappings are stored as raw strings in TaxCodesMapping, with no check
            // that they are non-empty or distinct.
            get
            {
                EnsureInitialized();
                return _dataModel.TaxCodesMapping.C1LocalPurchase;
            }

            set
            {
                EnsureInitialized();
                _dataModel.TaxCodesMapping.C1LocalPurchase = value;
                VerboseLog("CodesMappingC1LocalPurchase : " + value + " ");
            }
        }

        ///<Summary>CodesMappingC1ImportPurchase [Text]</Summary>
        public string CodesMappingC1ImportPurchase
        {
            get
            {
                EnsureInitialized();
                return _dataModel.TaxCodesMapping.C1ImportPurchase;
            }

            set
            {
                EnsureInitialized();
                _dataModel.TaxCodesMapping.C1ImportPurchase = value;
                VerboseLog("CodesMappingC1ImportPurchase : " + value + " ");
            }
        }

        ///<Summary>CodesMappingC1Manufacture [Text]</Summary>
        public string CodesMappingC1Manufacture
        {
            get
            {
                EnsureInitialized();
                return _dataModel.TaxCodesMapping.C1Manufacture;
            }

            set
            {
                EnsureInitialized();
                _dataModel.TaxCodesMapping.C1Manufacture = value;
                VerboseLog("CodesMappingC1Manufacture : " + value + " ");
            }
        }

        ///<Summary>CodesMappingC1OtherPurpose [Text]</Summary>
        public string CodesMappingC1OtherPurpose
        {
            get
            {
                EnsureInitialized();
                return _dataModel.TaxCodesMapping.C1OtherPurpose;
            }

            set
            {
                EnsureInitialized();
                _dataModel.TaxCodesMapping.C1OtherPurpose = value;
                VerboseLog("CodesMappingC1OtherPurpose : " + value + " ");
            }
        }
        #endregion

        #region processing state
        /// <summary>
        /// Value of <see cref="BRIRITOR.Reports.MY.ReportGenerator.ReportGeneratorState"/> as an integer.
        /// </summary>
        public int ProcessingState
        {
            // Cast of the enum field, so clients compare it against the numeric values of
            // ReportGeneratorState.
            get { return (int)_processingState; }
        }

        #endregion

        #region events
        /// <summary>
        /// Raised by SetProcessingState with the integer state, never twice in a row for the same
        /// value.
        /// </summary>
        public event ProcessingStateChangedEventHandler ProcessingStateChanged;

        /// <summary>
        /// Raised from the catch blocks with the exception message and its full ToString text; each
        /// such error is also written to the log first.
        /// </summary>
        public event ExceptionCaughtEventHandler ExceptionCaught;
        #endregion

        #region interface methods

        /// <summary>
        /// <see cref="BRIRITOR.Reports.MY.COM.IMYReportLaporanC01.Init"/>
        /// </summary>      
        public void Init(string appName, string appVersion)
        {           
            // A second Init on an initialized object skips this block, keeping the existing data
            // model, the generator and its single StateChanged subscription, and only writes the
            // log line.
            if (_reportGenerator == null)
            {
                _dataModel = new LaporanC01DataModel();
                _reportGenerator = new ReportGeneratorLaporanC01(new LaporanC01Converter());                
                // Forwards generator progress to clients: states ordered below ReportViewClosed
                // pass through, and of the rest only ExcelSaved is forwarded. SetProcessingState
                // drops repeats, so a state matched by both checks still raises one event.
                _reportGenerator.StateChanged += (s, e) =>
                {
                    if (_reportGenerator.ProcesingState < ReportGeneratorState.ReportViewClosed)
                    {
                        SetProcessingState(_reportGenerator.ProcesingState);
                    }
                    if (_reportGenerator.ProcesingState == ReportGeneratorState.ExcelSaved)
                    {
                        VerboseLog("LaporanC01 Excel Generated.");
                        SetProcessingState(_reportGenerator.ProcesingState);
                    }
                };
            }
            // Written through Logger whether or not verbose mode is on; it goes nowhere until
            // EnableLogFile has installed a writer.
            Logger.WriteLine("---Complete Init MYReportLaporanC01 " + appName + " " + appVersion + " " + DateTime.Now.ToString() + "---");
        }

        /// <summary>
        /// Only two address lines exist for this report; each is stored first and then logged from
        /// the stored value.
        /// </summary>
        public void SetBusinessInfoAddress(string addressLine1, string addressLine2)
        {
            EnsureInitialized();
            _dataModel.BusinessInfo.Address.Address = addressLine1;
            VerboseLog("SetBusinessInfoAddress AddressLine1: " + _dataModel.BusinessInfo.Address.Address);

            _dataModel.BusinessInfo.Address.Line2 = addressLine2;
            VerboseLog("SetBusinessInfoAddress AddressLine2: " + _dataModel.BusinessInfo.Address.Line2);
        }

        /// <summary>
        /// Every failure, including the not-initialized error and ArgumentOutOfRangeException from
        /// an impossible date such as month 13 or day 30 of month 2, is caught and raised through
        /// ExceptionCaught, and no entry is added.
        /// </summary>
        public void AddSourceEntry(string transactionId, string transactionLabel, int transactionDateYear, int transactionDateMonth, int transactionDateDay, string transactionType, decimal taxAmount, decimal netAmount, string customsDeclarationNumber, string salesTaxExemption, decimal quantity, string taxCode, decimal taxPercent, string accountName)
        {
            try
            {                
                EnsureInitialized();
                _dataModel.SourceEntries.Add(
                    new SourceEntry
                    {
                        TransactionId = transactionId,
                        TransactionLabel = transactionLabel,
                        TransactionDate = new DateTime(transactionDateYear, transactionDateMonth, transactionDateDay),
                        TransactionType = transactionType,
                        TaxAmount = taxAmount,
                        NetAmount = netAmount,
                        CustomsDeclarationNumber = customsDeclarationNumber,
                        SalesTaxExemption = salesTaxExemption,
                        Quantity = quantity,
                        TaxCode = taxCode,
                        TaxPercent = taxPercent,
                        AccountName = accountName
                    }
                );

                // log entry for verbose mode
                if (_verbose && _dataModel.SourceEntries.Any())
                {
                    // Zero-based index of the entry just added, so the third entry logs as
                    // "AddSourceEntry 2: ...". The Any check always passes after an Add.
                    var n = _dataModel.SourceEntries.Count - 1;
                    var entry = _dataModel.SourceEntries[n];
                    // Fields are joined with "|" in parameter order, with the date as yyyy-MM-dd;
                    // the interpolated decimals use the current culture's formatting.
                    var logging = $"{nameof(AddSourceEntry)} {n}: {entry.TransactionId}|" +
                        entry.TransactionLabel + "|" + entry.TransactionDate.ToString("yyyy-MM-dd") + "|" +
                        $"{entry.TransactionType}|{entry.TaxAmount}|{entry.NetAmount}|" +
                        entry.CustomsDeclarationNumber + "|" + entry.SalesTaxExemption + "|" +
                        $"{entry.Quantity}|{entry.TaxCode}|{entry.TaxPercent}|" +
                        entry.AccountName;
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
        /// Errors, including a call before Init, are reported through ExceptionCaught, and in that
        /// case the item is not stored.
        /// </summary>
        public void AddItem(string itemCode, string itemDesc, decimal openQuantity, decimal openValue)
        {
            try
            {
                EnsureInitialized();
                _dataModel.ItemList.Add(
                    new ItemEntry
                    {
                        ItemCode = itemCode,
                        ItemDesc = itemDesc,
                        OpenQuantity = openQuantity,
                        OpenValue = openValue
                    }
                );

                // log entry for verbose mode
                if (_verbose && _dataModel.ItemList.Any())
                {
                    // Same zero-based scheme as AddSourceEntry, e.g. the first item logs "AddItem
                    // 0: code|desc|quantity|value".
                    var n = _dataModel.ItemList.Count - 1;
                    var entry = _dataModel.ItemList[n];
                    var logging = $"{nameof(AddItem)} {n}: {entry.ItemCode}|" +
                        entry.ItemDesc + "|" +
                        $"{entry.OpenQuantity}|{entry.OpenValue}";
                    Logger.WriteLine(logging);
                }
            }
            catch (Exception ex)
            {
                Logger.WriteLine("AddItem error - " + ex.Message + ":" + ex.StackTrace);
                ExceptionCaught?.Invoke(ex.Message, ex.ToString());
            }
        }

        /// <summary>
        /// The caller receives no Task to await, so completion is signalled by ProcessingComplete.
        /// That event is raised in finally even after a failure, so clients must watch
        /// ExceptionCaught to tell success from error.
        /// </summary>
        public async void GenerateReport(int startYear, int startMonth, int startDay, int endYear, int endMonth, int endDay)
        {
            // Outside the try, so an uninitialized call raises neither ExceptionCaught nor
            // ProcessingComplete.
            EnsureInitialized();
            // Set directly without an event, so that the ProcessingComplete set in finally differs
            // from the current state and is raised again on a second run, unless forwarded
            // generator events have already moved the state to ProcessingComplete.
            _processingState = ReportGeneratorState.Processing;
            // Cleared before processing, so a failed run cannot leave an earlier report behind to
            // be saved.
            _model = null;
            try
            {
                VerboseLog("---GenerateReport start---");
                // Invalid date parts throw here and are reported by the catch; the period is
                // stored on the shared data model before the generator reads it.
                _dataModel.PeriodStartDate = new DateTime(startYear, startMonth, startDay);
                VerboseLog("PeriodStartDate : " + _dataModel.PeriodStartDate.ToString("yyyy-MM-dd"));
                _dataModel.PeriodEndDate = new DateTime(endYear, endMonth, endDay);
                VerboseLog("PeriodEndDate : " + _dataModel.PeriodEndDate.ToString("yyyy-MM-dd"));
                // Control returns to the COM caller at this await; the rest of the method,
                // including the finally, runs when Process completes.
                _model = await _reportGenerator.Process(_dataModel, true);
            }
            catch (Exception ex)
            {
                Logger.WriteLine("GenerateReport error - " + ex.Message + ":" + ex.StackTrace);
                ExceptionCaught?.Invoke(ex.Message, ex.ToString());
            }
            finally
            {
                VerboseLog("---GenerateReport end---");
                SetProcessingState(ReportGeneratorState.ProcessingComplete);
            }
        }

        /// <summary>
        /// Async void like GenerateReport; it ends by raising ReportViewClosed in finally whether
        /// the file was written, the dialog was cancelled or an error occurred.
        /// </summary>
        public async void SaveXlsxReport(string filePath)
        {
            EnsureInitialized();
            // Reset silently so the ReportViewClosed set in finally is not suppressed as a repeat
            // of the previous call's state.
            _processingState = ReportGeneratorState.None;
            try
            {
                VerboseLog("---SaveXlsxReport:"+filePath+" start---");
                // Thrown inside the try, so saving before a successful GenerateReport is reported
                // through ExceptionCaught.
                if (_model == null) throw new Exception("Model is empty. Check GenerateReport activity.");                
                // A null or empty path opens a save dialog. A cancelled dialog yields an empty
                // string, and the next check then skips writing without raising any error.
                if (string.IsNullOrEmpty(filePath))
                {
                    filePath = GetFileNameDialog();
                    VerboseLog("GetFileNameDialog : " + filePath);
                }                
                if (!string.IsNullOrEmpty(filePath))
                {
                    // Generator state changes during the write, such as ExcelSaved, reach clients
                    // through the StateChanged handler set up in Init.
                    await _reportGenerator.GenerateExcel(_model, filePath, true);
                }
            }
            catch (Exception ex)
            {
                Logger.WriteLine("SaveXlsxReport error - " + ex.Message + ":" + ex.StackTrace);
                ExceptionCaught?.Invoke(ex.Message, ex.ToString());
            }
            finally
            {
                VerboseLog("---SaveXlsxReport end---");
                SetProcessingState(ReportGeneratorState.ReportViewClosed);
            }
        }
  #endregion
        #endregion
        #region methods

        /// <summary>
        /// Suggests "LaporanC01_" plus today's local date as yyyyMMdd, with an .xlsx filter and an
        /// all-files fallback. It returns the chosen full path, or an empty string when the user
        /// does not confirm.
        /// </summary>
        private string GetFileNameDialog()
        {
            SaveFileDialog dialog = new SaveFileDialog();
            dialog.FileName = "LaporanC01_" + DateTime.Now.ToString("yyyyMMdd") + ".xlsx";
            dialog.Filter = "ExcelWorkbook (*.xlsx)|*.xlsx|All files (*.*)|*.*";
            if (dialog.ShowDialog() == DialogResult.OK)
            {
                return dialog.FileName;
            }
            return string.Empty;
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

        /// <summary>
        /// Change-only notification: assigning the current state again raises nothing. The event
        /// carries the integer form read through ProcessingState.
        /// </summary>
        private void SetProcessingState(ReportGeneratorState state)
        {
            if (_processingState != state)
            {
                _processingState = state;                
                ProcessingStateChanged?.Invoke(ProcessingState);
            }
        }

        // Enable logging only if environment variable BRIRITOR_REPORTS_MY_LOG is true
        public void EnableLogFile(string logFilepath, bool verbose)
        {
            // Nothing happens unless BRIRITOR_REPORTS_MY_LOG is set. Convert.ToBoolean accepts
            // "true" or "false" in any case and throws FormatException to the caller for other
            // text; when the value is false, the current writer and verbose flag stay as they
            // were.
            var environmentVariable = Environment.GetEnvironmentVariable("BRIRITOR_REPORTS_MY_LOG");
            if (environmentVariable != null && Convert.ToBoolean(environmentVariable))
            {
                // Logger is static, so this writer replaces the one used by every report object in
                // the process; only _verbose is per instance.
                Logger.Init(new FileLogger(logFilepath));
                _verbose = verbose;
            }
        }

        /// <summary>
        /// Only verbose messages pass through here; error lines and the Init line go to Logger
        /// directly whenever a writer exists.
        /// </summary>
        private void VerboseLog(string text)
        {
            if (_verbose) Logger.WriteLine(text);
        }
        #endregion

        #region file logger
        /// <summary>
        /// Appends each message, which already ends with a newline from Logger, to the given path;
        /// File.AppendAllText creates the file if it is absent.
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
                // Any write failure, such as a locked file or a bad path, is discarded so that
                // logging never interrupts a report call.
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
