namespace Golden
{
	using System;
	using System.Runtime.InteropServices;

	/// <summary>The template's events as the event provider adds and removes them.</summary>
	public interface __Template_Event
	{
		void add_Value(__Template_ValueEventHandler handler);
		void remove_Value(__Template_ValueEventHandler handler);
	}

	public delegate void __Template_ValueEventHandler(string p0, ref string p1);

	/// <summary>One advised sink; hands the Value event on to its delegate.</summary>
	[ClassInterface(ClassInterfaceType.None)]
	public sealed class __Template_SinkHelper
	{
		public int m_dwCookie;
		public __Template_ValueEventHandler m_ValueDelegate;

		internal __Template_SinkHelper()
		{
		}

		public void Value(string p0, ref string p1)
		{
			if (m_ValueDelegate != null)
				m_ValueDelegate(p0, ref p1);
		}
	}

	/// <summary>A web request as a Golden application reads it.</summary>
	public interface Request
	{
		string this[string sName] { get; }
		GalmeNex.request LBRequest { get; }
	}

	/// <summary>What a Golden application answers.</summary>
	public interface Response
	{
		string Buffer { get; set; }
		object BinaryBuffer { get; set; }
		object Headers { get; }
		string ContentType { get; set; }
		string RedirectUrl { get; set; }
		void WriteLine(string sLine);
	}

	/// <summary>An element of a keyed collection.</summary>
	public interface _GenericElement
	{
		string get_key();
	}

	public interface Layout
	{
		string Body_Bc { get; }
	}

	public interface Gif
	{
		Array RedefinePallete(ref Array arrGif, string sFirstColor, string sLastColor);
	}

	public interface Pallete
	{
		string Build(ref int nItemPerColor, string sFirstColor, string sLastColor);
	}
}
