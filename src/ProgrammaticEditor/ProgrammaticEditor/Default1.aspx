<%@ Page Language="C#" AutoEventWireup="true" Inherits="Custom_Image_Editor._Default1" %>
<%@ Register TagPrefix="custom" Namespace="Custom_Image_Editor" Assembly="ProgrammaticEditor" %>
<html>
<head id="Head1" runat="server"><title>Image editor</title></head>
<body>
	<form id="Form1" runat="server">
		<asp:ScriptManager ID="ScriptManager1" runat="server" />
		<asp:Label ID="label1" runat="server" AssociatedControlID="textbox1" Text="Notes:" />
		<asp:TextBox ID="textbox1" runat="server" /><br />
		<asp:Label ID="label2" runat="server" AssociatedControlID="textbox2" Text="Image path:" />
		<asp:TextBox ID="textbox2" runat="server" /><br />
		<asp:Label ID="label3" runat="server" Text="Hand the image to the editor:" />
		<asp:Button ID="button1" runat="server" Text="Set image" OnClick="button1_Click" />
		<custom:ImageEditor ID="ImageEditor1" runat="server" />
	</form>
</body>
</html>
