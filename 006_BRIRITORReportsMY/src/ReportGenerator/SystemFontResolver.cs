using System.IO;
using System.Linq;
using PdfSharp.Fonts;

namespace BRIRITOR.Reports.MY.ReportGenerator
{
    /// <summary>
    /// PDFsharp finds no fonts by itself off Windows, and the form fields need one as soon as they
    /// are read. This resolver takes them from the machine's font folder (Debian's
    /// /usr/share/fonts) by file name: "Courier New" bold is looked for as CourierNew-Bold.ttf, and
    /// a family that isn't there falls back to DejaVu Sans. It is set when this assembly loads.
    /// </summary>
    internal class SystemFontResolver : IFontResolver
    {
        private const string FontFolder = "/usr/share/fonts";

        [System.Runtime.CompilerServices.ModuleInitializer]
        internal static void Register()
        {
            if (GlobalFontSettings.FontResolver == null)
                GlobalFontSettings.FontResolver = new SystemFontResolver();
        }

        public FontResolverInfo ResolveTypeface(string familyName, bool bold, bool italic)
        {
            string style = bold && italic ? "-BoldOblique" : bold ? "-Bold" : italic ? "-Oblique" : "";
            string file = Find(familyName.Replace(" ", "") + style) ?? Find("DejaVuSans" + style);
            return file != null ? new FontResolverInfo(file) : PlatformFontResolver.ResolveTypeface(familyName, bold, italic);
        }

        public byte[] GetFont(string faceName) => File.ReadAllBytes(faceName);

        private static string Find(string name) => Directory.Exists(FontFolder)
            ? Directory.EnumerateFiles(FontFolder, name + ".ttf", SearchOption.AllDirectories).FirstOrDefault()
            : null;
    }
}

namespace System.Runtime.CompilerServices
{
    /// <summary>Lets the compiler emit the module initializer above on net48.</summary>
    [AttributeUsage(AttributeTargets.Method)]
    internal sealed class ModuleInitializerAttribute : Attribute
    {
    }
}
