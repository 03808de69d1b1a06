/*
 * Runs the converter end to end by calling Program.Main with key=value arguments, then checks the
 * exit code (0 on success, 1 on the failures exercised here) and the files written into a
 * per-instance temporary folder. The helpers Gl, Pay and Hris each write an input file and build
 * the base argument list, so a test appends only the settings it varies. Write creates parent
 * folders, so nested names such as phr/in.csv work. xUnit builds a new instance for every test, so
 * each test gets its own folder, which Dispose deletes. The last test reads CSV through
 * CsvTextReader directly, without Main.
 */
using System;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using AccessDataConverter;
using AccessDataConverter.ContentReaders;
using Xunit;

namespace Tests.DataConverter
{
    /// <summary>The converter's jobs run through its own Main, on files written to a temporary folder.</summary>
    public class ConverterTests : IDisposable
    {
        /// <summary>
        /// A GUID in "N" format (32 hex digits, no hyphens) makes the folder name unique per
        /// instance. CreateDirectory returns a DirectoryInfo, and its FullName is the root for
        /// every path P and Write build.
        /// </summary>
        private readonly string _dir = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "dc" + Guid.NewGuid().ToString("N"))).FullName;
        /// <summary>
        /// The folder beside the test assemblies that holds the shipped PHR importer and HRIS
        /// exporter configs. Only the PeopleHr test reads from it; the other HRIS tests write their
        /// own configs.
        /// </summary>
        private static readonly string Configs = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Configs");

        /// <summary>
        /// The delete is recursive because tests create subfolders such as phr, out and profiles.
        /// </summary>
        public void Dispose() => Directory.Delete(_dir, true);

        /// <summary>
        /// Creates the parent folders before writing and returns the full path, so the result can
        /// be concatenated straight into an argument such as "Exporter.HRIS.config=".
        /// </summary>
        private string Write(string name, string text)
        {
            string path = Path.Combine(_dir, name);
            Directory.CreateDirectory(Path.GetDirectoryName(path));
            File.WriteAllText(path, text);
            return path;
        }

        /// <summary>
        /// Only combines paths and creates nothing, so it suits output files that the program
        /// itself must create.
        /// </summary>
        private string P(string name) => Path.Combine(_dir, name);

        /// <summary>
        /// Leaves OutFile and DateFormat to the caller, so a test can omit DateFormat to make the
        /// run fail.
        /// </summary>
        private string[] Gl(params string[] extra)
        {
            // The first row quotes a description containing a comma and a remark with doubled
            // quotes. The expected output keeps the comma and reduces the remark to by cheque.
            Write("journal.csv", "Date,Period,Reference,Description,Remark,Debit Account,Credit Account,Amount\n"
                + "2024-01-31,1,JV1,\"Rent, January\",\"by \"\"cheque\"\"\",6000/000,3000/000,1500\n2024-02-05,2,JV2,Charges,,6100/000,3000/000,12.5\n");
            return new[] { "Importer=GLJ", "Exporter=UBSACC", "InFile=" + P("journal.csv") }.Concat(extra).ToArray();
        }

        [Fact]
        public void GlJournal_BecomesDebitThenCreditLineOfOneBatch()
        {
            // Each journal row becomes two lines: the debit account with the amount in the debit
            // column, then the credit account with it in the credit column. Amounts and periods
            // print with two decimals, so 1500 becomes 1500.00, 12.5 becomes 12.50 and period 1
            // becomes 1.00.
            Assert.Equal(0, Program.Main(Gl("OutFile=" + P("glpost9.csv"), "DateFormat=dd/MM/yyyy")));

            string[] lines = File.ReadAllLines(P("glpost9.csv"));
            // The batch id changes per run, so it is read back from the first line as GLJ plus
            // twelve digits and then required on all four lines.
            string batch = Regex.Match(lines[0], "\"(GLJ\\d{12})\"").Groups[1].Value;
            Assert.Equal(new[]
            {
                $"\"6000/000\",\"1.00\",\"31/01/2024\",\"{batch}\",\"JV1\",\"Rent, January\",\"by cheque\",\"1500.00\",\"0.00\"",
                $"\"3000/000\",\"1.00\",\"31/01/2024\",\"{batch}\",\"JV1\",\"Rent, January\",\"by cheque\",\"0.00\",\"1500.00\"",
                $"\"6100/000\",\"2.00\",\"05/02/2024\",\"{batch}\",\"JV2\",\"Charges\",\"\",\"12.50\",\"0.00\"",
                $"\"3000/000\",\"2.00\",\"05/02/2024\",\"{batch}\",\"JV2\",\"Charges\",\"\",\"0.00\",\"12.50\"",
            }, lines);
            // If the regex had not matched, batch would be empty and could still equal an empty
            // batch field, so that case is ruled out here.
            Assert.NotEmpty(batch);
        }

        [Fact]
        public void ConversionLog_RecordsEachRunAndItsFailure()
        {
            string log = "FileLogger=" + P("convert.log");
            // Both runs log to the same file; the second omits DateFormat and must return 1.
            Assert.Equal(0, Program.Main(Gl("OutFile=" + P("glpost9.csv"), "DateFormat=dd/MM/yyyy", log)));
            Assert.Equal(1, Program.Main(Gl("OutFile=" + P("glpost9.csv"), log)));

            string text = File.ReadAllText(P("convert.log"));
            // Two Converting entries show that the second run keeps the first run's log entries.
            // The pattern starts at the "]" that closes the prefix in front of the level tag.
            Assert.Equal(2, Regex.Matches(text, @"\]\[NFO\] Converting: GLJ \(GL Journal CSV\) to UBSACC").Count);
            // Two imported rows become four exported lines, one debit and one credit line each.
            Assert.Contains("][DBG][IMP.GLJ] Successfully imported 2 rows.", text);
            Assert.Contains("][DBG][EXP.UBSACC] Successfully exported 4 rows.", text);
            // The missing date format is logged at error level under the exception's full type
            // name.
            Assert.Contains("][ERR] AccessDataConverter.Core.ParamValueException: No 'BRIRITOR Date Format' selected.", text);
        }

        /// <summary>
        /// The payroll file has no header. The settings tell the UBSPAY exporter which fields hold
        /// the employee code, the allowance code and the amount, fix the order of the allowance
        /// columns and set the width of the employee code.
        /// </summary>
        private string[] Pay(string csv, params string[] extra)
        {
            Write("payroll.csv", csv);
            // BriritorAllowanceCodes AW102;AW101 puts the AW102 column first even though AW101
            // rows come first in the input.
            return new[] { "Importer=PAYCSV", "Exporter=UBSPAY", "InFile=" + P("payroll.csv"), "OutFile=" + P("payroll.txt"),
                "EXP.UBSPAY.SrcEmployeeCode=StaffNo", "EXP.UBSPAY.SrcAllowanceCode=PayItem", "EXP.UBSPAY.SrcAmount=Value",
                "EXP.UBSPAY.BriritorAllowanceCodes=AW102;AW101", "EXP.UBSPAY.BriritorEmployeeCodeFixLength=5" }.Concat(extra).ToArray();
        }

        [Fact]
        public void Payroll_SumsEachEmployeesCodesIntoFixedWidthFields()
        {
            // E001 has AW101 rows of 1000 and 25, summed to 1025.00, plus AW102 150.50. E2 has
            // only AW101 900.5.
            Assert.Equal(0, Program.Main(Pay("E001,AW101,1000\nE2 ,AW101,900.5\nE001,AW102,150.5\nE001,AW101,25\n")));

            // Each line is the employee code padded to 5 characters, then one 12-character
            // left-aligned field per listed code (for example "150.50" plus 6 spaces). A code with
            // no rows prints 0.00. Employees keep the order in which they first appear.
            Assert.Equal(new[] { "E001 150.50      1025.00     ", "E2   0.00        900.50      " }, File.ReadAllLines(P("payroll.txt")));
        }

        [Fact]
        public void Payroll_CodeOutsideTheListFailsBeforeWriting()
        {
            // AW999 is not in the allowance list, so the run returns 1.
            Assert.Equal(1, Program.Main(Pay("E001,AW101,1000\nE001,AW999,5\n")));
            // The missing output file shows that the code check happens before the output is
            // opened.
            Assert.False(File.Exists(P("payroll.txt")));
        }

        [Fact]
        public void PeopleHr_NewestFileOfEachPatternGoesToItsHrisModule()
        {
            // Both files match the employee pattern. Only the one whose name sorts later may be
            // read, so the OLD row must not appear.
            Write("phr/Employee_Details_20240101.csv", "Employee Id,First Name,Last Name,Gender,Start Date,Department\nOLD,Old,File,Male,2020-01-01,Sales\n");
            // The second row has an unexpected gender, an unparseable start date and an empty
            // department, to exercise the value processors.
            Write("phr/Employee_Details_20240131.csv", "Employee Id,First Name,Last Name,Gender,Start Date,Department\n"
                + "PH1,Anna,\"Smith, Jr\",female,2021-03-15,Finance\nPH2,Ben,Tan,Other,not a date,\n");
            Write("phr/Absence_20240131.csv", "Employee Id,Absence Type,Start Date,End Date,Days\nPH1,Annual Leave,2024-01-10,2024-01-12,3\nPH2,Training,2024-01-20,2024-01-20,\n");
            Directory.CreateDirectory(P("out"));

            // The importer's config points at a folder, while the exporter's points at a single
            // file.
            Assert.Equal(0, Program.Main(new[] { "Importer=PHR", "Exporter=HRIS", "InPath=" + P("phr"), "OutPath=" + P("out"),
                "Importer.PHR.config=" + Configs, "Exporter.HRIS.config=" + Path.Combine(Configs, "Exporter.HRIS.config") }));

            // Output file names carry the current day as yyyyMMdd, so the expected names are built
            // from the clock.
            string day = DateTime.Now.ToString("yyyyMMdd");
            // Under the shipped config, female becomes F, Other becomes U, an unparseable date
            // becomes empty, an empty department becomes GENERAL and every row gets A.
            Assert.Equal(new[] { "\"PH1\",\"Anna\",\"Smith, Jr\",\"F\",\"2021-03-15\",\"Finance\",\"A\"", "\"PH2\",\"Ben\",\"Tan\",\"U\",\"\",\"GENERAL\",\"A\"" },
                File.ReadAllLines(P($"out/HRIS_EMP_{day}.csv")));
            // Annual Leave maps to AL, Training passes through unchanged and an empty Days becomes
            // 0.
            Assert.Equal(new[] { "\"PH1\",\"AL\",\"2024-01-10\",\"2024-01-12\",\"3\"", "\"PH2\",\"Training\",\"2024-01-20\",\"2024-01-20\",\"0\"" },
                File.ReadAllLines(P($"out/HRIS_LEAVE_{day}.csv")));
        }

        /// <summary>
        /// Writes one input file matched by *.csv, assembles the HRIS config from the given module
        /// and processor JSON fragments, and returns the exit code of the PHR-to-HRIS run.
        /// </summary>
        private int Hris(string phrFile, string modules, string processors)
        {
            Write("phr/in.csv", phrFile);
            Directory.CreateDirectory(P("out"));
            return Program.Main(new[] { "Importer=PHR", "Exporter=HRIS", "InPath=" + P("phr"), "OutPath=" + P("out"),
                "Importer.PHR.config=" + Write("phr.config", "{\"FileSearchPatterns\":[\"*.csv\"]}"),
                "Exporter.HRIS.config=" + Write("hris.config", "{\"Modules\":[" + modules + "],\"ValueProcessors\":[" + processors + "]}") });
        }

        [Fact]
        public void Hris_NullAndEmptyAndCaseSensitiveProcessors()
        {
            // Row B has only two fields, so its Note is null, whereas A's Note is an empty string.
            // N turns B's null into "null" and leaves A's empty string alone. "NE,N" gives "empty"
            // for both rows, so NE runs first; with N first, B would have stayed "null". Map is
            // case-sensitive with default "?", so SICK gives SL and sick gives "?". Strict has no
            // default, and B's unmapped value comes out as a bare, unquoted empty field.
            Assert.Equal(0, Hris("Id,Type,Note\nA,SICK,\nB,sick\n",
                "{\"Id\":\"M\",\"FilenameFormat\":\"m\",\"Fields\":[{\"SrcField\":\"Id\"},{\"SrcField\":\"Type\",\"ValueProcessor\":\"Map\"},{\"SrcField\":\"Note\",\"ValueProcessor\":\"N\"},{\"SrcField\":\"Note\",\"ValueProcessor\":\"NE,N\"},{\"SrcField\":\"Type\",\"ValueProcessor\":\"Strict\"}]}",
                "{\"Id\":\"Map\",\"Type\":\"Mapper\",\"Content\":\"{\\\"CaseSensitive\\\":true,\\\"Default\\\":\\\"?\\\",\\\"Mappings\\\":[{\\\"From\\\":\\\"SICK\\\",\\\"To\\\":\\\"SL\\\"}]}\"},"
                + "{\"Id\":\"Strict\",\"Type\":\"Mapper\",\"Content\":\"{\\\"CaseSensitive\\\":true,\\\"Mappings\\\":[{\\\"From\\\":\\\"SICK\\\",\\\"To\\\":\\\"SL\\\"}]}\"},"
                + "{\"Id\":\"N\",\"Type\":\"Null\",\"Content\":\"null\"},{\"Id\":\"NE\",\"Type\":\"NullOrEmpty\",\"Content\":\"empty\"}"));

            // a mapper without a default writes an unmapped value as an empty field, not the value itself
            Assert.Equal(new[] { "\"A\",\"SL\",\"\",\"empty\",\"SL\"", "\"B\",\"?\",\"null\",\"empty\"," }, File.ReadAllLines(P("out/m.csv")));
        }

        [Fact]
        public void EmptyInputFiles_GiveTablesWithoutRows()
        {
            // a profile with a header row and named fields, on an empty file
            Write("profiles/Importer.PAYHDR.profile", "{\"Id\":\"PAYHDR\",\"Name\":\"Payroll CSV with a header\",\"HasHeader\":true,"
                + "\"Fields\":[{\"Names\":[\"StaffNo\"]},{\"Names\":[\"PayItem\"]},{\"Names\":[\"Value\"]}],\"Targets\":[{\"Id\":\"UBSPAY\"}]}");
            // Pay("") writes an empty payroll file. Skip(1) drops its Importer=PAYCSV argument so
            // the appended PAYHDR, loaded from the Profiles folder, is the only importer.
            Assert.Equal(0, Program.Main(Pay("").Skip(1).Concat(new[] { "Importer=PAYHDR", "Profiles=" + P("profiles") }).ToArray()));
            // A profile that expects a header still succeeds on an empty file and writes an empty
            // output file.
            Assert.Empty(File.ReadAllLines(P("payroll.txt")));

            // PeopleHR: an empty file of one pattern is skipped and the next pattern is still imported
            Write("phr/Absence_20240131.csv", "");
            Write("phr/Employee_Details_20240131.csv", "Id\nPH1\n");
            Directory.CreateDirectory(P("out"));
            // The empty Absence pattern is listed first, so the next pattern is imported only if
            // an empty file does not end the run.
            Assert.Equal(0, Program.Main(new[] { "Importer=PHR", "Exporter=HRIS", "InPath=" + P("phr"), "OutPath=" + P("out"),
                "Importer.PHR.config=" + Write("phr.config", "{\"FileSearchPatterns\":[\"Absence_*.csv\",\"Employee_Details_*.csv\"]}"),
                "Exporter.HRIS.config=" + Write("hris.config", "{\"Modules\":[{\"Id\":\"M\",\"FilenameFormat\":\"m\",\"Fields\":[{\"SrcField\":\"Id\"}]}],\"ValueProcessors\":[]}") }));
            // The single Id column passes through as one quoted field.
            Assert.Equal(new[] { "\"PH1\"" }, File.ReadAllLines(P("out/m.csv")));
        }

        [Fact]
        public void Hris_TableThatNoModuleTakesFails()
        {
            // The module asks for a Type field that the table lacks, so the run returns 1. The
            // empty processor fragment yields an empty ValueProcessors array.
            Assert.Equal(1, Hris("Id,Other\nA,B\n", "{\"Id\":\"M\",\"FilenameFormat\":\"m\",\"Fields\":[{\"SrcField\":\"Id\"},{\"SrcField\":\"Type\"}]}", ""));
            // The failure happens before the module's file is created.
            Assert.False(File.Exists(P("out/m.csv")));
        }

        [Fact]
        public void Csv_QuotedFieldsKeepCommasQuotesAndLineBreaks()
        {
            // The first record holds a plain field, a quoted field with a comma and doubled
            // quotes, and a quoted field with a line break inside. The second record starts with
            // an empty quoted field.
            var records = new CsvTextReader(new StringReader("a,\"b, \"\"c\"\"\",\"d\ne\"\n\"\",f\n")).ReadLines().ToList();

            Assert.Equal(new[] { "a", "b, \"c\"", "d\ne" }, records[0]);
            Assert.Equal(new[] { "", "f" }, records[1]);
            // The line break inside quotes does not start a new record, and the trailing newline
            // does not add an empty third record.
            Assert.Equal(2, records.Count);
        }
    }
}
