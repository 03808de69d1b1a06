/*
 * Exposes a COM object that collects SST-02 report input from a COM client, generates the report
 * and shows it in a modal viewer. Init must be called first: every other member except
 * ProcessingState and EnableLogFile throws InvalidOperationException before it. The client then
 * sets the business and tax-code properties, which write straight into one shared SST02DataModel.
 * It records ledger and source entries through Begin/Add/End call sequences, then calls
 * GenerateReport and afterwards DisplayReportView. Progress reaches the client through
 * ProcessingStateChanged. Failures in adding lines, generating or displaying are logged and raised
 * through ExceptionCaught instead of being thrown.
 */
using System;
using System.Runtime.InteropServices;
using BRIRITOR.Reports.MY.DataModels;
using BRIRITOR.Reports.MY.ReportGenerator;
using BRIRITOR.Reports.MY.DataConverter;
using BRIRITOR.Reports.MY.WinView;
using BRIRITOR.Reports.MY.COM.Utils;
using System.Linq;

namespace BRIRITOR.Reports.MY.COM
{
	#region Com

	/// <summary>
	/// With ClassInterfaceType.None, COM clients reach members only through IMYReportSST02.
	/// ComSourceInterfaces exposes the two events to COM through ISRRCCOMConnectorEvents.
	/// </summary>
	[Guid("B8F6107F-D933-4AE3-A849-5187FDF3705C")]
	[ProgId("BRIRITOR.Reports.MY.COM.MYReportSST02")]
	[ClassInterface(ClassInterfaceType.None)]
	[ComSourceInterfaces(typeof(ISRRCCOMConnectorEvents))]
	[ComVisible(true)]
	public class MYReportSST02 : IMYReportSST02
	{
		#region Properties
		/// <summary>
		/// Every property follows one pattern. Both accessors call EnsureInitialized, so use before
		/// Init throws InvalidOperationException. The setter stores the value unvalidated in
		/// _dataModel and logs it only when verbose logging is on.
		/// </summary>
		public string BusinessInfoBusinessName
		{
			get
			{
				EnsureInitialized();
				return _dataModel.BusinessInfo.BusinessName;
			}
			set
			{
				EnsureInitialized();
				_dataModel.BusinessInfo.BusinessName = value;
				VerboseLog($"BusinessInfoBusinessName : {value} ");
			}
				
		}
		public string BusinessInfoSalesTaxRegNo
		{
			get
			{
				EnsureInitialized();
				return _dataModel.BusinessInfo.SalesTaxRegNo;
			}
			set
			{
				EnsureInitialized();
				_dataModel.BusinessInfo.SalesTaxRegNo = value;
				VerboseLog($"BusinessInfoSalesTaxRegNo : {value} ");
			}
		}

		public string BusinessInfoServiceTaxRegNo
		{
			get
			{
				EnsureInitialized();
				return _dataModel.BusinessInfo.ServiceTaxRegNo;
			}
			set
			{
				EnsureInitialized();
				_dataModel.BusinessInfo.ServiceTaxRegNo = value;
				VerboseLog($"BusinessInfoServiceTaxRegNo : {value} ");
			}
		}

		/// <summary>
		/// The CodesMapping properties hold the client's own tax codes for each report category and
		/// are stored in _dataModel.TaxCodesMapping.
		/// </summary>
		public string CodesMappingValGoodsWork
		{
			get
			{
				EnsureInitialized();
				return _dataModel.TaxCodesMapping.ValGoodsWork;
			}
			set
			{
				EnsureInitialized();
				_dataModel.TaxCodesMapping.ValGoodsWork = value;
				VerboseLog($"CodesMappingValGoodsWork : {value} ");
			}
		}

