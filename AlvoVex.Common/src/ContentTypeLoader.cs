/*
 * Maps file extensions to MIME content types read from a mimetypes.xml file beside the executing
 * assembly. The private constructor fills the table, Instance creates the single loader on first
 * access, and GetContentType answers lookups, falling back to application/octet-stream when
 * nothing matches.
 */
namespace AlvoVex.Common
{
    using System;
    using System.Collections;
    using System.Configuration;
    using System.Reflection;
    using System.Xml;
    using System.Xml.XPath;

    public class ContentTypeLoader
    {
        private const string GENERIC_CONTENT_TYPE = "application/octet-stream";

        private static ContentTypeLoader instance;

        private IDictionary contentTypeDictionary;

        private ContentTypeLoader()
        {
            this.contentTypeDictionary = new Hashtable();

            try
            {
                XmlDocument xmldoc = new XmlDocument();
                xmldoc.XmlResolver = null;

                string codeBase = Assembly.GetExecutingAssembly().CodeBase;
                string mimetypesXmlName = codeBase.Substring(0, codeBase.LastIndexOf("/") + 1) + "mimetypes.xml";

                Uri uriMimetypes = new Uri(mimetypesXmlName);

                xmldoc.Load(uriMimetypes.AbsolutePath);

                XPathNodeIterator nodeIter = (xmldoc as IXPathNavigable).CreateNavigator().Select("//mimetypes/mimetype");

                while (nodeIter.MoveNext())
                {
                    string s = nodeIter.Current.GetAttribute("extension", "").ToLower();
                    string ct = nodeIter.Current.GetAttribute("value", "");

                    // Keys are lowercased so lookups ignore case, and a repeated extension
                    // overwrites the earlier value.
                    contentTypeDictionary[s] = ct;
                }
            }
            catch (Exception e)
            {
                // Any failure in locating, loading or reading the file becomes a
                // ConfigurationException with the original as inner exception.
                throw new ConfigurationException("O arquivo \"mimetypes.xml\" pode não existir, ou possui valores inválidos, ou possui elementos mal-formados.", e);
            }
        }

        public static ContentTypeLoader Instance
        {
            get
            {
                if (instance == null)
                {
                    instance = new ContentTypeLoader();
                }

                return instance;
            }
        }

        public string GetContentType(string fileExtension)
        {
            // Leading dots are stripped and case folded, so ".PDF" finds the key "pdf"; a missing
            // key yields null, which fails the string test.
            if (this.contentTypeDictionary[fileExtension.TrimStart('.').ToLower()] is string)
            {
                return (string)this.contentTypeDictionary[fileExtension.TrimStart('.').ToLower()];
            }

            return GENERIC_CONTENT_TYPE;
        }
    }
}
