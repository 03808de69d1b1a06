/*
 * Runs one conversion from the command line: gathers settings from the arguments, builds the
 * importer and exporter lists, picks one of each, attaches loggers and pipes the import result
 * into the export. The exit code is 0 on success, 1 when the conversion throws, and 2 when either
 * plug-in is not found, after usage and every plug-in's parameters are printed.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using AccessDataConverter.Core;
using AccessDataConverter.DataImporters;
using AccessDataConverter.Helpers;

namespace AccessDataConverter
{
    /// <summary>
    /// Console start. Every "key=value" argument becomes a setting; Importer and Exporter pick the
    /// plug-ins by Id, one universal importer is made per "*.profile" file in the Profiles folder
    /// (default: Configs beside the program), and a logger factory's Id names the setting holding
    /// its config string, e.g. FileLogger=convert.log.
    /// </summary>
    public static class Program
    {
        public static int Main(string[] args)
        {
            Configurations configs = new Configurations();
            foreach (string arg in args.Where(a => a.Contains("=")))
            {
                // The key is cut at the first '=' so values may contain '=': Path=a=b sets Path to
                // a=b, and arguments with no '=' are skipped by the filter above.
                configs.SetValue(arg.Substring(0, arg.IndexOf('=')), arg.Substring(arg.IndexOf('=') + 1));
            }

            var asm = typeof(Program).Assembly;
            // Directory.GetFiles throws for a folder that does not exist, so the Profiles folder,
            // or Configs by default, must be present.
            string profileFolder = configs.GetValue("Profiles", Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Configs"));
            List<IDataImporter> importers = asm.LoadImplementedTypes<IDataImporter>(true)
                .Concat(Directory.GetFiles(profileFolder, "*.profile")
                    .Select(f => new UniversalDataImporter(File.ReadAllText(f).DeserializeFromJson<UniversalDataImportProfile>())))
                .ToList();
            List<IDataExporter> exporters = asm.LoadImplementedTypes<IDataExporter>(true).ToList();

            // FirstOrDefault takes the first Id match, so built-in importers win over
            // profile-based ones that reuse an Id.
            IDataImporter importer = importers.FirstOrDefault(i => i.Id == configs["Importer"]);
            IDataExporter exporter = exporters.FirstOrDefault(e => e.Id == configs["Exporter"]);
            if (importer == null || exporter == null)
            {
                Console.WriteLine("Usage: AccessDataConverter.exe Importer=<id> Exporter=<id> [FileLogger=<log file>] [Profiles=<folder>] <key>=<value>...");
                importers.ForEach(i => PrintParameters($"Importer {i.Id} ({i.Name}), for {i.TargetIds.Join(", ")}:", i.GetRequiredParameters()));
                exporters.ForEach(e => PrintParameters($"Exporter {e.Id} ({e.Name}):", e.GetRequiredParameters()));
                return 2;
            }

            Log log = new Log();
            // Only factories whose own Id setting HasValue are created, and that setting's value
            // is passed to Create.
            foreach (ILoggerFactory factory in asm.LoadImplementedTypes<ILoggerFactory>(true).Where(f => configs[f.Id].HasValue()))
            {
                log.AddLogger(factory.Create(configs[factory.Id]));
            }

            log.Info($"Converting: {importer.Id} ({importer.Name}) to {exporter.Id} ({exporter.Name})");
            try
            {
                ConversionContext context = new ConversionContext(configs, importer, exporter, log);
                // The exporter gets the importer's result directly, within the same context, so
                // both read the same settings and log.
                exporter.ExporData(context, importer.ImportData(context));
            }
            catch (Exception ex)
            {
                log.Error(ex.ToString());
                Console.Error.WriteLine("Conversion failed: " + ex.Message);
                // On a parameter error the chosen importer's and exporter's parameters are listed
                // together to show what to supply.
                if (ex is ParamValueException)
                {
                    PrintParameters("Parameters:", importer.GetRequiredParameters().Concat(exporter.GetRequiredParameters()));
                }
                return 1;
            }
            log.Info("Conversion done.");
            Console.WriteLine("Conversion done.");
            return 0;
        }

        private static void PrintParameters(string title, IEnumerable<IParameter> parameters)
        {
            Console.WriteLine(title);
            foreach (IParameter p in parameters) Console.WriteLine($"  {p.Key}=<{p.Name}>");
        }
    }
}