		public string CodesMappingValGoodsServOwnUse
		{
			get
			{
				EnsureInitialized();
				return _dataModel.TaxCodesMapping.ValGoodsServOwnUse;
			}
			set
			{
				EnsureInitialized();
				_dataModel.TaxCodesMapping.ValGoodsServOwnUse = value;
				VerboseLog($"CodesMappingValGoodsServOwnUse : {value} ");
			}
		}
		public string CodesMappingValServ
		{
			get
			{
				EnsureInitialized();
				return _dataModel.TaxCodesMapping.ValServ;
			}
			set
			{
				EnsureInitialized();
				_dataModel.TaxCodesMapping.ValServ = value;
				VerboseLog($"CodesMappingValServ : {value} ");
			}
		}
		public string CodesMappingTaxGoods05
		{
			get
			{
				EnsureInitialized();
				return _dataModel.TaxCodesMapping.TaxGoods05;
			}
			set
			{
				EnsureInitialized();
				_dataModel.TaxCodesMapping.TaxGoods05 = value;
				VerboseLog($"CodesMappingTaxGoods05 : {value} ");
			}
		}
		public string CodesMappingTaxGoods10
		{
			get
			{
				EnsureInitialized();
				return _dataModel.TaxCodesMapping.TaxGoods10;
			}
			set
			{
				EnsureInitialized();
				_dataModel.TaxCodesMapping.TaxGoods10 = value;
				VerboseLog($"CodesMappingTaxGoods10 : {value} ");
			}
		}
		public string CodesMappingTaxServ06
		{
			get
			{
				EnsureInitialized();
				return _dataModel.TaxCodesMapping.TaxServ06;
			}
			set
			{
				EnsureInitialized();
				_dataModel.TaxCodesMapping.TaxServ06 = value;
				VerboseLog($"CodesMappingTaxServ06 : {value} ");
			}
		}
		public string CodesMappingTaxServ08
		{
			get
			{
				EnsureInitialized();
				return _dataModel.TaxCodesMapping.TaxServ08;
			}
			set
			{
				EnsureInitialized();
				_dataModel.TaxCodesMapping.TaxServ08 = value;
				VerboseLog($"CodesMappingTaxServ08 : {value} ");
			}
		}
		public string CodesMappingTaxBadDebt
		{
			get
			{
				EnsureInitialized();
				return _dataModel.TaxCodesMapping.TaxBadDebt;
			}
			set
			{
				EnsureInitialized();
				_dataModel.TaxCodesMapping.TaxBadDebt = value;
				VerboseLog($"CodesMappingTaxBadDebt : {value} ");
			}
		}
		public string CodesMappingExemptProvision
		{
			get
			{
				EnsureInitialized();
				return _dataModel.TaxCodesMapping.ExemptProvision;
			}
			set
			{
				EnsureInitialized();
				_dataModel.TaxCodesMapping.ExemptProvision = value;
				VerboseLog($"CodesMappingExemptProvision : {value} ");
			}
		}
		public string CodesMappingExemptGroup
		{
			get
			{
				EnsureInitialized();
				return _dataModel.TaxCodesMapping.ExemptGroup;
			}
			set
			{
				EnsureInitialized();
				_dataModel.TaxCodesMapping.ExemptGroup = value;
				VerboseLog($"CodesMappingExemptGroup : {value} ");
			}
		}
		public string CodesMappingExemptOther
		{
			get
			{
				EnsureInitialized();
				return _dataModel.TaxCodesMapping.ExemptOther;
			}
			set
			{
				EnsureInitialized();
				_dataModel.TaxCodesMapping.ExemptOther = value;
				VerboseLog($"CodesMappingExemptOther : {value} ");
			}
		}
		/// <summary>
		/// The public name carries a Val prefix that the backing member NonTaxSrvc does not. The
		/// same holds for CodesMappingValSalesExempt and SalesExempt.
		/// </summary>
		public string CodesMappingValNonTaxSrvc
		{
			get
			{
				EnsureInitialized();
				return _dataModel.TaxCodesMapping.NonTaxSrvc;
			}
			set
			{
				EnsureInitialized();
				_dataModel.TaxCodesMapping.NonTaxSrvc = value;
				VerboseLog($"CodesMappingValNonTaxSrvc : {value} ");
			}
		}
		public string CodesMappingValSalesExempt
		{
			get
			{
				EnsureInitialized();
				return _dataModel.TaxCodesMapping.SalesExempt;
			}
			set
			{
				EnsureInitialized();
				_dataModel.TaxCodesMapping.SalesExempt = value;
				VerboseLog($"CodesMappingValSalesExempt : {value} ");
			}
		}
		public string CodesMappingAmtCreditContra
		{
			get
			{
				EnsureInitialized();
				return _dataModel.TaxCodesMapping.AmtCreditContra;
			}
			set
			{
				EnsureInitialized();
				_dataModel.TaxCodesMapping.AmtCreditContra = value;
				VerboseLog($"CodesMappingAmtCreditContra : {value} ");
			}
		}
		public string CodesMappingPerLiter
		{
			get
			{				
				EnsureInitialized();
				return _dataModel.TaxCodesMapping.PerLiter;
			}
			set
			{
				EnsureInitialized();
				_dataModel.TaxCodesMapping.PerLiter = value;
				VerboseLog($"CodesMappingPerLiter : {value} ");
			}
		}
		public string CodesMappingPerKg
		{
			get
			{
				EnsureInitialized();
				return _dataModel.TaxCodesMapping.PerKg;
			}
			set
			{
				EnsureInitialized();
				_dataModel.TaxCodesMapping.PerKg = value;
				VerboseLog($"CodesMappingPerKg : {value} ");
			}
		}
		public string CodesMappingAdVolerum
		{
			get
			{
				EnsureInitialized();
				return _dataModel.TaxCodesMapping.AdVolerum;
			}
			set
			{
				EnsureInitialized();
				_dataModel.TaxCodesMapping.AdVolerum = value;
				VerboseLog($"CodesMappingAdVolerum : {value} ");
			}
		}

