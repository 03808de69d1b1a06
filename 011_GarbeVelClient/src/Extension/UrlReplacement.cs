/*
 * Rewrites URLs with From/To text substitutions that are read as JSON from the IpmUrlTransform app
 * setting and kept after the first read.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using Newtonsoft.Json;

namespace GarbeVel.Client.Extension
{
    public static class UrlReplacement
    {

        private class Replace
        {
            public string From { get; set; }
            public string To { get; set; }
        }

        /// <summary>
        /// Stays null when the setting is missing or empty, so the setting is read again on each
        /// access until it holds a value.
        /// </summary>
        private static List<Replace> _replaceList = null;
        private static List<Replace> replaceList
        {
            get
            {
                if(_replaceList == null)
                {
                    try
                    {
                        string jsonData = ConfigurationManager.AppSettings["IpmUrlTransform"];
                        if (!string.IsNullOrEmpty(jsonData)) _replaceList = JsonConvert.DeserializeObject<List<Replace>>(jsonData);
                    }
                    catch
                    {
                        // Unparsable JSON leaves an empty list, so later calls stop reading the
                        // setting and change nothing.
                        _replaceList = new List<Replace>();
                    }
                }
                return _replaceList;
            }
        }

        public static string ReplaceURL(string stringURL)
        {
            try
            {
                // Pairs apply in list order, each on the previous output; e.g. From "a" To "b"
                // then From "b" To "c" turns "a" into "c".
                foreach(var item in replaceList)
                {
                    stringURL = stringURL.Replace(item.From, item.To);
                }
            }
            catch { }
            // A null list makes the foreach throw, and the catch then returns the URL unchanged; a
            // pair that fails partway returns it partly rewritten.
            return stringURL;
        }
    }
}
