/*
 * Data contract describing a generic CSV import: an Id and Name, whether the file has a header,
 * extra names per column position, and per-target name mappings. UniversalDataImporter reads it to
 * name columns and add target-specific aliases. Every setter is private, so values come only from
 * deserialization or from the initializers.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace AccessDataConverter.DataImporters
{
    [DataContract()]
    public class UniversalDataImportProfile
    {

        /// <summary>
        /// Holds the extra names for the column at the same index in Fields. Fields[0] names column
        /// 0, and so on.
        /// </summary>
        [DataContract()]
        public class FieldInfo
        {
            [DataMember()]
            public List<string> Names { get; private set; } = new List<string>();
        }

        /// <summary>
        /// The Id is matched against the exporter's Id. If both maps are set, FieldMapByName is
        /// used and FieldMapByIndex is ignored.
        /// </summary>
        [DataContract()]
        public class TargetInfo
        {
            [DataMember()]
            public string Id { get; private set; }

            [DataMember()]
            public string Name { get; private set; }

            /// <summary>
            /// 只可以選一個
            /// </summary>
            [DataMember()]
            public List<FieldMapInfo> FieldMapByName { get; private set; }

            /// <summary>
            /// 只可以選一個
            /// </summary>
            [DataMember()]
            public List<List<string>> FieldMapByIndex { get; private set; }
        }

        /// <summary>
        /// From names an existing column by header text or alias, and each MapTo entry is added to
        /// that column as another name.
        /// </summary>
        [DataContract()]
        public class FieldMapInfo
        {
            [DataMember()]
            public string From { get; private set; }

            [DataMember()]
            public List<string> MapTo { get; private set; }
        }


        [DataMember()]
        public string Id { get; private set; }

        [DataMember()]
        public string Name { get; private set; }

        /// <summary>
        /// When true, the first CSV line supplies column names; when false, every line is data.
        /// </summary>
        [DataMember()]
        public bool HasHeader { get; private set; }

        [DataMember()]
        public List<FieldInfo> Fields
        {
            get
            {
                // If deserialization leaves the field null, the getter creates an empty list, so
                // readers never see null. The setter does the same for a null value.
                return this._fields ?? (this._fields = new List<FieldInfo>());
            }
            private set
            {
                this._fields = value ?? new List<FieldInfo>();
            }
        }
        private List<FieldInfo> _fields = new List<FieldInfo>();

        [DataMember()]
        public List<TargetInfo> Targets
        {
            get
            {
                return this._targets ?? (this._targets = new List<TargetInfo>());
            }
            private set
            {
                this._targets = value ?? new List<TargetInfo>();
            }
        }
        private List<TargetInfo> _targets = new List<TargetInfo>();

    }
}
