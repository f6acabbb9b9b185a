/*
 * Saves an uploaded image into the site's ~/ROOT/ folder and points ImageEditor1 at its URL. The
 * second button also calls Confirm, so the editor dialog opens on this response. All outcomes are
 * reported through UploadStatusLabel.
 */
using System;
using System.IO;
using System.Web.UI;
using System.Web.UI.WebControls;
using Telerik.Web.UI;
using Telerik.Web.UI.Editor.DialogControls;

namespace Custom_Image_Editor
{
	public class _Default : System.Web.UI.Page
	{
		protected System.Web.UI.HtmlControls.HtmlHead Head1;
		protected System.Web.UI.HtmlControls.HtmlForm Form1;
		protected System.Web.UI.ScriptManager ScriptManager1;
		protected ImageEditor ImageEditor1;
		protected System.Web.UI.WebControls.Label label2;
		protected System.Web.UI.WebControls.FileUpload fileupload1;
		protected System.Web.UI.WebControls.Label UploadStatusLabel;
		protected System.Web.UI.WebControls.Label label3;
		protected System.Web.UI.WebControls.Button button1;
		protected System.Web.UI.WebControls.Label label1;
		protected System.Web.UI.WebControls.Button button2;

		protected void button1_Click(object sender, EventArgs e)
		{
			if (fileupload1.HasFile)
				SaveFile(fileupload1.PostedFile, false);
			else
			{
				UploadStatusLabel.ForeColor = System.Drawing.Color.Gray;
				UploadStatusLabel.Text = "You did not specify a file to upload.";
			}
		}

		/// <summary>
		/// Same as button1_Click but passes true, so SaveFile ends by calling ImageEditor1.Confirm.
		/// </summary>
		protected void button2_Click(object sender, EventArgs e)
		{
			if (fileupload1.HasFile)
				SaveFile(fileupload1.PostedFile, true);
			else
			{
				UploadStatusLabel.ForeColor = System.Drawing.Color.Gray;
				UploadStatusLabel.Text = "You did not specify a file to upload.";
			}
		}

		/// <summary>
		/// The file parameter is not read; the name and the saved bytes both come from fileupload1.
		/// </summary>
		private void SaveFile(System.Web.HttpPostedFile file, bool confirmed)
		{
			string mapedPath = Request.MapPath("~/ROOT/");

			string fileName = fileupload1.FileName;
			// The extension is lowered first, so "Photo.JPG" passes, while "notes.txt" or a name
			// with no extension is rejected before anything is written.
			if (Array.IndexOf(new[] { ".jpg", ".jpeg", ".png", ".gif", ".bmp" }, Path.GetExtension(fileName).ToLowerInvariant()) < 0)
			{
				UploadStatusLabel.ForeColor = System.Drawing.Color.Red;
				UploadStatusLabel.Text = "Only image files (.jpg, .jpeg, .png, .gif, .bmp) can be uploaded.";
				return;
			}
			string filePath = mapedPath + fileName;
			if (System.IO.File.Exists(filePath))
			{

				string fileNameTemp = "";
				// If cat.png exists, this tries 2cat.png, then 3cat.png, and so on until a name is
				// free. Each try prefixes the original fileName, so prefixes never pile up.
				for (int counter = 2; System.IO.File.Exists(filePath); counter++)
				{
					fileNameTemp = counter.ToString() + fileName;
					filePath = mapedPath + fileNameTemp;
				}
				fileName = fileNameTemp;
				// Notify the user that a file with the same name existed already on the server.
				UploadStatusLabel.ForeColor = System.Drawing.Color.DarkRed;
				UploadStatusLabel.Text = "A file with the same name already exists." +
						"<br />" +
						"Your file was saved as " + fileName;
			}
			else
			{
				UploadStatusLabel.ForeColor = System.Drawing.Color.Green;
				UploadStatusLabel.Text = "Your file was uploaded successfully.";
			}

			mapedPath += fileName;
			fileupload1.SaveAs(mapedPath);

			ImageEditor1.ImageSrc = Request.Url.AbsoluteUri.Replace(Request.Url.AbsolutePath, "") + "/ROOT/" + fileName;
			// If edited picture is already saved (Save picture button were pressed, than we need to confirm to change pucture src
			if (confirmed == true)
				ImageEditor1.Confirm();
		}
	}
}
