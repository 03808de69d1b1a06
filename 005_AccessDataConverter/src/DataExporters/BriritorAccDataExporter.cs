/*
 * Turns the first source table into a quoted CSV of journal lines by splitting each source row
 * into a debit line and a credit line. GetRequiredParameters declares the output file and date
 * format settings. ExporData reads both back from context.Configs and refuses to run if either is
 * missing. It then copies the source rows into a nine-column typed table, stamping every line with
 * one batch reference. Finally it writes that table out field by field in a fixed column order.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using AccessDataConverter.Core;
using AccessDataConverter.Helpers;

namespace AccessDataConverter.DataExporters
{
    /// <summary>
    /// An exporter that export BRIRITOR Accounting data.
    /// </summary>
    public class BriritorAccDataExporter : IDataExporter
    {
        #region Identification

        /// <inheritdoc />
        [Browsable(false)]
        public string Id
        {
            get
            {
                return "UBSACC";
            }
        }

        /// <inheritdoc />
        [Browsable(false)]
        public string Name
        {
            get
            {
                return "BRIRITOR Accounting GLPOST9 File";
            }
        }
        
        #endregion

        #region Exporting Parameters
        /// <summary>
        /// Keys shared between the parameters declared below and the context.Configs lookups in
        /// ExporData, so the two must stay identical.
        /// </summary>
        private const string PARAM_OUT_FILE = "OutFile";
        private const string PARAM_DATE_FORMAT = "DateFormat";
        
        /// <inheritdoc />
        public IEnumerable<IParameter> GetRequiredParameters()
        {
            yield return new SaveFileParameter(PARAM_OUT_FILE)
            {
                Name = "BRIRITOR GLPOST9 File (output)",
                FileFilters = "CSV files (*.csv)|*.csv|All files (*.*)|*.*",
                DefaultFileName = "glpost9.csv",
                OverwritePrompt = true
            };
            // Value starts empty, so nothing is selected by default and ExporData throws until the
            // user picks an option; the British and Taiwan options produce the same format string.
            yield return new ComboListParameter(PARAM_DATE_FORMAT)
            {
                Name = "BRIRITOR Date Format",
                Options = new List<ComboListParameter.Option>
                {
                    new ComboListParameter.Option("American (MM/DD/YYYY)", "MM/dd/yyyy"),
                    new ComboListParameter.Option("British (DD/MM/YYYY)", "dd/MM/yyyy"),
                    new ComboListParameter.Option("China/Japan (YYYY/MM/DD)", "yyyy/MM/dd"),
                    new ComboListParameter.Option("Taiwan (DD/MM/YYYY)", "dd/MM/yyyy")
                },
                Value = String.Empty
            };
        }

        #endregion

        #region Known Columns
        /// <summary>
        /// Names used both to read source columns and to address target columns; REFERENCE is never
        /// read from the source because ExporData generates it.
        /// </summary>
        public const string ColDEBITACC = "DEBITACC";
        public const string ColCREDITACC = "CREDITACC";
        public const string ColFPERIOD = "FPERIOD";
        public const string ColDATE = "DATE";
        public const string ColREFERENCE = "REFERENCE";
        public const string ColREFNO = "REFNO";
        public const string ColDESP = "DESP";
        public const string ColDESPA = "DESPA";
        public const string ColDEBITAMT = "DEBITAMT";
        public const string ColCREDITAMT = "CREDITAMT";
        #endregion
        
        /// <inheritdoc />
        public void ExporData(ConversionContext context, IEnumerable<TabulatedData> sourceData)
        {
            string outFile = context.Configs[PARAM_OUT_FILE];
            ILog log = context.RootLog.CreateSubLog("EXP." + this.Id);
            log.Debug("Exporter: " + this.Id + " (" + this.Name + ")");
            log.Debug("Export to: " + outFile.NullDefault());
            if (outFile.HasNothing())
            {
                throw new ParamValueException("No 'BRIRITOR GLPOST9 File' specified.");
            }
            
            if (context.Configs[PARAM_DATE_FORMAT].HasNothing())
            {
                throw new ParamValueException("No 'BRIRITOR Date Format' selected.");
            }

            // REFERENCE is absent from this list because its value is the generated batch
            // reference.
            log.Debug("Expected source data columns:");
            log.Debug("  " + ColDEBITACC);
            log.Debug("  " + ColCREDITACC);
            log.Debug("  " + ColFPERIOD);
            log.Debug("  " + ColDATE);
            log.Debug("  " + ColREFNO);
            log.Debug("  " + ColDESP);
            log.Debug("  " + ColDESPA);
            log.Debug("  " + ColDEBITAMT);
            log.Debug("  " + ColCREDITAMT);

            // Only the first table is exported and any others are ignored; First throws
            // InvalidOperationException when sourceData is empty.
            TabulatedData source = sourceData.First();
            source.EnsureColumnExist(ColDEBITACC, ColCREDITACC, ColFPERIOD, ColDATE, ColREFNO,
                ColDESP, ColDESPA, ColDEBITAMT, ColCREDITAMT);

            TabulatedData target;
            // The column types must match the GetString/GetInt/GetDateTime/GetDecimal calls in the
            // writing loop, which address columns by these same indexes 0 to 8.
            target = new TabulatedData(Path.GetFileName(outFile),
                typeof(string), typeof(int), typeof(DateTime), typeof(string), // DEBITACC/CREDITACC, FPERIOD, DATE, REFERENCE
                typeof(string), typeof(string), typeof(string), // REFNO, DESP, DESPA
                typeof(decimal), typeof(decimal)); // DEBITAMT, CREDITAMT
            // Column 0 carries both account names, so the debit row's DEBITACC and the credit
            // row's CREDITACC land in the same output field.
            target.Columns[0/*DEBITACC/CREDITACC*/].AddName(ColDEBITACC);
            target.Columns[0/*DEBITACC/CREDITACC*/].AddName(ColCREDITACC);
            target.Columns[1/*FPERIOD*/].AddName(ColFPERIOD);
            target.Columns[2/*DATE*/].AddName(ColDATE);
            target.Columns[3/*REFERENCE*/].AddName(ColREFERENCE);
            target.Columns[4/*REFNO*/].AddName(ColREFNO);
            target.Columns[5/*DESP*/].AddName(ColDESP);
            target.Columns[6/*DESPA*/].AddName(ColDESPA);
            target.Columns[7/*DEBITAMT*/].AddName(ColDEBITAMT);
            target.Columns[8/*CREDITAMT*/].AddName(ColCREDITAMT);

            for (int i = 0; i < target.Columns.Count; i++)
            {
                log.Debug(String.Format("Column[{0}].Names: {1}",
                    i, target.Columns[i].Names.Join(";")));
            }

            DateTime timestamp = DateTime.Now;
            // The importer Id is followed by 12 timestamp digits (yyMMddHHmmss), so every line of
            // one export shares a reference, and two exports in the same second would too.
            string batchReference = string.Format("{0}{1:yyMMddHHmmss}", context.DataImporter.Id, timestamp);
            log.Debug("Batch reference: " + batchReference);
            foreach (var srcRow in source.Rows)
            {
                // Each source row yields two target rows: the debit row leaves CREDITAMT
                // unassigned and the credit row leaves DEBITAMT unassigned, so target row count is
                // twice the source count.
                var debitRow = target.Rows.AddRow();
                debitRow[ColDEBITACC] = srcRow[ColDEBITACC];
                debitRow[ColFPERIOD] = srcRow[ColFPERIOD];
                debitRow[ColDATE] = srcRow[ColDATE];
                debitRow[ColREFERENCE] = batchReference;
                debitRow[ColREFNO] = srcRow[ColREFNO];
                debitRow[ColDESP] = srcRow[ColDESP];
                debitRow[ColDESPA] = srcRow[ColDESPA];
                debitRow[ColDEBITAMT] = srcRow[ColDEBITAMT];

                var creditRow = target.Rows.AddRow();
                creditRow[ColCREDITACC] = srcRow[ColCREDITACC];
                creditRow[ColFPERIOD] = srcRow[ColFPERIOD];
                creditRow[ColDATE] = srcRow[ColDATE];
                creditRow[ColREFERENCE] = batchReference;
                creditRow[ColREFNO] = srcRow[ColREFNO];
                creditRow[ColDESP] = srcRow[ColDESP];
                creditRow[ColDESPA] = srcRow[ColDESPA];
                creditRow[ColCREDITAMT] = srcRow[ColCREDITAMT];
            }

            // Export to *.csv
            using (StreamWriter writer = new StreamWriter(outFile, false, new UTF8Encoding(false)))
            {
                // The setting was already checked as non-empty above; dd/MM/yyyy is only a
                // fallback for NullDefault.
                string briritorDateFormat = context.Configs[PARAM_DATE_FORMAT].NullDefault("dd/MM/yyyy");
                
                // Lines:
                foreach (TabulatedData.IRowInfo row in target.Rows)
                {
                    writer.Write(BriritorFormatStringField(row.GetString(0)/*DEBITACC/CREDITACC*/));
                    writer.Write(',');
                    // FPERIOD is read as an integer and given a literal ".00" suffix, so period 3
                    // is written as "3.00".
                    writer.Write(BriritorFormatStringField(String.Format("{0}.00", row.GetInt(1/*FPERIOD*/))));
                    writer.Write(',');
                    writer.Write(BriritorFormatStringField(row.GetDateTime(2/*DATE*/).ToString(briritorDateFormat)));
                    writer.Write(',');
                    writer.Write(BriritorFormatStringField(row.GetString(3/*REFERENCE*/)));
                    writer.Write(',');
                    writer.Write(BriritorFormatStringField(row.GetString(4/*REFNO*/)));
                    writer.Write(',');
                    writer.Write(BriritorFormatStringField(row.GetString(5/*DESP*/)));
                    writer.Write(',');
                    writer.Write(BriritorFormatStringField(row.GetString(6/*DESPA*/)));
                    writer.Write(',');
                    // Amounts use the "0.00" pattern under the current culture, so 1234.5 becomes
                    // "1234.50" with no thousands separator.
                    writer.Write(BriritorFormatStringField(row.GetDecimal(7/*DEBITAMT*/).ToString("0.00")));
                    writer.Write(',');
                    writer.Write(BriritorFormatStringField(row.GetDecimal(8/*CREDITAMT*/).ToString("0.00")));
                    writer.WriteLine();
                }
            }
            log.Debug(String.Format("Successfully exported {0} rows.", target.Rows.Count));
        }

        /// <summary>
        /// Trims the value, then removes embedded double quotes instead of escaping them, and wraps
        /// the result in quotes; for example, ` a"b ` becomes `"ab"`.
        /// </summary>
        private static string BriritorFormatStringField(string value)
        {
            value = value.Trim();
            return "\"" + value.Replace("\"", string.Empty) + "\"";
        }
    }
}
