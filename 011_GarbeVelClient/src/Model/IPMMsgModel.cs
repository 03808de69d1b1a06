/*
 * Builds one feed message from an RSS item node, copying the text of its title, description, link
 * and category children and fingerprinting them.
 */
using GarbeVel.Client.Extension;
using System.Linq;
using System.Runtime.ConstrainedExecution;
using System.Text;
using System.Xml;

namespace GarbeVel.Client.Model
{
    public class IPMMsgModel
    {
        public string Title { get; set; }
        public string Description { get; set; }
        public string Link { get; set; }
        public string Category { get; set; }

        public string HashId { get; set; }

        public IPMMsgModel(XmlNode xmlItemNode)
        {
            XmlElement xmlElement;
            // A missing child leaves its property null; when names repeat, the first matching
            // child is used.
            if ((xmlElement = xmlItemNode["title"]) != null) Title = xmlElement.InnerText;
            if ((xmlElement = xmlItemNode["description"]) != null) Description = xmlElement.InnerText;
            if ((xmlElement = xmlItemNode["link"]) != null) Link = xmlElement.InnerText;
            if ((xmlElement = xmlItemNode["category"]) != null) Category = xmlElement.InnerText;

            // Hash input is Title, Category, Link, Description with empty ones skipped, so Title
            // "A" and Link "L" hash "A;L;".
            StringBuilder sb = new StringBuilder();
            if (!string.IsNullOrEmpty(Title)){ sb.Append(Title); sb.Append(";"); }
            if (!string.IsNullOrEmpty(Category)) { sb.Append(Category); sb.Append(";"); }
            if (!string.IsNullOrEmpty(Link)) { sb.Append(Link); sb.Append(";"); }
            if (!string.IsNullOrEmpty(Description)) { sb.Append(Description); sb.Append(";"); }

            HashId = HashIdGenerator.GetSha256Hash(sb.ToString());
        }
    }
}