		public string CodesMappingExpSpcDesign
		{
			get
			{
				EnsureInitialized();
				return _dataModel.TaxCodesMapping.ExpSpcDesign;
			}
			set
			{
				EnsureInitialized();
				_dataModel.TaxCodesMapping.ExpSpcDesign = value;
				VerboseLog($"CodesMappingExpSpcDesign : {value} ");
			}
		}
		public string CodesMappingScheduleA
		{
			get
			{
				EnsureInitialized();
				return _dataModel.TaxCodesMapping.ScheduleA;
			}
			set
			{
				EnsureInitialized();
				_dataModel.TaxCodesMapping.ScheduleA = value;
				VerboseLog($"CodesMappingScheduleA : {value} ");
			}
		}
		public string CodesMappingScheduleB
		{
			get
			{
				EnsureInitialized();
				return _dataModel.TaxCodesMapping.ScheduleB;
			}
			set
			{
				EnsureInitialized();
				_dataModel.TaxCodesMapping.ScheduleB = value;
				VerboseLog($"CodesMappingScheduleB : {value} ");
			}
		}
		public string CodesMappingScheduleC1
		{
			get
			{
				EnsureInitialized();
				return _dataModel.TaxCodesMapping.ScheduleC1;
			}
			set
			{
				EnsureInitialized();
				_dataModel.TaxCodesMapping.ScheduleC1 = value;
				VerboseLog($"CodesMappingScheduleC1 : {value} ");
			}
		}
		public string CodesMappingScheduleC2
		{
			get
			{
				EnsureInitialized();
				return _dataModel.TaxCodesMapping.ScheduleC2;
			}
			set
			{
				EnsureInitialized();
				_dataModel.TaxCodesMapping.ScheduleC2 = value;
				VerboseLog($"CodesMappingScheduleC2 : {value} ");
			}
		}
		public string CodesMappingScheduleC3
		{
			get
			{
				EnsureInitialized();
				return _dataModel.TaxCodesMapping.ScheduleC3;
			}
			set
			{
				EnsureInitialized();
				_dataModel.TaxCodesMapping.ScheduleC3 = value;
				VerboseLog($"CodesMappingScheduleC3 : {value} ");
			}
		}
		public string CodesMappingExempt1And2
		{
			get
			{
				EnsureInitialized();
				return _dataModel.TaxCodesMapping.Exempt1And2;
			}
			set
			{
				EnsureInitialized();
				_dataModel.TaxCodesMapping.Exempt1And2 = value;
				VerboseLog($"CodesMappingExempt1And2 : {value} ");
			}
		}
		public string CodesMappingExempt3And4
		{
			get
			{
				EnsureInitialized();
				return _dataModel.TaxCodesMapping.Exempt3And4;
			}
			set
			{
				EnsureInitialized();
				_dataModel.TaxCodesMapping.Exempt3And4 = value;
				VerboseLog($"CodesMappingExempt3And4 : {value} ");
			}
		}
		public string CodesMappingExempt5
		{
			get
			{
				EnsureInitialized();
				return _dataModel.TaxCodesMapping.Exempt5;
			}
			set
			{
				EnsureInitialized();
				_dataModel.TaxCodesMapping.Exempt5 = value;
				VerboseLog($"CodesMappingExempt5 : {value} ");
			}
		}
		public string CodesMappingSalesTaxDeduct
		{
			get
			{
				EnsureInitialized();
				return _dataModel.TaxCodesMapping.SalesTaxDeduct;
			}
			set
			{
				EnsureInitialized();
				_dataModel.TaxCodesMapping.SalesTaxDeduct = value;
				VerboseLog($"CodesMappingSalesTaxDeduct : {value} ");
			}
		}
		public string CodesMappingServiceTaxDeduct
		{
			get
			{
				EnsureInitialized();
				return _dataModel.TaxCodesMapping.ServiceTaxDeduct;
			}
			set
			{
				EnsureInitialized();
				_dataModel.TaxCodesMapping.ServiceTaxDeduct = value;
				VerboseLog($"CodesMappingServiceTaxDeduct : {value} ");
			}
		}
		public string CodesMappingAdjSalesTaxDeduct
		{
			get
			{
				EnsureInitialized();
				return _dataModel.TaxCodesMapping.AdjSalesTaxDeduct;
			}
			set
			{
				EnsureInitialized();
				_dataModel.TaxCodesMapping.AdjSalesTaxDeduct = value;
				VerboseLog($"CodesMappingAdjSalesTaxDeduct : {value} ");
			}
		}
		public string CodesMappingExemptService
		{
			get
			{
				EnsureInitialized();
				return _dataModel.TaxCodesMapping.ExemptService;
			}
			set
			{
				EnsureInitialized();
				_dataModel.TaxCodesMapping.ExemptService = value;
				VerboseLog($"CodesMappingExemptService : {value} ");
			}
		}

