/*
 * Works out how big a scrollable panel's content is and then lays out the panel with its scroll
 * bars. ComputeContentSize runs first and produces a content size. LayoutControls takes that size
 * and decides which bars are needed. It sizes and clamps both bars and moves the inner panel by
 * the current scroll offsets. GetControlVisible reads a child's visibility from its native window
 * style, with the managed property as a fallback.
 */
#region Using Directives

using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;
using System.Runtime.InteropServices;

#endregion

namespace Renvaren.Controls.CommonControls
{
	internal static class TouchPanelHelper
	{
		/// <summary>
		/// Win32 index that makes GetWindowLong return the window style bits.
		/// </summary>
		private const int GWL_STYLE = -16;
		private const int WS_VISIBLE = 0x10000000;

		/// <summary>
		/// Windows CE entry point. The desktop import below is chosen at run time by platform.
		/// </summary>
		[DllImport("coredll.dll", EntryPoint = "GetWindowLong", CharSet = CharSet.Unicode)]
		static extern private int GetWindowLongCE(IntPtr hWnd, int nIndex);

		[DllImport("user32.dll", EntryPoint = "GetWindowLong", CharSet = CharSet.Unicode)]
		static extern private int GetWindowLongDSK(IntPtr hWnd, int nIndex);

		/// <summary>
		/// Content size is the auto-scroll minimum, grown to the far edges of the visible children,
		/// plus the margin. If the control has no readable AutoScroll property, or it is false, the
		/// display rectangle's size is used as is.
		/// </summary>
		public static void ComputeContentSize(Control control, Control panel, Rectangle displayRectangle, Size autoScrollMinSize, Size autoScrollMargin, ref Size contentSize, object host)
		{
			PropertyDescriptor prop = System.ComponentModel.TypeDescriptor.GetProperties(control)["AutoScroll"];
			if (prop == null || !(bool)prop.GetValue(control))
			{
				contentSize = displayRectangle.Size;
				return;
			}

			Size cSize = autoScrollMinSize;

			foreach (Control c in panel.Controls)
			{
				bool visible = false;
				if (c is ISupportVisible)
					visible = ((ISupportVisible)c).Visible;
				else
					visible = TouchPanelHelper.GetControlVisible(c);
                if ((control.Site != null && control.Site.DesignMode) || visible == true)
				{
					// A child extends the width only when it is not right-anchored and is docked
					// None or Left. A child extends the height only when it is not bottom-anchored
					// and is docked None or Top. Children that stretch with the panel therefore
					// cannot push it wider.
					bool right = ((c.Anchor & System.Windows.Forms.AnchorStyles.Right) != System.Windows.Forms.AnchorStyles.Right) && (c.Dock == DockStyle.None || c.Dock == DockStyle.Left);
					bool left = ((c.Anchor & System.Windows.Forms.AnchorStyles.Bottom) != System.Windows.Forms.AnchorStyles.Bottom) && (c.Dock == DockStyle.None || c.Dock == DockStyle.Top);

					Rectangle bounds = c.Bounds;
					if (right && bounds.Right > cSize.Width) cSize.Width = bounds.Right;
					if (left && bounds.Bottom > cSize.Height) cSize.Height = bounds.Bottom;
				}
			}

			cSize = new Size(cSize.Width + autoScrollMargin.Width, cSize.Height + autoScrollMargin.Height);
			contentSize = cSize;
		}

