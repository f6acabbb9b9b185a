/*
 * Wraps a Telerik RadDialogOpener and two hidden fields that carry the image path and a confirm
 * flag across postbacks. The host page sets ImageSrc and may call Confirm in its event handlers,
 * which run after OnLoad adds the children. When both values are set, OnPreRender emits a pageLoad
 * script that opens the "ImageEditor" dialog on that image, then clears both values so the dialog
 * opens once.
 */
using System;
using System.Web.UI;
using System.Web.UI.WebControls;
using Telerik.Web.UI;
using Telerik.Web.UI.Editor.DialogControls;

namespace Custom_Image_Editor
{
	public class ImageEditor : CompositeControl
	{
		private RadDialogOpener _dialogOpener = new RadDialogOpener();
		private HiddenField _hiddenField = new HiddenField();
		private HiddenField _confirmed = new HiddenField();

		private bool Confirmed
		{
			get
			{
			    // Length 4 matches bool's "True"; "False" (length 5) and an empty, never-set value
			    // (length 0) both read as false.
			    return _confirmed.Value.Length == 4;
			}
			set
			{
				_confirmed.Value = value.ToString();
			}
		}

		public string ImageSrc
		{
			get
			{
				// An empty field maps to null, which OnPreRender treats as no image to open.
				return _hiddenField.Value.Length == 0 ? null : _hiddenField.Value;
			}
			set
			{
				_hiddenField.Value = value;
			}
		}

		protected override void OnPreRender(EventArgs e)
		{
			if (ImageSrc != null && Confirmed == true)
			{
				var script = new Literal();
				var scriptBuilder = new System.Text.StringBuilder();
				scriptBuilder.Append("\n<script type=\"text/javascript\">");
				scriptBuilder.Append("\nfunction pageLoad()");
				scriptBuilder.Append("\n{");
				scriptBuilder.Append("\n    var args = {};");
				scriptBuilder.Append("\n    args.imageSrc = \"" + System.Web.HttpUtility.JavaScriptStringEncode(ImageSrc) + "\";");
				scriptBuilder.Append("\n    $find('" + _dialogOpener.ClientID + "').open('ImageEditor', args);");
				scriptBuilder.Append("\n}");
				scriptBuilder.Append("\n</script>");
				script.Text = scriptBuilder.ToString();
				this.Controls.Add(script);

				// Resetting the flag means the next postback will not reopen the dialog unless
				// Confirm is called again.
				Confirmed = false;
				// We need this to prevent blinking, when the image were saved
				ImageSrc = "";
			}
			base.OnPreRender(e);
		}

		protected override void OnLoad(EventArgs e)
		{
			base.OnLoad(e);

			//Add child controls
			_hiddenField.ID = "hiddenField";
			this.Controls.Add(_hiddenField);
			_confirmed.ID = "confirmed";
			this.Controls.Add(_confirmed);
			_dialogOpener.ID = "DialogOpener";
			SetDialogOpenerDefinitions();
			this.Controls.Add(_dialogOpener);
		}

		private void SetDialogOpenerDefinitions()
		{
			var parameters = new FileManagerDialogParameters();
			// The dialog may browse and upload only under /ROOT, the folder the pages save into,
			// with uploads capped at 5000000 bytes.
			parameters.ViewPaths = new[] { "/ROOT" };
			parameters.UploadPaths = new[] { "/ROOT" };
			parameters.MaxUploadFileSize = 5000000;

			var definition = new DialogDefinition(typeof(ImageEditorDialog), parameters);

			definition.Width = Unit.Pixel(832);
			definition.Height = Unit.Pixel(550);
			// This key must match the name passed to open() in the script that OnPreRender builds.
			_dialogOpener.DialogDefinitions.Add("ImageEditor", definition);
		}

		public void Confirm()
		{
			Confirmed = true;
		}
	}
}
