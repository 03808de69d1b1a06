/*
 * Describes the inputs an exporter asks for through GetRequiredParameters. Each parameter holds a
 * typed value and exposes it as a string through Value, converting in both directions. The string
 * subclasses add hints for choosing a value, such as option lists, file filters, a default file
 * name or a folder description.
 */
using System;
using System.Collections.Generic;
using AccessDataConverter.Helpers;

namespace AccessDataConverter.Core
{
    public class TypedParameter<T> : IParameter
    {
        public string Key { get; }
        public string Name { get; set; }
        /// <summary>
        /// Reading formats TypedValue, and writing parses the string and replaces TypedValue, so no
        /// separate string is stored.
        /// </summary>
        public string Value { get => ConvertTypedToString(TypedValue); set => TypedValue = ConvertStringToTyped(value); }
        public T TypedValue { get; set; }

        public TypedParameter(string key)
        {
            Key = key;
            // Name starts equal to the key until a caller sets a display name.
            Name = key;
        }

        public virtual string ConvertTypedToString(T typedValue)
        {
            return typedValue?.ToString();
        }

        public virtual T ConvertStringToTyped(string strValue)
        {
            // Convert.ChangeType turns e.g. "12" into 12 for an int parameter; unparsable text
            // throws, and a null string gives null only when T is a reference type.
            return (T)Convert.ChangeType(strValue, typeof(T));
        }
    }

    public class StringParameter : TypedParameter<string>, IParameter
    {
        public StringParameter(string key) : base(key)
        {
        }
    }

    public class ComboListParameter : TypedParameter<string>, IParameter
    {
        public List<Option> Options { get; set; } = new List<Option>();

        public ComboListParameter(string key) : base(key)
        {
        }

        /// <summary>
        /// Uses the value as its own display text, and returning this lets calls be chained.
        /// </summary>
        public ComboListParameter AddItem(string value)
        {
            return AddItem(value, value);
        }

        public ComboListParameter AddItem(string displayText, string value)
        {
            Options.Add(new Option(displayText, value));
            return this;
        }

        public class Option
        {
            public string DisplayText { get; set; }
            public string Value { get; set; }

            public Option(string value) : this(value, value) { }
            public Option(string displayText, string value)
            {
                DisplayText = displayText;
                Value = value;
            }
        }
    }

    public class OpenFileParameter : TypedParameter<string>, IParameter
    {
        public string FileFilters { get; set; }

        public OpenFileParameter(string key) : base(key)
        {
        }
    }

    public class SaveFileParameter : TypedParameter<string>, IParameter
    {
        public string FileFilters { get; set; }
        public string DefaultFileName { get; set; }
        public bool OverwritePrompt { get; set; }

        public SaveFileParameter(string key) : base(key)
        {
        }
    }

    public class FolderBrowserParameter : TypedParameter<string>, IParameter
    {
        public string Description { get; set; }

        public FolderBrowserParameter(string key) : base(key)
        {
        }
    }
}
