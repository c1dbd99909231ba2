/*
 * Checks three shared helpers against data embedded in or copied beside the test assembly. The
 * first reads resources from the assembly by name, the second maps file extensions to MIME types,
 * and the third fills localized messages from a bundle directory, falling back when a culture has
 * no text.
 */
using System;
using System.Globalization;
using System.IO;
using System.Reflection;
using AlvoVex.Common;
using AlvoVex.Common.Exceptions;
using Xunit;

namespace AlvoVex.Tests
{
    public class CommonTests
    {
        /// <summary>
        /// The assembly whose embedded resources every lookup here reads.
        /// </summary>
        static readonly Assembly Tests = typeof(CommonTests).Assembly;

        [Fact]
        public void ResourceRetrieverReadsTextAndBinaryResources()
        {
            string text = ResourceRetriever.GetTextResource(Tests, "AlvoVex.Tests.default.xml");
            // The embedded text keeps its trailing newline, and the {0} placeholder comes back
            // unfilled.
            Assert.Contains("<greeting>Hello, {0}!</greeting>\n", text);
            Assert.Equal(File.ReadAllBytes(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "data", "sample.gif")),
                ResourceRetriever.GetBinaryResource(Tests, "AlvoVex.Tests.sample.gif"));
            // An unknown resource name yields an empty string instead of an exception.
            Assert.Equal("", ResourceRetriever.GetTextResource(Tests, "missing"));
        }

        [Fact]
        public void ContentTypeLoaderReadsMimetypesXmlBesideTheAssembly()
        {
            // The extension matches regardless of case. A string with no known extension gets the
            // generic binary type.
            Assert.Equal("application/pdf", ContentTypeLoader.Instance.GetContentType(".PDF"));
            Assert.Equal("application/octet-stream", ContentTypeLoader.Instance.GetContentType("unknown"));
        }

        [Fact]
        public void ResourceBundleFillsParametersAndFallsBackToLanguageThenDefault()
        {
            ResourceBundle bundle = new ResourceBundle(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "data", "bundle"));
            // pt-BR gets the Portuguese text, while fr-FR has no translation and receives the
            // default text.
            Assert.Equal("Olá, Ana!", bundle.GetMessageWithParams("greeting", new CultureInfo("pt-BR"), "Ana"));
            Assert.Equal("Hello, Ana!", bundle.GetMessageWithParams("greeting", new CultureInfo("fr-FR"), "Ana"));
            // A key found at no fallback level throws instead of returning empty text.
            Assert.Throws<MessageNotFoundException>(() => bundle.GetMessage("farewell", new CultureInfo("pt")));
        }
    }
}
