/*
 * Turns a source table holding one line per employee, allowance code and amount into a fixed-width
 * payroll text file with one line per employee. Settings are read with fallbacks and the output
 * path is checked. Rows are then summed into a table whose first column holds the employee code
 * and whose other columns hold one decimal total per configured allowance code. The file is opened
 * only after that, so a failure while reading source rows neither creates nor overwrites it.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using AccessDataConverter.Core;
using AccessDataConverter.Helpers;

namespace AccessDataConverter.DataExporters
{
    public class BriritorPayDataExporter : IDataExporter
    {
        private const string PARAM_OUT_FILE = "OutFile";
        private const string PARAM_SRC_EMPLOYEE_CODE = "EXP.UBSPAY.SrcEmployeeCode";
        private const string PARAM_SRC_ALLOWANCE_CODE = "EXP.UBSPAY.SrcAllowanceCode";
        private const string PARAM_SRC_AMOUNT = "EXP.UBSPAY.SrcAmount";
        private const string PARAM_BRIRITOR_ALLOWANCE_CODES = "EXP.UBSPAY.BriritorAllowanceCodes";
        private const string PARAM_BRIRITOR_EMPLOYEE_CODE_LENGTH = "EXP.UBSPAY.BriritorEmployeeCodeFixLength";
        private const string PARAM_BRIRITOR_AMOUNT_LENGTH = "EXP.UBSPAY.BriritorAmountFixLength";

        public string Id => "UBSPAY";
        public string Name => "BRIRITOR Payroll Fix Length File";

        /// <summary>
        /// Only the output file is requested; source column names, allowance codes and field widths
        /// come from configuration, with defaults.
        /// </summary>
        public IEnumerable<IParameter> GetRequiredParameters()
        {
            yield return new SaveFileParameter(PARAM_OUT_FILE)
            {
                Name = "BRIRITOR Payroll File (output)",
                FileFilters = "Text files (*.txt)|*.txt|All files (*.*)|*.*",
                DefaultFileName = "payroll.txt",
                OverwritePrompt = true
            };
        }

        public void ExporData(ConversionContext context, IEnumerable<TabulatedData> sourceData)
        {
            string outFile = context.Configs[PARAM_OUT_FILE];

            ILog log = context.RootLog.CreateSubLog($"EXP.{Id}");

            log.Debug($"Exporter: {Id} ({Name})");
            log.Debug($"Export to: {outFile.NullDefault()}");

            // Checked before any data is read, so a missing path fails early with a parameter
            // error.
            if (outFile.HasNothing())
            {
                throw new ParamValueException("No 'BRIRITOR Payroll File' specified.");
            }

            string srcEmpCode = context.Configs[PARAM_SRC_EMPLOYEE_CODE].IfNothingDefaultTo("EMPNO");
            string srcAwCode = context.Configs[PARAM_SRC_ALLOWANCE_CODE].IfNothingDefaultTo("AWCODE");
            string srcAmount = context.Configs[PARAM_SRC_AMOUNT].IfNothingDefaultTo("AMOUNT");
            string briritorEmpCode = "EMPNO";
            string briritorAwCodes = context.Configs[PARAM_BRIRITOR_ALLOWANCE_CODES].IfNothingDefaultTo("AW101;AW102;AW103;AW104;AW105;AW106;AW107;AW108;AW109;AW110");
            // Widths must be numeric text, since Convert.ToInt32 throws on anything else.
            int briritorEmpLen = Convert.ToInt32(context.Configs[PARAM_BRIRITOR_EMPLOYEE_CODE_LENGTH].IfNothingDefaultTo("6"));
            int briritorAmountLen = Convert.ToInt32(context.Configs[PARAM_BRIRITOR_AMOUNT_LENGTH].IfNothingDefaultTo("12"));

            log.Debug("Expected source data columns:");
            log.Debug($"  {srcEmpCode}");
            log.Debug($"  {srcAwCode}");
            log.Debug($"  {srcAmount}");

            log.Debug("BRIRITOR fix length sizes:");
            log.Debug($"  Employee Code: {briritorEmpLen}");
            log.Debug($"  Amount: {briritorAmountLen}");

            // Only the first source table is used; an empty sequence makes First throw
            // InvalidOperationException.
            TabulatedData srcData = sourceData.First();
            srcData.EnsureColumnExist(srcEmpCode, srcAwCode, srcAmount);

            // The file name serves as the table id, which appears in exception messages about this
            // table.
            TabulatedData briritorData = new TabulatedData(Path.GetFileName(outFile), typeof(string));
            briritorData.Columns[0].AddName(briritorEmpCode);

            // Each code becomes a decimal column named after it, in the configured order that the
            // output fields follow; a repeated code, or one equal to EMPNO, throws when its name
            // is added.
            string[] briritorAwCodesArray = briritorAwCodes.Split(';');
            for (int i = 0; i < briritorAwCodesArray.Length; ++i)
            {
                briritorData.Columns.AddColumn(typeof(decimal)).AddName(briritorAwCodesArray[i]);
            }

            for (int i = 0; i < briritorData.Columns.Count; ++i)
            {
                log.Debug($"Column[{i}].Names: {briritorData.Columns[i].Names.Join(";")}");
            }

            Dictionary<string, TabulatedData.IRowInfo> empRowLookup = new Dictionary<string, TabulatedData.IRowInfo>();

            foreach (TabulatedData.IRowInfo srcRow in srcData.Rows)
            {
                string empCode = srcRow.GetString(srcEmpCode).Trim();
                string awCode = srcRow.GetString(srcAwCode).Trim();
                decimal amount = srcRow.GetDecimal(srcAmount);

                TabulatedData.IRowInfo briritorRow;

                // Keeps one output row per trimmed employee code, in first-seen order; a new row
                // starts with only the code set.
                if (!empRowLookup.TryGetValue(empCode, out briritorRow))
                {
                    empRowLookup[empCode] = briritorRow = briritorData.Rows.AddRow(empCode);
                }

                // Sums amounts per employee and code, e.g. (E001, AW101, 100) and (E001, AW101,
                // 50.5) give 150.50. An unset cell reads as 0, and a code with no column makes the
                // row's name lookup throw.
                briritorRow[awCode] = briritorRow.GetDecimal(awCode) + amount;
            }

            // Overwrites any existing file and writes UTF-8 without a byte order mark.
            using (StreamWriter writer = new StreamWriter(outFile, false, new UTF8Encoding(false)))
            {
                foreach (TabulatedData.IRowInfo briritorRow in briritorData.Rows)
                {
                    // PadRight only widens, so a code longer than the field width is written whole
                    // and shifts the later fields; e.g. E001 with width 6 becomes "E001  ".
                    writer.Write(briritorRow.GetString(briritorEmpCode).PadRight(briritorEmpLen));

                    for (int i = 0; i < briritorAwCodesArray.Length; ++i)
                    {
                        // Amounts use two decimals in the current culture and are padded to the
                        // amount width, e.g. 150.5 with width 12 gives "150.50" followed by six
                        // spaces.
                        writer.Write(briritorRow.GetDecimal(briritorAwCodesArray[i]).ToString("0.00").PadRight(briritorAmountLen));
                    }

                    writer.WriteLine();
                }
            }

            log.Debug($"Successfully exported {briritorData.Rows.Count} {(briritorData.Rows.Count > 1 ? "rows" : "row")}.");
        }
    }
}
