/*
 * Appends timestamped lines to a daily log file in a given folder, opening and closing the file on
 * each write.
 */
using System;
using System.ServiceProcess;
using System.IO;
using System.Timers;

namespace GoldenTrackAgent.Model
{
	/// <summary>
	/// Summary description for Log.
	/// </summary>
	public class GTLog
	{		

		private string m_sPathApp;
		private string m_sFileName;
			
		public GTLog(string sInitPath)
		{			
			this.m_sPathApp = sInitPath;
			
		}

		/// <summary>
		/// The file name is the year, a two-digit month and a two-digit day plus ".log", with month
		/// 3 written as "03". Each line starts with "[HH:mm]".
		/// </summary>
		public void write(string log)
		{			
			string sDay;			
			string sMonth;
			string sHour;			
			string sMinute;
			string sLog;

			StreamWriter objLog;	
			
			sMonth = (DateTime.Now.Month >= 10 ? "" : "0") + DateTime.Now.Month;						
			sDay = (DateTime.Now.Day >= 10 ? "" : "0") + DateTime.Now.Day;						

			// FileName is overwritten on every call, so it holds the file last written.
			FileName =	DateTime.Now.Year + "" +
						sMonth + ""  +
						sDay + ".log";
			
			sHour = (DateTime.Now.Hour < 10 ? "0" : "") + DateTime.Now.Hour;
			sMinute = (DateTime.Now.Minute < 10 ? "0" : "") + DateTime.Now.Minute;

			sLog = "[" + sHour + ":" + sMinute + "] " + log;

			// AppendText creates the file when it is absent, but the folder must already exist.
			objLog = File.AppendText(this.m_sPathApp + "/" + FileName);
			
			objLog.WriteLine(sLog);			
			objLog.Close();				
		}

		public string Path
		{
			get
			{
				return m_sPathApp;
			}

			set
			{
				m_sPathApp = value;
			}
		}

		public string FileName
		{
			get
			{
				return m_sFileName;
			}

			set
			{
				m_sFileName = value;
			}
		}
	}
}