		/// <summary>
		/// Exposed as an int for COM clients. It skips EnsureInitialized, so it can be read before
		/// Init and then returns the Default value.
		/// </summary>
		public int ProcessingState { get { return (int)_processingState; } }
		#endregion

		#region Events

		/// <summary>
		/// Receives the new state as the same int that ProcessingState returns. It is raised by
		/// SetProcessingState only when the state actually changes.
		/// </summary>
		public event ProcessingStateChangedEventHandler ProcessingStateChanged;

		/// <summary>
		/// Receives the exception message and the full exception text.
		/// </summary>
		public event ExceptionCaughtEventHandler ExceptionCaught;

		#endregion

		#region Plugin

		/// <summary>
		/// Repeated calls are harmless. Only the first builds the data model and generator, so
		/// later calls keep all data already entered and only write the log line. appName and
		/// appVersion are used only in that log line.
		/// </summary>
		public void Init(string appName, string appVersion)
		{
			if (_reportGenerator == null)
			{
				_dataModel = new SST02DataModel();
				_reportGenerator = new ReportGeneratorSST02(new SST02Converter());
				// Forwards generator states that compare below ProcessingFinished, plus
				// PdfCompleted and DraftPdfCompleted. Any other state at or above
				// ProcessingFinished is not passed on to the client.
				_reportGenerator.StateChanged += (s, e) =>
				{
					if (_reportGenerator.ProcesingState < ReportGeneratorState.ProcessingFinished)
					{
						SetProcessingState(_reportGenerator.ProcesingState);
					}

					if (_reportGenerator.ProcesingState == ReportGeneratorState.PdfCompleted)
					{
						VerboseLog("SST02 PDF Generated.");
						SetProcessingState(_reportGenerator.ProcesingState);
					}

					if (_reportGenerator.ProcesingState == ReportGeneratorState.DraftPdfCompleted)
					{
						VerboseLog("SST02 Draft PDF Generated.");
						SetProcessingState(_reportGenerator.ProcesingState);
					}
				};
			}
			Logger.WriteLine($"---Complete Init MYReportSST02 {appName} {appVersion} {DateTime.Now.ToString()}---");
		}
		#endregion

