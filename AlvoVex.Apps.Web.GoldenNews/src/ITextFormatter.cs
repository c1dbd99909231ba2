/*
 * Contract for formatting text and reporting its referenced image keys and sizes.
 */
using System.Drawing;
using System.Collections;

namespace AlvoVex.Apps.Web.GoldenNews
{
	public interface ITextFormatter
	{
		string Format();
		IEnumerable GetReferencedImagesKeys();
		System.Drawing.Size GetReferencedImageSize(string  imageKey);
	}
}
