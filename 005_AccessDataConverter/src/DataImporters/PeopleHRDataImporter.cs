/*
 * Imports CSV files from a chosen folder as tables, one per configured file-name pattern.
 * ImportData reads the folder path from the context configs and finds a JSON config file that
 * lists search patterns. For each pattern it picks a single file, turns that file's first CSV line
 * into string columns and every later line into a row. ImportData is an iterator, so the folder
 * and config checks, and every file read, happen only once the caller starts enumerating. A
 * pattern that matches no file, or a file with no lines, yields nothing.
 */
using AccessDataConverter.Core;
using AccessDataConverter.ContentReaders;
using AccessDataConverter.Helpers;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.Serialization;

namespace AccessDataConverter.DataImporters
{
    public class PeopleHRDataImporter : IDataImporter
    {

        /// <summary>
        /// Shape of the JSON config. The order of FileSearchPatterns sets the order in which tables
        /// are yielded.
        /// </summary>
        [DataContract()]
        private class ConfigInfo
        {
            [DataMember()]
            public List<string> FileSearchPatterns { get; private set; }
        }

        private const string PARAM_IN_PATH = "InPath";
        /// <summary>
        /// Serves as the config key and also as the default file name. That name is used under the
        /// program's Configs folder, or appended when the configured path turns out to be a folder.
        /// </summary>
        private const string PARAM_IMP_PHR_CONFIG = "Importer.PHR.config";


        public string Id
        {
            get { return "PHR"; }
        }


        public string Name
        {
            get { return "People HR"; }
        }


        /// <summary>
        /// Fixed single target; this importer never varies its targets.
        /// </summary>
        public IEnumerable<string> TargetIds { get; } = new string[] { "HRIS" };


        public IEnumerable<IParameter> GetRequiredParameters()
        {
            // The chosen folder is stored under the InPath key, which ImportData reads back.
            yield return new FolderBrowserParameter(PARAM_IN_PATH) { Name = "PeopleHR Folder (input)", Description = "People HR Files Location" };
        }


        public IEnumerable<TabulatedData> ImportData(ConversionContext context)
        {
            string importFolder = context.Configs[PARAM_IN_PATH];
            ILog log = context.RootLog.CreateSubLog($"IMP.{this.Id}");
            log.Debug($"Importer: {this.Id} ({this.Name})");
            log.Debug($"Import folder: {importFolder.NullDefault()}");

            // Validation happens in this order: an empty folder setting raises
            // ParamValueException, and a folder that does not exist raises
            // DirectoryNotFoundException.
            if (importFolder.HasNothing()) throw new ParamValueException("No 'PeopleHR Folder' specified.");
            if (!Directory.Exists(importFolder)) throw new DirectoryNotFoundException("Directory not exist.");

            string configFilePath = context.Configs[PARAM_IMP_PHR_CONFIG];
            if (configFilePath.HasNothing())
            {
                // 未設定使用預設
                configFilePath = Path.Combine(Path.GetDirectoryName(System.Diagnostics.Process.GetCurrentProcess().MainModule.FileName), "Configs", PARAM_IMP_PHR_CONFIG);
            }
            else if (!Path.IsPathRooted(configFilePath))
            {
                // 相對路徑, 視為從程式目錄開始
                configFilePath = Path.Combine(Path.GetDirectoryName(System.Diagnostics.Process.GetCurrentProcess().MainModule.FileName), configFilePath);
            }
            // Example: a setting of "cfg" becomes "<program dir>\cfg". If that is a folder, it
            // becomes "<program dir>\cfg\Importer.PHR.config".
            if (Directory.Exists(configFilePath))
            {
                // 給的 path 其實是資料夾, 試著補上當中的預設名字
                configFilePath = Path.Combine(configFilePath, PARAM_IMP_PHR_CONFIG);
            }

            // The whole file is read and deserialized. If no file exists at the resolved path,
            // File.ReadAllText throws FileNotFoundException.
            ConfigInfo config = File.ReadAllText(configFilePath).DeserializeFromJson<ConfigInfo>();

            // Only one file per pattern is used. With staff_01.csv and STAFF_02.csv both matching,
            // the descending case-insensitive sort picks STAFF_02.csv.
            foreach (string filePattern in config.FileSearchPatterns)
            {
                // 找檔名排序最後的檔
                string file = Directory.GetFiles(importFolder, filePattern).OrderByDescending(f => f, StringComparer.InvariantCultureIgnoreCase).FirstOrDefault();
                if (file == null) continue;

                log.Debug($"Importing '{file}'...");

                TabulatedData resultData = null;
                using (StreamReader reader = new StreamReader(file))
                {
                    var parser = new CsvTextReader(reader);
                    foreach (string[] line in parser.ReadLines())
                    {
                        // A null resultData means the header line has not been seen yet, so the
                        // first line always becomes the column list.
                        if (resultData == null)
                        {
                            // The table is named after the file name without its directory.
                            resultData = new TabulatedData(System.IO.Path.GetFileName(file));
                            for (int i = 0; i < line.Length; i++)
                            {
                                var column = resultData.Columns.AddColumn(typeof(string));
                                // A column is still added for an empty header cell, so column
                                // positions keep matching the cell positions in each row.
                                if (line[i].HasValue()) column.AddName(line[i]);
                            }
                            // Log all Column Names
                            for (int i = 0; i < resultData.Columns.Count; i++)
                            {
                                log.Debug($"Column[{i}].Names: {String.Join(";", resultData.Columns[i].Names)}");
                            }
                        }
                        else
                        {
                            // Rows are stored as the raw string arrays from the parser.
                            resultData.Rows.AddRow(line);
                        }

                    }
                }
                // If the file is empty, resultData is still null and the file is skipped.
                if (resultData == null) continue;
                // Any count of 1 or less uses the singular, so an empty body logs "0 row".
                log.Debug($"Successfully imported {resultData.Rows.Count} {(resultData.Rows.Count > 1 ? "rows" : "row")}.");
                // Each table is handed to the caller before the next pattern's file is opened.
                yield return resultData;
            }
        }

    }
}
