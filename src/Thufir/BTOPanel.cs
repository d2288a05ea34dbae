using System.Windows.Forms;
using System.Drawing;

namespace Thufir
{
	/// <summary>
	/// Summary description for BTOPanel.
	/// </summary>
	public class BTOPanel : System.Windows.Forms.Panel
	{
		public BTOPanel()
		{
		}

		protected override void OnPaint(System.Windows.Forms.PaintEventArgs args)
		{
			base.OnPaint (args);

			// Draw upper line to make panel look raised.
			using (Pen dark = new Pen(Color.DarkSlateGray,1))
				args.Graphics.DrawLine(dark,0,0,Width,0);
			// The white line just below the dark one completes the raised edge.
			using (Pen white = new Pen(Color.White,1))
				args.Graphics.DrawLine(white,0,1,Width,1);
		}
	}
}
