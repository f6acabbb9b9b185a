<%@ Page Language="C#" Inherits="Custom_Image_Editor._Default" %>
<%@ Register TagPrefix="custom" Namespace="Custom_Image_Editor" Assembly="ProgrammaticEditor" %>
<html>
<head id="Head1" runat="server"><title>Image editor</title></head>
<body>
	<form id="Form1" runat="server">
		<asp:ScriptManager ID="ScriptManager1" runat="server" />
		<asp:Label ID="label2" runat="server" AssociatedControlID="fileupload1" Text="Image to upload:" />
		<asp:FileUpload ID="fileupload1" runat="server" />
		<asp:Label ID="UploadStatusLabel" runat="server" /><br />
		<asp:Label ID="label3" runat="server" Text="Upload the image to the server:" />
		<asp:Button ID="button1" runat="server" Text="Upload" OnClick="button1_Click" /><br />
		<asp:Label ID="label1" runat="server" Text="Upload the image and open it in the editor:" />
		<asp:Button ID="button2" runat="server" Text="Upload and open" OnClick="button2_Click" />
		<custom:ImageEditor ID="ImageEditor1" runat="server" />
	</form>
</body>
</html>
