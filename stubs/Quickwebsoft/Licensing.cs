// Stand-in for the licensing of the Quickwebsoft event calendar, a third-party control that no
// registry serves. No licence key is valid here: SetLicense always refuses, and nothing passes it.
using System;
using System.ComponentModel;

namespace Quickwebsoft
{
	/// <summary>
	/// The licence a page declares by its serial.
	/// </summary>
	public class PageLicense
	{
		private string sLicenseSerial = "";

		public string LicenseSerial
		{
			get { return this.sLicenseSerial; }
			set { this.sLicenseSerial = value; }
		}
	}

	/// <summary>
	/// The licence settings of the calendar. SetLicense checks them and refuses them.
	/// </summary>
	public sealed class Licensing
	{
		private static string sLicenseFilename = "";
		private static string sLicenseTo = "";
		private static string sLicenseKey = "";
		private static PageLicense objPage = new PageLicense();

		private Licensing()
		{
		}

		public static string LicenseFilename
		{
			get { return sLicenseFilename; }
			set { sLicenseFilename = value; }
		}

		public static string LicenseTo
		{
			get { return sLicenseTo; }
			set { sLicenseTo = value; }
		}

		public static string LicenseKey
		{
			get { return sLicenseKey; }
			set { sLicenseKey = value; }
		}

		public static PageLicense Page
		{
			get { return objPage; }
		}

		/// <summary>
		/// Always throws: no key is valid in this stand-in.
		/// </summary>
		public static void SetLicense()
		{
			throw new LicenseException(typeof(Licensing), null, "EventCalendar: the licence key for '" + sLicenseTo + "' (" + sLicenseFilename + ") is not valid. The calendar is not licensed.");
		}
	}
}
