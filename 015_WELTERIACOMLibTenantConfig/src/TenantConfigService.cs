/*
 * Exposes a COM class that VFP callers use to build request data and to turn JSON into objects
 * they can read. The writer and mapper methods pass straight through to one response factory held
 * by the instance. The JSON methods parse text into a JsonValue tree and convert it with
 * VfpDataMapper.MapFrom.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.InteropServices.ComTypes;
using WELTERIA.Client.VFP;
using WELTERIA.Core;

namespace WELTERIA.COMLib.TenantConfig
{
    [ComVisible(true)]
    [ClassInterface(ClassInterfaceType.None)]
    [ComSourceInterfaces(typeof(ITenantConfigServiceEvents))]
    [Guid("ADF67C92-633C-4203-8914-C4220DC49AFD")]
    [ProgId("WELTERIA.COMLib.TenantConfig.TenantConfigService")]
    public partial class TenantConfigService : ITenantConfigService
    {
        /// <summary>
        /// Each service instance creates its own factory, and CreateMapper, CreateObject and
        /// CreateList all delegate to it.
        /// </summary>
        private IVfpResponseFactory _responseFactory = new VfpResponseFactory();

        public IVfpEntityMapper CreateMapper(object[,] fieldStructure)
        {
            return (_responseFactory.CreateMapper(fieldStructure));
        }

        public IVfpObjectWriter CreateObject()
        {
            return (_responseFactory.CreateObject());
        }

        public IVfpListWriter CreateList()
        {
            return (_responseFactory.CreateList());
        }

        public object JsonDeserialize(string jsonString)
        {
            return (VfpDataMapper.MapFrom(
                    Core.Text.Json.JsonValueExtension.DeserializeToJsonValue(jsonString)));
        }

        /// <summary>
        /// Reads the whole file as text and then reuses JsonDeserialize, so a file and a string
        /// with the same JSON give the same mapped result.
        /// </summary>
        public object JsonDeserializeFromFile(string jsonFilepath)
        {
            return (JsonDeserialize(System.IO.File.ReadAllText(jsonFilepath)));
        }
    }
}
