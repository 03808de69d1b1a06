/*
 * Exports each source table to its own CSV file in a chosen folder, driven by a JSON mapping file
 * loaded at export time. The mapping lists modules and named value processors. Each module has a
 * file-name pattern and an ordered list of fields, and each field names a source column and a
 * comma-separated chain of processor ids. ExporData builds one HrisModuleExporter per module plus
 * a lookup of processor instances by id. It then hands each source table to the first module whose
 * source fields all exist in it. That module runs every field value through its processor chain
 * and writes one quoted CSV line per row, with no header. All modules share one timestamp taken at
 * the start of the export.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Runtime.Serialization;
using System.Text;
using System.Windows.Forms;
using AccessDataConverter.Core;
using AccessDataConverter.Helpers;

namespace AccessDataConverter.DataExporters
{
    /// <summary>
    /// An exporter that export HRIS data.
    /// </summary>
    public class HrisDataExporter : IDataExporter
    {
        #region Identification

        /// <inheritdoc />
        [Browsable(false)]
        public string Id
        {
            get
            {
                return "HRIS";
            }
        }

        /// <inheritdoc />
        [Browsable(false)]
        public string Name
        {
            get
            {
                return "HRIS Files";
            }
        }
        
        #endregion

        #region Exporting Parameters
        private const string PARAM_OUT_PATH = "OutPath";
        
        /// <inheritdoc />
        public IEnumerable<IParameter> GetRequiredParameters()
        {
            yield return new FolderBrowserParameter(PARAM_OUT_PATH)
            {
                Name = "HRIS Folder (output)",
                Description = "HRIS Files Location"
            };
        }

        #endregion

        /// <summary>
        /// Serves both as the configuration key for the mapping file path and as the default
        /// mapping file name.
        /// </summary>
        private const string PARAM_EXP_HRIS_CONFIG = "Exporter.HRIS.config";

        /// <inheritdoc />
        public void ExporData(ConversionContext context, IEnumerable<TabulatedData> sourceData)
        {
            string outPath = context.Configs[PARAM_OUT_PATH];
            ILog log = context.RootLog.CreateSubLog("EXP." + this.Id);
            log.Debug("Exporter: " + this.Id + " (" + this.Name + ")");
            log.Debug("Export folder: " + outPath.NullDefault());
            if (outPath.HasNothing())
            {
                throw new ParamValueException("No 'HRIS Folder' specified.");
            }

            // Path resolution: an empty setting means <exe folder>/Configs/Exporter.HRIS.config,
            // and a relative path is taken from the executable's folder.
            string configFile = context.Configs[PARAM_EXP_HRIS_CONFIG];
            if (String.IsNullOrEmpty(configFile))
            {
                configFile = Path.Combine(
                    Path.GetDirectoryName(Process.GetCurrentProcess().MainModule.FileName),
                    "Configs", // Folder containing configuration files.
                    PARAM_EXP_HRIS_CONFIG);
            }
            else if (!Path.IsPathRooted(configFile))
            {
                configFile = Path.Combine(
                    Path.GetDirectoryName(Process.GetCurrentProcess().MainModule.FileName),
                    configFile);
            }
            // If the resolved path is a folder, the default file name is looked for inside it, so
            // a setting of "Configs" also works.
            if (Directory.Exists(configFile))
            {
                configFile = Path.Combine(configFile, PARAM_EXP_HRIS_CONFIG);
            }

            // Taken once so every module's file name is formatted with the same moment.
            var timestamp = DateTime.Now;
            var config = File.ReadAllText(configFile).DeserializeFromJson<HRISMappingInfo>();
            
            var moduleExporters = config.Modules.Select(m => new HrisModuleExporter(m, timestamp, log)).ToArray();
            // Processors are built eagerly, so an unknown Type or malformed Content fails before
            // any file is written; ToDictionary throws on duplicate ids.
            var valueProcessorLut = config.ValueProcessors.ToDictionary(vp => vp.Id, vp => CreateValueProcessor(vp.Id, vp.Type, vp.Content));
            foreach (var srcTable in sourceData)
            {
                // Find exporter for the source table
                var exporter = moduleExporters.FirstOrDefault(m => m.CheckExportable(context, srcTable));
                // Tables processed before this point have already been written to disk when the
                // exception is raised.
                if (exporter == null)
                    throw new DataFormatException(srcTable);

                // Export the data
                exporter.ExportData(context, srcTable, valueProcessorLut);
            }
        }

        private static ValueProcessor CreateValueProcessor(string id, string type, string content)
        {
            // The configured type is suffixed and compared case-sensitively with class names, so
            // "Mapper" selects MapperValueProcessor but "mapper" throws.
            switch (type + "ValueProcessor")
            {
                case nameof(MapperValueProcessor):
                    return new MapperValueProcessor(id, content);

                case nameof(DateTimeFormatterValueProcessor):
                    return new DateTimeFormatterValueProcessor(id, content);

                case nameof(ConstantValueProcessor):
                    return new ConstantValueProcessor(id, content);
                    
                case nameof(NullValueProcessor):
                    return new NullValueProcessor(id, content);
                    
                case nameof(NullOrEmptyValueProcessor):
                    return new NullOrEmptyValueProcessor(id, content);
                    
                default:
                    throw new ArgumentException("Unknown 'Value Processor Type': " + type, nameof(type));
            }
        }


        #region Helper Classes

        private interface IHrisModuleExporter
        {
            bool CheckExportable(ConversionContext context, TabulatedData srcTable);

            void ExportData(ConversionContext context, TabulatedData srcTable, Dictionary<string, ValueProcessor> valueProcessorLut);
        }
        
        /// <summary>
        /// Exports tables for one mapping module, logging under a sub-log named after the module
        /// Id.
        /// </summary>
        private class HrisModuleExporter : IHrisModuleExporter
        {
            private readonly DateTime _timestamp;
            private readonly ILog _log;
            protected HRISMappingInfo.ModuleInfo ModuleInfo { get; }

            public HrisModuleExporter(HRISMappingInfo.ModuleInfo moduleInfo, DateTime timestamp, ILog log)
            {
                this.ModuleInfo = moduleInfo;
                this._timestamp = timestamp;
                this._log = log.CreateSubLog(moduleInfo.Id);
            }

            public bool CheckExportable(ConversionContext context, TabulatedData srcTable)
            {
                // Only each column's first name is compared, using the default case-sensitive
                // string comparer; fields with a null or empty SrcField are not checked.
                var columnNames = new HashSet<string>(srcTable.Columns.Select(c => c.Names.First()));
                foreach (var field in this.ModuleInfo.Fields)
                {
                    if (!String.IsNullOrEmpty(field.SrcField) && !columnNames.Contains(field.SrcField))
                        return false;
                }
                return true;
            }

            public void ExportData(ConversionContext context, TabulatedData srcTable, Dictionary<string, ValueProcessor> valueProcessorLut)
            {
                #region Source Data Info Logging

                if (srcTable.Id.HasValue())
                {
                    _log.Debug("Processing source data '" + srcTable.Id + "'");
                }

                _log.Debug("Expected source data columns:");
                ModuleInfo.Fields.ForEach(f => _log.Debug("  " + f.SrcField.NullDefault()));

                #endregion

                #region Target Data Initialization
                
                // FilenameFormat is a String.Format pattern with the timestamp as argument 0, for
                // example "{0:yyyyMMdd}_emp"; ".csv" is appended when writing, and every target
                // column is a string.
                var targetData = new TabulatedData(String.Format(this.ModuleInfo.FilenameFormat, _timestamp),
                    this.ModuleInfo.Fields.Select(f => typeof(string)).ToArray());

                // Resolves each field's processor ids once per table into an array aligned by
                // field index; the entry is null for a field without ValueProcessor. Ids are split
                // on commas without trimming, so "a, b" looks up " b" and throws.
                var columnValueProcessorArr = this.ModuleInfo.Fields
                    .Select(f =>
                    {
                        string[] valueProcessorIds = f.ValueProcessor?.Split(',');
                        return valueProcessorIds?.Select(vp => (
                            SelectValueProcessor(vp, valueProcessorLut))).ToArray();
                    })
                    .ToArray();

                foreach (TabulatedData.IRowInfo srcRow in srcTable.Rows)
                {
                    // Field i fills column i; a null SrcField gives a null input, so such a
                    // column's value comes entirely from its processors, such as a constant.
                    targetData.Rows.AddRow(this.ModuleInfo.Fields.Select((f, i) =>
                        ProcessValue(
                            f.SrcField != null ? srcRow.GetString(f.SrcField) : null,
                            columnValueProcessorArr[i])).ToArray());
                }

                #endregion

                // Export to *.csv
                using (StreamWriter writer = new StreamWriter(
                    Path.Combine(context.Configs[PARAM_OUT_PATH], targetData.Id + ".csv"), false, new UTF8Encoding(false)))
                {
                    // Lines:
                    foreach (TabulatedData.IRowInfo row in targetData.Rows)
                    {
                        // Columns are written in field order; a null value becomes an empty
                        // unquoted field, distinct from an empty string, which is written as "".
                        string line = String.Join(",", targetData.Columns.Select(c => FormatCsvField(row.GetString(c.Index))));
                        writer.WriteLine(line);
                    }
                }

                _log.Debug(String.Format("Successfully exported {0} {1}.", targetData.Rows.Count, (targetData.Rows.Count > 1 ? "rows" : "row")));
            }

            #region Value Process Selection

            /// <summary>
            /// Throws on an unknown id, so a typo in a field's ValueProcessor list stops the export
            /// of that table.
            /// </summary>
            private static ValueProcessor SelectValueProcessor(string valueProcessorId,
                Dictionary<string, ValueProcessor> valueProcessorLut)
            {
                if (valueProcessorId == null)
                    throw new ArgumentNullException(nameof(valueProcessorId));

                ValueProcessor valueProcessor;
                if (!valueProcessorLut.TryGetValue(valueProcessorId, out valueProcessor))
                    throw new ArgumentException(
                        "No such ID exist within all definition of value processors: " + valueProcessorId,
                        nameof(valueProcessorId));

                return valueProcessor;
            }
            
            private static string ProcessValue(string value, IEnumerable<ValueProcessor> valueProcessors)
            {
                // Processors run left to right, each receiving the previous output; with no chain
                // the raw value passes through unchanged.
                return valueProcessors != null ? valueProcessors.Aggregate(value, (v, vp) => vp.Process(v)) : value;
            }

            #endregion

            /// <summary>
            /// Embedded quotes are doubled, so 5" disk becomes "5"" disk".
            /// </summary>
            private static string FormatCsvField(string value)
            {
                if (value == null)
                    return String.Empty;

                return "\"" + value.Replace("\"", "\"\"") + "\"";
            }
        }
        

        /// <summary>
        /// Base type for a named, one-step string transformation created from a mapping entry's
        /// Type and Content.
        /// </summary>
        private abstract class ValueProcessor
        {
            public string Id { get; }

            public ValueProcessor(string id)
            {
                this.Id = id;
            }

            public abstract string Process(string value);
        }

        private class MapperValueProcessor : ValueProcessor
        {
            private readonly string _defaultValue;
            private readonly bool _nonMappedPassThrough;
            private readonly Dictionary<string, string> _mapping;

            public MapperValueProcessor(string id, string content) : base(id)
            {
                // Content is itself a JSON string holding the mapping options, deserialized a
                // second time here.
                var mapper = content.DeserializeFromJson<MapperContent>();
                // Matching is case-insensitive under the invariant culture unless CaseSensitive is
                // true.
                _mapping = mapper.CaseSensitive.GetValueOrDefault(false) ?
                    new Dictionary<string, string>() :
                    new Dictionary<string, string>(StringComparer.InvariantCultureIgnoreCase);
                
                _nonMappedPassThrough = mapper.NonMappedPassThrough.GetValueOrDefault(false);
                _defaultValue = mapper.Default;
                if (mapper.Mappings != null)
                {
                    foreach (MapperContent.Mapping mapping in mapper.Mappings)
                    {
                        // Dictionary.Add throws when two mappings share a From value, which also
                        // covers values differing only by case when matching is case-insensitive.
                        _mapping.Add(mapping.From, mapping.To);
                    }
                }
            }

            public override string Process(string value)
            {
                string newValue;
                if (value != null && _mapping.TryGetValue(value, out newValue))
                    return newValue;

                // Unmapped values pass through only when NonMappedPassThrough is true and the
                // value is non-null; otherwise Default is returned. For example, with pass-through
                // off and Default "X", both "Z" and null become "X".
                return _nonMappedPassThrough && value != null ? value : _defaultValue;
            }


            [DataContract]
            private class MapperContent
            {
                [DataMember]
                public bool? CaseSensitive { get; private set; }
                
                [DataMember]
                public bool? NonMappedPassThrough { get; private set; }

                [DataMember]
                public string Default { get; private set; }
                
                [DataMember]
                public List<Mapping> Mappings { get; private set; }

                [DataContract]
                public class Mapping
                {
                    [DataMember]
                    public string From { get; private set; }
                    
                    [DataMember]
                    public string To { get; private set; }
                }
            }
        }

        private class DateTimeFormatterValueProcessor : ValueProcessor
        {
            private readonly FormatterContent _formatter;

            public DateTimeFormatterValueProcessor(string id, string content) : base(id)
            {
                _formatter = content.DeserializeFromJson<FormatterContent>();
            }

            public override string Process(string value)
            {
                DateTime date;
                // Parses with the current culture; an empty, null or unparsable input yields
                // Default instead of throwing.
                return !String.IsNullOrEmpty(value) && DateTime.TryParse(value, out date) ?
                    date.ToString(_formatter.Format) : _formatter.Default;
            }
            
            [DataContract]
            private class FormatterContent
            {
                [DataMember]
                public string Format { get; private set; }
                
                [DataMember]
                public string Default { get; private set; }
            }
        }

        /// <summary>
        /// Ignores its input and always returns the configured Content, so it fills columns that
        /// have no source field.
        /// </summary>
        private class ConstantValueProcessor : ValueProcessor
        {
            private readonly string _value;

            public ConstantValueProcessor(string id, string content) : base(id)
            {
                _value = content;
            }

            public override string Process(string value)
            {
                return _value;
            }
        }
        
        /// <summary>
        /// Replaces only null with the constant; an empty string is kept.
        /// </summary>
        private class NullValueProcessor : ConstantValueProcessor
        {
            public NullValueProcessor(string id, string content) : base(id, content)
            {
            }

            public override string Process(string value)
            {
                return value ?? base.Process(value);
            }
        }
        
        /// <summary>
        /// Replaces both null and empty strings with the constant.
        /// </summary>
        private class NullOrEmptyValueProcessor : ConstantValueProcessor
        {
            public NullOrEmptyValueProcessor(string id, string content) : base(id, content)
            {
            }

            public override string Process(string value)
            {
                return String.IsNullOrEmpty(value) ? base.Process(value) : value;
            }
        }

        #endregion

        #region Mapping Info

        /// <summary>
        /// Shape of the mapping file: Modules (Id, FilenameFormat, Fields) and ValueProcessors (Id,
        /// Type, Content).
        /// </summary>
        [DataContract]
        private class HRISMappingInfo
        {
            [DataMember]
            public List<ModuleInfo> Modules { get; private set; }
            
            [DataMember]
            public List<ValueProcessor> ValueProcessors { get; private set; }

            [DataContract]
            public class ModuleInfo
            {
                [DataMember]
                public string Id { get; private set; }
                
                [DataMember]
                public string FilenameFormat { get; private set; }
                
                [DataMember]
                public List<FieldInfo> Fields { get; private set; }
            }

            [DataContract]
            public class FieldInfo
            {
                [DataMember]
                public string SrcField { get; private set; }
                
                [DataMember]
                public string ValueProcessor { get; private set; }
            }
            
            /// <summary>
            /// This nested ValueProcessor is the JSON description of a processor, not the abstract
            /// ValueProcessor class. Within HRISMappingInfo the name refers to this nested type.
            /// </summary>
            [DataContract]
            public class ValueProcessor
            {
                [DataMember]
                public string Id { get; private set; }
                
                [DataMember]
                public string Type { get; private set; }
                
                [DataMember]
                public string Content { get; private set; }
            }
        }
        #endregion
    }
}
