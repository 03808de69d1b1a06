using Newtonsoft.Json;
using Newtonsoft.Json.Serialization;
using System;
using System.Collections;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using Access.SG.GST.JsonConverter.Models;
using Access.SG.GST.JsonConverter.Util;


namespace Access.SG.GST.JsonConverter
{
    [ComVisible(true)]
    [Guid("4F168858-0659-46DD-975D-076E45D8332F")]
    [ClassInterface(ClassInterfaceType.AutoDual)]
    [ProgId("Access.SG.GST.JsonConverter")]
    public class GstF5F8FormJsonConverter : IGstF5F8FormJsonConverter
    {
        /// <summary>
        /// Assigned in the constructor; every serialize call reads it, so camel-case names apply
        /// only where no explicit name is given.
        /// </summary>
        private readonly DefaultContractResolver _contractResolver = null;

        public string GstF5F8ToJsonString(GstF5F8Report gstF5F8Report)
        {
            // Numeric decimals are written as strings with two decimals through
            // FormatNumbersConverter, for example 12.5 becomes "12.50".
            return JsonConvert.SerializeObject(gstF5F8Report, new JsonSerializerSettings
            {
                ContractResolver = _contractResolver,
                Converters = new[] { new FormatNumbersConverter() }
            });

        }

        public string GstF5F8ToJsonFormattedString(GstF5F8Report gstF5F8Report)
        {
            return JsonConvert.SerializeObject(gstF5F8Report, new JsonSerializerSettings
            {
                Converters = new[] { new FormatNumbersConverter() },
                ContractResolver = _contractResolver,
                Formatting = Formatting.Indented
            });
        }

        public void GstF5F8ToJsonFormattedStringToFile(GstF5F8Report gstF5F8Report, string outputPath)
        {
            // Indented formatting is passed both as an argument and in the settings; either one
            // alone gives the same output.
            string writeStr = JsonConvert.SerializeObject(gstF5F8Report, Formatting.Indented, new JsonSerializerSettings
            {
                Converters = new[] { new FormatNumbersConverter() },
                ContractResolver = _contractResolver,
                Formatting = Formatting.Indented
            });
            // Overwrites any existing file at outputPath.
            File.WriteAllText(outputPath, writeStr);
        }

        public GstF5F8Report JsonToGstF5F8(string jsonF5F8)
        {
            // Create settings to set default value if value cannot be parsed. (When invalid  input is passed)
            JsonSerializerSettings settings = new JsonSerializerSettings();
            // Every parse error is swallowed, so a bad value leaves the property at its default
            // and the object is still returned; malformed input surfaces only through Validate,
            // never as an exception.
            settings.Error += (sender, args) =>
            {

                // Setting Handled flag records the message that there was a problem parsing but the Gst F5 F8 Report will get built with default value in property
                // and the object can be validated. The default value of the property will throw validation error as the value will be invalid to the validation expression
                args.ErrorContext.Handled = true;
            };
            // Returns null for empty input or a JSON null literal.
            return JsonConvert.DeserializeObject<GstF5F8Report>(jsonF5F8, settings);

        }

        public void ValidateToFile(GstF5F8Report gstF5F8Report, string outputPath)
        {
            var results = gstF5F8Report.Validate();

            // An empty result list is written as "[]", so a file is always produced even for a
            // valid report.
            File.WriteAllText(outputPath, JsonConvert.SerializeObject(results));
        }

        public ArrayList Validate(GstF5F8Report gstF5F8Report)
        {
            // A null report yields an empty list, which callers cannot tell apart from a valid
            // report; IsValid treats null as invalid instead.
            if (gstF5F8Report == null)
            {
                return new ArrayList();
            }
            return new ArrayList(gstF5F8Report.Validate());
        }

        public bool IsValid(GstF5F8Report gstF5F8Report)
        {
            if (gstF5F8Report == null)
            {
                return false;
            }
            var results = gstF5F8Report.Validate();
            if (results.Any())
            {
                return false;
            }
            return true;
        }

        public ArrayList ValidateString(string jsonF5F8)
        {
            // Create settings to set default value if value cannot be parsed. (When invalid  input is passed)
            JsonSerializerSettings settings = new JsonSerializerSettings();
            settings.Error += (sender, args) =>
            {
                // Setting Handled flag records the message that there was a problem parsing but the Gst F5 F8 Report will get built with default value in property
                // and the object can be validated. The default value of the property will throw validation error as the value will be invalid to the validation expression
                args.ErrorContext.Handled = true;
            };


            // Deserializing a plain null or empty string gives null, which is reported as no
            // errors.
            var gstF5f8Report = JsonConvert.DeserializeObject<GstF5F8Report>(jsonF5F8, settings);

            if (gstF5f8Report == null)
            {
                return new ArrayList();
            }

            return new ArrayList(gstF5f8Report.Validate());
        }

        public string ValidateFile(string absolutePath)
        {
            // Create settings to set default value if value cannot be parsed. (When invalid  input is passed)
            JsonSerializerSettings settings = new JsonSerializerSettings();
            settings.Error += (sender, args) =>
            {
                // Setting Handled flag records the message that there was a problem parsing but the Gst F5 F8 Report will get built with default value in property
                // and the object can be validated. The default value of the property will throw validation error as the value will be invalid to the validation expression

                args.ErrorContext.Handled = true;
            };

            // Null means the file is missing or holds no report, as distinct from "[]" for a valid
            // one.
            if (!File.Exists(absolutePath))
            {
                return null;
            }

            var gstF5f8Report = JsonConvert.DeserializeObject<GstF5F8Report>(File.ReadAllText(absolutePath), settings);

            if (gstF5f8Report == null)
            {
                return null;
            }

            var results = gstF5f8Report.Validate();

            return JsonConvert.SerializeObject(results);
        }


        public GstF5F8FormJsonConverter()
        {

            // OverrideSpecifiedNames false keeps names set by JsonProperty as written, so
            // "OVRRSChk" is not camel-cased.
            _contractResolver = new DefaultContractResolver
            {
                NamingStrategy = new CamelCaseNamingStrategy
                {
                    OverrideSpecifiedNames = false
                }
            };
        }


    }
}