		#region Occurance Events

		/// <summary>
		/// Starts a new current ledger entry. Any entry begun but not yet ended is replaced and its
		/// lines are lost.
		/// </summary>
		public void BeginLedgerEntry(string transactionId, string transactionType)
		{
			EnsureInitialized();
			_curLedgerEntry = new DataModels.SST02.LedgerEntry()
			{
				TransactionID = transactionId,
				TransactionType = transactionType
			};
			
			VerboseLog($"---BeginLedgerEntry : {_curLedgerEntry.TransactionID}|{_curLedgerEntry.TransactionType}---");
		}

		/// <summary>
		/// Needs a preceding BeginLedgerEntry. EnsureInitialized sits inside the try here, so both
		/// a missing Init and a missing Begin are logged and reported through ExceptionCaught
		/// instead of being thrown to the caller.
		/// </summary>
		public void AddLedgerEntryLine(string tariffDesc, string tariffCode, string taxCode, decimal taxPercent, decimal amountLocal, decimal taxAmountLocal)
		{
			try
			{
				EnsureInitialized();
				_curLedgerEntry.EntryLines.Add(new DataModels.SST02.LedgerEntry.Line()
				{
					TariffDesc = tariffDesc,
					TariffCode = tariffCode,					
					TaxCode = taxCode,
					TaxPercent = taxPercent,
					AmountLocal = amountLocal,
					TaxAmountLocal = taxAmountLocal
				});

				// Any() is always true right after the Add. The log shows the zero-based index of
				// the new line, for example index 2 for the third line.
				if (_verbose && _curLedgerEntry.EntryLines.Any())
				{
					var i = _curLedgerEntry.EntryLines.Count - 1;
					var line = _curLedgerEntry.EntryLines[i];
					var logmsg = $"{nameof(AddLedgerEntryLine)} {i}: {line.TariffDesc}|" +
								$"{line.TariffCode}|{line.TaxCode}|{line.TaxPercent}|" +
								$"{line.AmountLocal}|{line.TaxAmountLocal}";
					Logger.WriteLine(logmsg);
				}
			}
			catch (Exception ex)
			{
				Logger.WriteLine($"AddLedgerEntryLine error - {ex.Message}:{ex.StackTrace}");
				ExceptionCaught?.Invoke(ex.Message, ex.ToString());
			}
		}
		
		/// <summary>
		/// Moves the current entry into the data model and clears it, so further lines need a new
		/// BeginLedgerEntry.
		/// </summary>
		public void EndLedgerEntry()
		{
			EnsureInitialized();
			_dataModel.LedgerEntries.Add(_curLedgerEntry);
			_curLedgerEntry = null;
			VerboseLog($"---EndLedgerEntry---");
		}

		/// <summary>
		/// Same pattern as BeginLedgerEntry: an unfinished source entry is replaced without being
		/// stored.
		/// </summary>
		public void BeginSourceEntry(string sourceType, string transactionId)
		{
			EnsureInitialized();
			_curSourceEntry = new DataModels.SST02.SourceEntry()
			{
				TransactionID = transactionId,
				SourceType = sourceType
			};

			VerboseLog($"---BeginSourceEntry : {_curSourceEntry.TransactionID}|{_curSourceEntry.SourceType}---");
		}

