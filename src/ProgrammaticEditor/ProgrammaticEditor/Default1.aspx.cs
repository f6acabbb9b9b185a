/*
 * Lets the user send a fixed image path to ImageEditor1: Page_Load refills and locks textbox2 with
 * ~/ROOT/image1.jpg on every request, and the button copies that path into ImageSrc.
 */
using System;
using System.Web;
using System.Web.UI;
using Telerik.Web.UI;

namespace Custom_Image_Editor
{
	public class _Default1 : System.Web.UI.Page
	{
		protected System.Web.UI.HtmlControls.HtmlHead Head1;
		protected System.Web.UI.HtmlControls.HtmlForm Form1;
		protected System.Web.UI.ScriptManager ScriptManager1;
		protected ImageEditor ImageEditor1;
		protected System.Web.UI.WebControls.Label label1;
		protected System.Web.UI.WebControls.TextBox textbox1;
		protected System.Web.UI.WebControls.Label label2;
		protected System.Web.UI.WebControls.TextBox textbox2;
		protected System.Web.UI.WebControls.Label label3;
		protected System.Web.UI.WebControls.Button button1;

		protected void Page_Load(object sender, EventArgs e)
		{
			textbox2.Text = "~/ROOT/image1.jpg";
			textbox2.Enabled = false;
		}
		protected void button1_Click(object sender, EventArgs e)
		{
			// Confirm is not called here, so only ImageSrc changes; ImageEditor opens its dialog
			// only after Confirm has set its flag.
			ImageEditor1.ImageSrc = textbox2.Text;
		}
	}
}
