/*
 * Keeps a button's normal, pressed and disabled colors in step with the shared ColorsSet while
 * AutoColors is on. The constructor subscribes to the static CurrentColorSetChanged event and
 * Dispose removes that subscription. Each press also repaints at once and plays the beep.
 */
using System;
using System.Drawing;

using Renvaren.UIElements;

using AdvUIControls.Drawing;
using AdvUIControls.Media;

namespace AdvUIControls
{
	public class AdvUIButton : UIButton, IColorsSet
	{
		/// <summary>
		/// Defaults to false, so the constructor's initColors call changes nothing until AutoColors
		/// is set to true.
		/// </summary>
		private bool pAutoColors;

		public AdvUIButton() : base()
		{
			initColors();

			ColorsSet.CurrentColorSetChanged += new EventHandler(currentColorSetChanged);
		}

		public bool AutoColors
		{
			get
			{
				return pAutoColors;
			}
			set
			{
				pAutoColors = value;
				// Setting false leaves the colors as they are; it does not restore earlier ones.
				initColors();
			}
		}

		private void initColors()
		{
			if (pAutoColors)
			{
				this.BackColor = ColorsSet.ButtonBack;
				this.ForeColor = ColorsSet.ButtonForeColor;
				this.BackgroundGradient.StartColor = ColorsSet.ButtonBackGradientStart;
				this.BackgroundGradient.EndColor = ColorsSet.ButtonBackGradientEnd;
				this.PressedText.ForeColor = ColorsSet.ButtonPressedForeColor;
				this.PressedBackground.BackColor = ColorsSet.ButtonPressedBack;
				this.PressedBackground.Gradient.StartColor = ColorsSet.ButtonPressedBackGradientStart;
				this.PressedBackground.Gradient.EndColor = ColorsSet.ButtonPressedBackGradientEnd;
				this.DisabledBackground.BorderThickness = 0;
				this.DisabledForeColor = Color.DarkGray;
			}
		}

		protected override void OnForeColorChanged()
		{
			// While AutoColors is on, an outside foreground color is replaced by the set's, which
			// raises this method again and then stops.
			if (pAutoColors && this.ForeColor != ColorsSet.ButtonForeColor)
			{
				this.ForeColor = ColorsSet.ButtonForeColor;
			}
			base.OnForeColorChanged();
		}

		protected override void OnMouseDown(UIMouseEventArgs e)
		{
			base.OnMouseDown(e);
			Update();
			Beeper.Instance.Play();
		}

		protected override void Dispose(bool disposing)
		{
			ColorsSet.CurrentColorSetChanged -= new EventHandler(currentColorSetChanged);

			base.Dispose(disposing);
		}

		private void currentColorSetChanged(object sender, EventArgs e)
		{
			if (pAutoColors)
			{
				// The event may come from another thread, so the handler reruns itself on the
				// control's thread.
				if (InvokeRequired)
				{
					Invoke(new EventHandler(currentColorSetChanged), sender, e);
				}
				else
				{
					initColors();
				}
			}
		}
	}
}