		/// <summary>
		/// Returns how far the laid-out content, plus any visible bar thickness, overruns the
		/// client area. For example, content 500 wide in a 300-wide client with no vertical bar
		/// gives a width of 200.
		/// </summary>
		internal static Size LayoutControls(Control control, Size contentSize, HScrollBarProperties hScrollBar,
			VScrollBarProperties vScrollBar, Control panel, Control dummyPanel)
		{
			if (control == null) return Size.Empty;

			bool hz = false, vt = false;
			Size cSize = contentSize, pSize = control.ClientSize;

			if (!hScrollBar.Enabled)
				cSize.Width = pSize.Width;
			if (!vScrollBar.Enabled)
				cSize.Height = pSize.Height;

			if (cSize.Width > pSize.Width)
				hz = hScrollBar.Enabled;

			// Height is checked against the client height minus the horizontal bar, but only if
			// that bar is on. Content that fits is stretched to fill the space.
			if (cSize.Height <= pSize.Height - (hz && hScrollBar.Show ? hScrollBar.Height : 0))
				cSize.Height = pSize.Height - (hz && hScrollBar.Show ? hScrollBar.Height : 0);
			else
				vt = vScrollBar.Enabled;

			// A vertical bar takes up width, so content that fit before may now overflow. This
			// line checks horizontal need again.
			if (vt && vScrollBar.Show && !hz && cSize.Width > pSize.Width - vScrollBar.Width)
				hz = hScrollBar.Enabled;

			if (cSize.Width <= pSize.Width - (vt && vScrollBar.Show ? vScrollBar.Width : 0))
				cSize.Width = pSize.Width - (vt && vScrollBar.Show ? vScrollBar.Width : 0);

			bool hzVisible = hz && hScrollBar.Show;
			bool vtVisible = vt && vScrollBar.Show;

			vScrollBar.AllowScroll = vt;
			if (vt)
			{
				vScrollBar.SuspendLayout();
				vScrollBar.Bounds = new Rectangle(pSize.Width - vScrollBar.Width, 0, vScrollBar.Width,
					control.ClientSize.Height - (hzVisible ? hScrollBar.Height : 0));
				vScrollBar.Minimum = 0;
				// Example: content 500 high, client 200, visible horizontal bar 16. Maximum is 515
				// and LargeChange is 200. The highest value is then 316, which equals 500 minus
				// the 184-pixel viewport.
				vScrollBar.Maximum = cSize.Height - 1 + (hzVisible ? hScrollBar.Height : 0);
				vScrollBar.LargeChange = pSize.Height;
				vScrollBar.SmallChange = vScrollBar.SmallChange; // revalidate

				int max = vScrollBar.Maximum - vScrollBar.LargeChange + 1;
				if (max < 0) max = 0;
				if (vScrollBar.Value > max) vScrollBar.Value = max;
				vScrollBar.Visible = vtVisible;
				vScrollBar.ResumeLayout();
			}
			else
			{
				vScrollBar.Visible = false;
				vScrollBar.Value = 0;
				vScrollBar.Maximum = 0;
			}

			hScrollBar.AllowScroll = hz;
			if (hz)
			{
				hScrollBar.SuspendLayout();
				hScrollBar.Bounds = new Rectangle(0, pSize.Height - hScrollBar.Height,
					pSize.Width - (vtVisible ? vScrollBar.Width : 0), hScrollBar.Height);
				hScrollBar.Minimum = 0;
				hScrollBar.Maximum = cSize.Width - 1 + (vtVisible ? vScrollBar.Width : 0);
				hScrollBar.LargeChange = pSize.Width;
				hScrollBar.SmallChange = hScrollBar.SmallChange; // revalidate

				int max = hScrollBar.Maximum - hScrollBar.LargeChange + 1;
				if (max < 0) max = 0;
				if (hScrollBar.Value > max) hScrollBar.Value = max;
				hScrollBar.Visible = hzVisible;
				hScrollBar.ResumeLayout();
			}
			else
			{
				hScrollBar.Visible = false;
				hScrollBar.Value = 0;
				hScrollBar.Maximum = 0;
			}

			// When both bars show, the dummy panel covers the square corner between them.
			if (hzVisible && vtVisible)
			{
				dummyPanel.Bounds = new Rectangle(control.ClientSize.Width - vScrollBar.Width,
					control.ClientSize.Height - hScrollBar.Height, vScrollBar.Width, hScrollBar.Height);
				dummyPanel.Visible = true;
			}
			else
			{
				dummyPanel.Visible = false;
			}

			// Negative offsets move the content so that the scrolled part lines up with the
			// client's origin.
			panel.Bounds = new Rectangle(-hScrollBar.Value, -vScrollBar.Value, cSize.Width, cSize.Height);
			System.Reflection.MethodInfo inv = panel.GetType().GetMethod("InvalidateBackground");
			if (inv != null)
			{
				inv.Invoke(panel, new object[] { true });
			}
			else
				panel.Invalidate();

			return new Size(cSize.Width + (vtVisible ? vScrollBar.Width : 0) - pSize.Width
				, cSize.Height + (hzVisible ? hScrollBar.Height : 0) - pSize.Height);
		}

		/// <summary>
		/// Reads the window's own WS_VISIBLE bit instead of the managed Visible property. If the
		/// native call throws, it falls back to Visible.
		/// </summary>
		internal static bool GetControlVisible(Control c)
		{
			if (c == null) return false;
			bool result = false;
			try
			{
				int style = 0;
				if (Environment.OSVersion.Platform == PlatformID.WinCE)
					style = GetWindowLongCE(c.Handle, GWL_STYLE);
				else
					style = GetWindowLongDSK(c.Handle, GWL_STYLE);
				result = (style & WS_VISIBLE) == WS_VISIBLE;
			}
			catch
			{
				result = c.Visible;
			}
			return result;
		}
	}
}