		/// <summary>
		/// Same pattern as AddLedgerEntryLine, plus a quantity. A missing Init or BeginSourceEntry
		/// is reported through ExceptionCaught.
		/// </summary>
		public void AddSourceEntryLine(string tariffDesc, string tariffCode, decimal lineQty, string taxCode, decimal taxPercent, decimal amountLocal, decimal taxAmountLocal)
		{
			try
			{
				EnsureInitialized();
				_curSourceEntry.EntryLines.Add(new DataModels.SST02.SourceEntry.Line()
				{
					TariffDesc = tariffDesc,
					TariffCode = tariffCode,
					LineQty = lineQty,
					TaxCode = taxCode,
					TaxPercent = taxPercent,
					AmountLocal = amountLocal,
					TaxAmountLocal = taxAmountLocal
				});

				if (_verbose && _curSourceEntry.EntryLines.Any())
				{
					var i = _curSourceEntry.EntryLines.Count - 1;
					var line = _curSourceEntry.EntryLines[i];
					var logmsg = $"{nameof(AddSourceEntryLine)} {i}: {line.TariffDesc}|" +
								$"{line.TariffCode}|{line.LineQty}|{line.TaxCode}|" +
								$"{line.TaxPercent}|{line.AmountLocal}|{line.TaxAmountLocal}";
					Logger.WriteLine(logmsg);
				}
			}
			catch (Exception ex)
			{
				Logger.WriteLine($"AddSourceEntryLine error - {ex.Message}:{ex.StackTrace}");
				ExceptionCaught?.Invoke(ex.Message, ex.ToString());
			}
		}

		/// <summary>
		/// Moves the current source entry into the data model and clears it.
		/// </summary>
		public void EndSourceEntry()
		{
			EnsureInitialized();
			_dataModel.SourceEntries.Add(_curSourceEntry);
			_curSourceEntry = null;
			VerboseLog($"---EndSourceEntry---");
		}
		
		/// <summary>
		/// Being async void, the COM call returns at the first await and nothing is returned to or
		/// thrown at the caller. Completion is signalled only by ProcessingStateChanged reaching
		/// ReportGenerated. Failures surface only through ExceptionCaught.
		/// </summary>
		public async void GenerateReport(int startYear, int startMonth, int startDay, int endYear, int endMonth, int endDay)
		{
			EnsureInitialized();
			// Set directly, without raising the event. Clearing _model means DisplayReportView
			// fails while a run is still in progress.
			_processingState = ReportGeneratorState.ReportWriting;
			_model = null;
			try
			{
				VerboseLog($"---GenerateReport start---");

				// new DateTime throws ArgumentOutOfRangeException for an impossible date such as
				// month 13 or 31 February. The catch below reports this through ExceptionCaught.
				_dataModel.PeriodStartDate = new DateTime(startYear, startMonth, startDay);
				VerboseLog($"PeriodStartDate : {_dataModel.PeriodStartDate.ToString("yyyy-MM-dd")}");

				_dataModel.PeriodEndDate = new DateTime(endYear, endMonth, endDay);
				VerboseLog($"PeriodEndDate : {_dataModel.PeriodEndDate.ToString("yyyy-MM-dd")}");

				// While this await runs, the generator's StateChanged handler forwards
				// intermediate states. Clearing _view afterwards forces DisplayReportView to build
				// a fresh view for the new model.
				_model = await _reportGenerator.Process(_dataModel, true);
				_view = null;
			}
			catch(Exception ex) 
			{
				Logger.WriteLine($"GenerateReport error: {ex.ToString()}");
				ExceptionCaught?.Invoke(ex.Message, ex.ToString());
			}
			finally
			{
				VerboseLog($"---GenerateReport end---");
				// Runs on failure too, so ReportGenerated does not mean success. Clients must also
				// watch ExceptionCaught, and _model stays null after a failure.
				SetProcessingState(ReportGeneratorState.ReportGenerated);
			}
		}
		
		/// <summary>
		/// Resetting to Default without an event makes the later ReportViewLoaded count as a
		/// change, so it is raised even when the previous display ended at that state.
		/// </summary>
		public void DisplayReportView()
		{
			EnsureInitialized();
			_processingState = ReportGeneratorState.Default;
			try
			{
				VerboseLog($"---DisplayReportView start---");
				// _model is set only by a successful GenerateReport; a failed or unfinished run
				// leaves it null.
				if (_model == null)
					throw new Exception($"Model is empty. Check GenerateReport activity.");
				// The view is built once per generated _model and reused for repeated displays
				// of that model.
				if (_view == null)
					_view = new SST02View(_model, _reportGenerator);

				// Raised before ShowDialog because ShowDialog blocks until the viewer is closed.
				SetProcessingState(ReportGeneratorState.ReportViewLoaded);

				_view.ShowDialog(); // Show Report Viewer
			}
			catch (Exception ex)
			{
				// Reports the innermost exception, so errors wrapped by the viewer or the
				// generator show their root cause.
				var ex_innermost = ex.GetBaseException();
				Logger.WriteLine($"DisplayReportView error: {ex_innermost.ToString()}");
				ExceptionCaught?.Invoke(ex_innermost.Message, ex_innermost.ToString());
			}
			finally
			{
				VerboseLog($"---DisplayReportView end---");
				// Raised after the dialog closes or after a failure, ending the cycle.
				SetProcessingState(ReportGeneratorState.ProcessingFinished);
			}
		}
		#endregion

