/*
 * Reads localized message strings from per-locale XML files in one directory and caches each
 * loaded document under its lower-cased locale. GetMessage gets the locale's document from
 * GetResource, selects the element under /resources named by the key, and returns its text. The
 * params overloads then pass that text through String.Format. GetResource falls back from a
 * missing "xx-YY" file to "xx", then to "default", and throws if the default cannot be loaded.
 * Overloads without a CultureInfo use the current culture.
 */
using System;
using System.Globalization;
using System.Xml;
using System.Collections;
using AlvoVex.Common.Exceptions;

namespace AlvoVex.Common
{
    public class ResourceBundle
    {
        private const string DEFAULT_FILENAME = "default.xml";


        /// <summary>
        /// Maps lower-cased locale strings to loaded documents; only successful loads are stored.
        /// </summary>
        private Hashtable objResources;
        private string sResourcePath;


        public ResourceBundle(string localeDirectoryPath)
        {
            try
            {
                this.objResources = new Hashtable();
                // Ensures a trailing backslash so LoadResource can append the file name directly,
                // e.g. "res" becomes "res\" and locale "fr-CA" loads "res\fr-CA.xml".
                this.sResourcePath = (localeDirectoryPath.EndsWith(@"\")) ? localeDirectoryPath : localeDirectoryPath + @"\";

            } 
            catch (Exception err)
            {
                throw new  ResourceBundleLoadingException("Error loading Resources.", err);
            }

        }

        public string ResourcePath
        {
            get { return this.sResourcePath;  }
            // Stores the value as given, without the backslash normalization done by the
            // constructor.
            set { this.sResourcePath = value; }
        }

        //Key s here when stored to the hashtable as to be transformed to lower case.
        public string GetMessage(string key, CultureInfo locale)
        {
            XmlDocument objResource  = this.GetResource(locale.ToString());
            // The key becomes part of an XPath expression, so "a/b" selects a nested element; only
            // the first match is used.
            XmlNode objMessageNode   = objResource.SelectSingleNode("/resources/" + key);
        
            if (objMessageNode == null) 
            {
                throw new MessageNotFoundException("Message with key \"" + key + "\" not found in resource bundle of locale \"" + locale.ToString() + "\"");
            }

            return objMessageNode.InnerText;
        }

        public string GetMessage(string key)
        {
            return this.GetMessage(key, CultureInfo.CurrentCulture);
        }

        public string GetMessageWithParams(string key, CultureInfo locale, params object[] args)
        {
            string message = this.GetMessage(key, locale);
            // Fills placeholders from args, e.g. "Item {0}" with 5 gives "Item 5".
            return String.Format(message, args);
        }

        public string GetMessageWithParams(string key, params object[] args)
        {
            return this.GetMessageWithParams(key, CultureInfo.CurrentCulture, args);        
        }

        protected XmlDocument LoadResource(string locale) 
        {
            try
            {
                XmlDocument xmldoc = new XmlDocument();
                // External resources such as DTDs are not fetched while loading.
                xmldoc.XmlResolver = null;
   
                xmldoc.Load(this.ResourcePath + locale + ".xml");
                return xmldoc;
            }
            catch 
            {
                return null;
            }
        }

        /// <summary>
        /// Function returns the unique instance of a resource for a given locale.
        /// Locale has this structure: 'en-US','fr-CA', or 'hr'.
        /// This function treats case insensitive locales.
        /// </summary>
        protected XmlDocument GetResource(string locale) 
        {

            // Lower-casing lets "en-US" and "EN-us" share one cache entry.
            if (this.objResources.Contains(TransformKey(locale)))
            {
                return (XmlDocument)this.objResources[TransformKey(locale)];
            }
            else
            {
                XmlDocument objResource = this.LoadResource(locale);
                if (objResource != null)
                {
                    this.objResources.Add(TransformKey(locale), objResource);
                    return objResource;
                }
                else
                {
                    if (locale != "default")
                    {
                        string[] locales = locale.Split('-');
                        // Only two-part locales retry with their language part. For example,
                        // "fr-CA" tries "fr", which itself falls back to "default" if missing.
                        // Other shapes go straight to the default.
                        if (locales.Length == 2)
                        {
                            return this.GetResource(locales[0]);
                        }

                        objResource = this.GetResource("default");
                        // Null here means the recursive call for "default" could not load its
                        // file.
                        if (objResource == null)
                        {
                            throw new ResourceBundleLoadingException("Error loading Resources. Either \"" + ResourceBundle.DEFAULT_FILENAME + "\" file doesn't exist or the parameter \"localeDirectoryPath\" (" + this.sResourcePath + ") is invalid." );    
                        }
                        return objResource;
                    }
                    else
                    {
                        // Ends the recursion when the default file itself is missing.
                        return null;
                    }
                }
  
          }

        }

        private string TransformKey(string locale)
        {
            return locale.ToLower();
        }   
     
    }
}
