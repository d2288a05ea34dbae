/*
 * A button that hides its border with its back color until hovered, and shows the next image in
 * its list while the mouse is over it.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Thufir
{
	/// <summary>
	/// Summary description for BTOButton.
	/// </summary>
	public class BTOButton : System.Windows.Forms.Button
	{
		bool isRaised = false;

		public bool automaticPlacement = true;

		public BTOButton()
		{
			// Field initializers run first, so this is still true and the layout always applies.
			if (automaticPlacement)
			{
				this.TextAlign = ContentAlignment.BottomCenter;
				this.ImageAlign = ContentAlignment.TopCenter;
				
				TabStop = false;
			}
		}

		public BTOButton(bool noPlacement)
		{
		}

		protected override void OnPaint(System.Windows.Forms.PaintEventArgs args)
		{
			base.OnPaint(args);

			if (!isRaised)
			{
				using (Pen pen = new Pen(BackColor, 2f))
					args.Graphics.DrawRectangle(pen, 0, 0, Width - 1, Height - 1);
			}
		}

		protected override void OnMouseEnter(EventArgs e)
		{
			base.OnMouseEnter(e);
			isRaised = true;

			// Leaving steps back by one, so each hover image must follow its normal one.
			ImageIndex++;

			Invalidate();
		}

		protected override void OnMouseLeave(EventArgs e)
		{
			base.OnMouseLeave(e);
			isRaised = false;

			ImageIndex--;

			Invalidate();
		}

	}
}
