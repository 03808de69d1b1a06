/*
 * Imports one CSV file as a single table, driven by a UniversalDataImportProfile that also
 * supplies the importer's Id, Name and targets. With HasHeader, the first line names the columns
 * and the profile's per-position names are added as aliases. Without a header, or when no line was
 * read, columns come from the profile and grow to fit the widest line. If a profile target matches
 * the current exporter's Id, its by-name or by-index map then adds further names to columns. The
 * iterator yields exactly one table, and nothing runs until enumeration.
 */
using AccessDataConverter.Core;
using AccessDataConverter.ContentReaders;
using AccessDataConverter.Helpers;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace AccessDataConverter.DataImporters
{
    public class UniversalDataImporter : IDataImporter
    {

        private const string PARAM_IN_FILE = "InFile";

        /// <summary>
        /// Id, Name and TargetIds all read through this profile.
        /// </summary>
        private readonly UniversalDataImportProfile _profile;


        public string Id
        {
            get { return this._profile.Id; }
        }


        public string Name
        {
            get { return this._profile.Name; }
        }


        public IEnumerable<string> TargetIds
        {
            get
            {
                // This is a lazy projection, so it reflects the profile's Targets at the time of
                // each enumeration.
                return this._profile.Targets.Select(t => t.Id);
            }
        }


        public UniversalDataImporter(UniversalDataImportProfile profile)
        {
            this._profile = profile;
        }


        public IEnumerable<IParameter> GetRequiredParameters()
        {
            // The chosen file is stored under the InFile key, which ImportData reads back.
            yield return new OpenFileParameter(PARAM_IN_FILE) { Name = this._profile.Name + " (input)", FileFilters = "CSV files (*.csv)|*.csv|All files (*.*)|*.*" };
        }


        public IEnumerable<TabulatedData> ImportData(ConversionContext context)
        {
            string importFile = context.Configs[PARAM_IN_FILE];


            ILog log = context.RootLog.CreateSubLog($"IMP.{this.Id}");
            log.Debug($"Importer: {this.Id} ({this.Name})");
            log.Debug($"Import from: {importFile.NullDefault()}");

            // Only an empty path is checked here. A path to a missing file fails in the
            // StreamReader constructor with FileNotFoundException.
            if (importFile.HasNothing()) throw new ParamValueException($"No '{this._profile.Name}' specified.");

            TabulatedData resultData = null;
            using (StreamReader reader = new StreamReader(importFile))
            {
                var parser = new CsvTextReader(reader);
                if (this._profile.HasHeader)
                {
                    foreach (string[] line in parser.ReadLines())
                    {
                        if (resultData == null)
                        {
                            resultData = new TabulatedData(System.IO.Path.GetFileName(importFile));
                            for (int i = 0; i < line.Length; i++)
                            {
                                var column = resultData.Columns.AddColumn(typeof(string));
                                // Unlike the People HR importer, the header cell is added as a
                                // name even when it is empty.
                                column.AddName(line[i]);
                                // Example: with two profile fields and three header cells, columns
                                // 0 and 1 get the profile aliases, and column 2 keeps only its
                                // header name.
                                if (i < this._profile.Fields.Count)
                                {
                                    foreach (string name in this._profile.Fields[i].Names)
                                    {
                                        column.AddName(name);
                                    }
                                }
                            }
                            // Log all Column Names
                            for (int i = 0; i < resultData.Columns.Count; i++)
                            {
                                log.Debug($"Column[{i}].Names: {String.Join(";", resultData.Columns[i].Names)}");
                            }
                        }
                        else
                        {
                            resultData.Rows.AddRow(line);
                        }
                    }
                }
                // A header profile on an empty file gets no table above and is handled as one
                // without a header: the profile's columns and, the reader being at its end, no rows.
                if (resultData == null)
                {
                    // This branch also runs when HasHeader is false. In that case the reader is
                    // still at the start, so every line becomes a row.
                    resultData = new TabulatedData(System.IO.Path.GetFileName(importFile));
                    for (int i = 0; i < this._profile.Fields.Count; i++)
                    {
                        // Log all Column Names
                        log.Debug($"Column[{i}].Names: {String.Join(";", this._profile.Fields[i].Names)}");

                        var column = resultData.Columns.AddColumn(typeof(string));
                        foreach (string name in this._profile.Fields[i].Names) column.AddName(name);

                        // Log all Column Names
                        log.Debug($"Column[{i}].Names: {String.Join(";", column.Names)}");
                    }
                    // Extra columns are added before a row is stored. With two profile fields and
                    // a four-cell line, two unnamed columns are appended first.
                    foreach (string[] line in parser.ReadLines())
                    {
                        while (resultData.Columns.Count < line.Length) resultData.Columns.AddColumn(typeof(string));
                        resultData.Rows.AddRow(line);
                    }

                }
            }


            // The Id comparison is exact and ordinal. If several targets share an Id, the first
            // one wins.
            var targetColumnMapping = this._profile.Targets.FirstOrDefault(t => t.Id == context.DataExporter.Id);
            if (targetColumnMapping != null)
            {
                log.Debug($"Target column mapping for {context.DataExporter.Id}:");

                // By-name mapping takes precedence over by-index.
                if (targetColumnMapping.FieldMapByName != null)
                {
                    // FieldMapByName
                    foreach (var mapInfo in targetColumnMapping.FieldMapByName)
                    {
                        log.Debug($"  Map: {mapInfo.From}");
                        // The lookup uses the column's names, so From can match a header cell or a
                        // profile alias.
                        var column = resultData.Columns[mapInfo.From];
                        foreach (string mapTo in mapInfo.MapTo)
                        {
                            log.Debug($"   To: {mapTo}");
                            column.AddName(mapTo);
                        }
                    }
                }
                else if (targetColumnMapping.FieldMapByIndex != null)
                {
                    // FieldMapByIndex
                    for (int i = 0; i < targetColumnMapping.FieldMapByIndex.Count; i++)
                    {
                        log.Debug($"  Map: Column[{i}]");
                        // The map's position selects the column. For [["A"],[],["B","C"]], column
                        // 0 gains A, column 1 nothing, and column 2 gains B and C.
                        var column = resultData.Columns[i];
                        foreach (string mapTo in targetColumnMapping.FieldMapByIndex[i])
                        {
                            log.Debug($"   To: {mapTo}");
                            column.AddName(mapTo);
                        }
                    }

                }

            }

            // With a header but an empty file, resultData holds only the profile's columns.
            log.Debug($"Successfully imported {resultData.Rows.Count} {(resultData.Rows.Count > 1 ? "rows" : "row")}.");

            // A single table is yielded regardless of how many rows were read.
            yield return resultData;
        }

    }
}
