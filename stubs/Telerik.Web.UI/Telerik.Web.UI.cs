// Stand-in for Telerik.Web.UI, a commercial library: only the members that this project calls.
// RadDialogOpener renders each defined dialog hidden and registers a client component whose
// open(name, args) shows that dialog in the page on the image args.imageSrc. ImageEditorDialog
// only shows the image: Telerik's editing tools and file manager are not rebuilt.
using System;
using System.Collections.Generic;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace Telerik.Web.UI
{
	public class FileManagerDialogParameters
	{
		public string[] ViewPaths { get; set; }
		public string[] UploadPaths { get; set; }
		public int MaxUploadFileSize { get; set; }
	}

	public class DialogDefinition
	{
		public readonly Type DialogType;
		public Unit Width { get; set; }
		public Unit Height { get; set; }

		public DialogDefinition(Type dialogType, FileManagerDialogParameters parameters)
		{
			// This stub drops the parameters, so view paths, upload paths and the size limit have
			// no effect.
			DialogType = dialogType;
		}
	}

	public class RadDialogOpener : Control, INamingContainer
	{
		public readonly Dictionary<string, DialogDefinition> DialogDefinitions = new Dictionary<string, DialogDefinition>();

		protected override void CreateChildControls()
		{
			foreach (var pair in DialogDefinitions)
			{
				var dialog = new Panel();
				dialog.ID = pair.Key;
				dialog.Width = pair.Value.Width;
				dialog.Height = pair.Value.Height;
				dialog.Style["display"] = "none";
				dialog.Style["overflow"] = "auto";
				dialog.Controls.Add((Control)Activator.CreateInstance(pair.Value.DialogType));
				Controls.Add(dialog);
			}
		}

		protected override void OnPreRender(EventArgs e)
		{
			base.OnPreRender(e);
			ScriptManager.RegisterStartupScript(this, GetType(), ClientID,
				"var dialogOpener = new Sys.Component();" +
				"\ndialogOpener.set_id('" + ClientID + "');" +
				"\ndialogOpener.open = function (name, args)" +
				"\n{" +
				"\n    var dialog = $get(this.get_id() + '_' + name);" +
				"\n    dialog.getElementsByTagName('img')[0].src = args.imageSrc;" +
				"\n    dialog.style.display = 'block';" +
				"\n};" +
				"\nSys.Application.addComponent(dialogOpener);\n", true);
		}
	}
}

namespace Telerik.Web.UI.Editor.DialogControls
{
	public class ImageEditorDialog : Image
	{
	}
}
