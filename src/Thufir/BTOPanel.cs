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
			args.Graphics.DrawLine(Pens.DarkSlateGray,0,0,Width,0);
			// The white line just below the dark one completes the raised edge.
			args.Graphics.DrawLine(Pens.White,0,1,Width,1);
		}
	}
}
