/*
 * Declares Win32 GDI and User32 entry points, together with a RECT struct for passing rectangles.
 * A device context from GetDC must be handed back with ReleaseDC, and GDI objects are selected
 * with SelectObject and freed with ExternalDeleteObject.
 */
using System;
using System.Runtime.InteropServices;

namespace AlvoVex.Web.UI.Web.UI.Design {
	public class NativeMethods {
		public NativeMethods() {
		}

		/// <summary>
		/// Stores edges, not width and height, in the left, top, right, bottom order of the Win32
		/// RECT that DrawText fills by ref.
		/// </summary>
		public struct RECT {
			public int left, top, right, bottom;

			public RECT(int left, int top, int right, int bottom) {
				this.left = left;
				this.top = top;
				this.right = right;
				this.bottom = bottom;
			}

			public RECT(System.Drawing.Rectangle r) {
				this.left = r.Left;
				this.top = r.Top;
				this.right = r.Right;
				this.bottom = r.Bottom;
			}

			/// <summary>
			/// Converts origin and extent to edges: (10, 20, 30, 40) gives left 10, top 20, right
			/// 40, bottom 60.
			/// </summary>
			public static RECT FromXYWH(int x, int y, int width, int height) {
				return new RECT(x, y, x + width, y + height);
			}

			public System.Drawing.Size Size {
				get {
					// Width and height are edge differences, so that RECT yields Size (30, 40)
					// again.
					return new System.Drawing.Size(right - left, bottom - top);
				}
			}
		}

        public const int DT_CALCRECT = 0x00000400;
        public const int WM_PAINT = 0x000F;
		/// <summary>
		/// Zero-pointer handle for calls that take no window or object; GetDC with it returns the
		/// screen's device context.
		/// </summary>
		public static HandleRef NullHandleRef = new HandleRef(null, IntPtr.Zero);
		
		[DllImport("Gdi32.dll", ExactSpelling=true, CharSet=CharSet.Auto)]
		public static extern IntPtr SelectObject(HandleRef hdc, HandleRef obj);
		
		/// <summary>
		/// With DT_CALCRECT in nFormat, DrawText only measures, widening or heightening lpRect to
		/// fit the text instead of drawing it.
		/// </summary>
		[DllImport("User32.dll", CharSet=System.Runtime.InteropServices.CharSet.Auto)]
		public static extern int DrawText(HandleRef hDC, string lpszString, int nCount, ref RECT lpRect, int nFormat);
				
		[DllImport("User32.dll", ExactSpelling=true, CharSet=System.Runtime.InteropServices.CharSet.Auto)]
		public static extern int ReleaseDC(HandleRef hWnd, HandleRef hDC);
		
		[DllImport("User32.dll", ExactSpelling=true, CharSet=System.Runtime.InteropServices.CharSet.Auto)]
		public static extern IntPtr GetDC(HandleRef hWnd);
		
		/// <summary>
		/// EntryPoint binds this managed name to the GDI DeleteObject function, which returns false
		/// on failure.
		/// </summary>
		[DllImport("Gdi32.dll", EntryPoint="DeleteObject", ExactSpelling=true, CharSet=System.Runtime.InteropServices.CharSet.Auto)]
		public static extern bool ExternalDeleteObject(HandleRef hObject);
	}
}
