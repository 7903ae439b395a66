<%@ Page Language="C#" AutoEventWireup="true" Inherits="Selvorix.ASP_NET._Default" %>
<!DOCTYPE html>
<html>
<head>
    <title>Office2Silverlight</title>
</head>
<body>
    <form id="form1" runat="server">
        <p>Converter version: <asp:Label ID="lblVersion" runat="server" /></p>
        <p>Document: <asp:FileUpload ID="FileUpload1" runat="server" /></p>
        <p>License key: <asp:TextBox ID="tbLicenseKey" runat="server" /></p>
        <p><asp:Button ID="btn_convert" runat="server" Text="Convert" OnClick="btn_convert_Click" /></p>
        <p><asp:Label ID="lbl_error" runat="server" /></p>
    </form>
</body>
</html>