		#region Methods
		/// <summary>
		/// _reportGenerator serves as the initialized flag because only Init assigns it.
		/// </summary>
		private void EnsureInitialized()
		{
			if (_reportGenerator == null)
			{
				throw new InvalidOperationException("Object not initialized. Call Init(string appName, string appVersion) prior to invoking any members.");
			}
		}

		/// <summary>
		/// Duplicate states are dropped. For example, calling this twice with ReportGenerated
		/// raises the event once.
		/// </summary>
		private void SetProcessingState(ReportGeneratorState state)
		{
			if (_processingState != state)
			{
				_processingState = state;

				if (ProcessingStateChanged != null)
				{
					ProcessingStateChanged(ProcessingState);
				}
			}
		}

		/// <summary>
		/// Logging is enabled only when BRIRITOR_REPORTS_MY_LOG is set to "true" or "false",
		/// case-insensitive. Any other value makes Convert.ToBoolean throw FormatException to the
		/// caller. When the variable is unset, the arguments are ignored and verbose stays off.
		/// </summary>
		public void EnableLogFile(string logFilepath, bool verbose)
		{
			string environmentVariableName = "BRIRITOR_REPORTS_MY_LOG";
			var environmentValue = Environment.GetEnvironmentVariable(environmentVariableName);
			if (environmentValue != null)
			{
				// A value of "false" skips both steps, so the logger and the verbose flag keep
				// whatever an earlier call set.
				if (Convert.ToBoolean(environmentValue))
				{
					Logger.Init(new FileLogger(logFilepath));
					_verbose = verbose;
				}
			}
		}

		/// <summary>
		/// Only this trace output depends on _verbose. Error messages and the Init line call
		/// Logger.WriteLine directly.
		/// </summary>
		private void VerboseLog(string text)
		{
			if (_verbose)
				Logger.WriteLine(text);
		}
		
		#endregion

		#region Fields

		/// <summary>
		/// Serves both as the generator and as the initialized flag, and is set only by Init.
		/// </summary>
		private ReportGeneratorSST02 _reportGenerator = null;
		private SST02DataModel _dataModel = null;
		/// <summary>
		/// The generated report. It is null until a GenerateReport run succeeds and is cleared
		/// again at the start of each run.
		/// </summary>
		private Models.SST02 _model = null;
		/// <summary>
		/// Holds the entry being built between BeginLedgerEntry and EndLedgerEntry, and null
		/// outside that window.
		/// </summary>
		private DataModels.SST02.LedgerEntry _curLedgerEntry = null;
		/// <summary>
		/// Holds the entry being built between BeginSourceEntry and EndSourceEntry.
		/// </summary>
		private DataModels.SST02.SourceEntry _curSourceEntry = null;
		/// <summary>
		/// Built lazily by DisplayReportView for the current _model and dropped when a new model is
		/// generated.
		/// </summary>
		private SST02View _view = null;
		private bool _verbose = false;
		/// <summary>
		/// Read through ProcessingState and changed by SetProcessingState, and also set directly at
		/// the start of GenerateReport and DisplayReportView.
		/// </summary>
		private ReportGeneratorState _processingState = ReportGeneratorState.Default;

		#endregion	

		#region
		/// <summary>
		/// Appends each message to the given file, which AppendAllText creates if it is missing.
		/// Any IO error is swallowed, so a failing log never interrupts report processing.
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
				try
				{
					System.IO.File.AppendAllText(_logFilepath, message);
				}
				catch
				{
					// do nothing
				}
			}
		}
		#endregion
	}

	#endregion
}
