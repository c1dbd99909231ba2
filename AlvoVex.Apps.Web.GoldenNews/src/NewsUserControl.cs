/*
 * Base for the news user controls. It exposes portal-supplied values as properties that fetch from
 * the base GetObject by one of the key constants on first read and then keep the result, and it
 * adds a page-count helper for paged grids.
 */
namespace AlvoVex.Apps.Web.GoldenNews {
	using AlvoVex.GoldenNews;
	using System.Web.UI;
	using AlvoVex.Common;
	using AlvoVex.GoldenControls.Web.UI;
	using System.Collections;
	
	/// <summary>
	///		Summary description for NewsUserControl.
	///	</summary>
	public class NewsUserControl : AlvoVex.GoldenPortal.Web.UI.ApplicationUserControl {

		/// <summary>
		/// -1 means not fetched yet; IsAdmin stores true as 1 and false as 0 so that the mark stays
		/// free.
		/// </summary>
		private int iThumbnailSize = -1;
		private int iIsAdmin = -1;
		
		public const string NEWS_EDIT_PREVIEW_CONTROL_URL_KEY = "NewsEditPreviewControlURL";
		public const string PREVIEW_CONTROL_URL_KEY = "PreviewControlURL";
		public const string THUMBNAIL_SIZE_KEY = "ThumbnailSize";
		public const string IS_ADMIN_KEY = "IsAdmin";
		public const string APPLICATION_KEY = "Application";
		public const string APP_NAME_KEY = "AppName";

		private Application objApplication;
		private string sPreviewControlURL;
		private string sAppName;
		private string sNewsEditPreviewControlURL;

		public Application Application {
			get {
				// Null marks a value not yet fetched, here and in the string getters, so a missing
				// or wrongly typed value is looked up again on every read.
				if( objApplication == null ) {
					objApplication = GetObject(APPLICATION_KEY) as Application;
				}
				return objApplication;
			}
		}

		public int ThumbnailSize {
			get {
				if( iThumbnailSize == -1 ) {
				    iThumbnailSize = (int) GetObject( THUMBNAIL_SIZE_KEY );
				}
				return iThumbnailSize;
			}	
		}

		public string PreviewControlURL {
			get { 
				if (sPreviewControlURL == null) {
					sPreviewControlURL = GetObject(PREVIEW_CONTROL_URL_KEY) as string;
				}

				return sPreviewControlURL;
			}
		}

		public string AppName {
			get { 
				if (sAppName == null) {
					sAppName = GetObject(APP_NAME_KEY) as string;
				}
				return sAppName;
			}
		}

		public bool IsAdmin {
			get { 
				if( iIsAdmin == -1 ) {
					iIsAdmin = (bool) GetObject( IS_ADMIN_KEY ) ? 1 : 0;
				}
				return iIsAdmin == 1;
			}
		}
	

		public string NewsEditPreviewControlURL {
			get { 
				if ( sNewsEditPreviewControlURL == null ) {
					sNewsEditPreviewControlURL = GetObject(NEWS_EDIT_PREVIEW_CONTROL_URL_KEY) as string;
				}
				return sNewsEditPreviewControlURL;
			}
		}

		protected int GetCurrentPageCount(ICollection objCollection, int iPageSize) {
			
			// Ceiling division: 25 items at 10 per page give 2 plus 1 for the remainder, so 3
			// pages; 20 give 2; an empty collection gives 0.
			return (objCollection.Count / iPageSize) + (objCollection.Count % iPageSize > 0 ? 1 : 0);
		}
	}
	
}
