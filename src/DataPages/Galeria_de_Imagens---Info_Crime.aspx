<%@ Page Language="C#" AutoEventWireup="false" Inherits="zentatro.DataPages.Galeria_de_Imagens___Info_Crime" %>
<%@ Register Assembly="Telerik.Web.UI" Namespace="Telerik.Web.UI" TagPrefix="telerik" %>
<%@ Register Assembly="COMPONENTS" Namespace="COMPONENTS.CommonControls" TagPrefix="gbd" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server">
    <meta charset="utf-8" />
    <title>Galeria de Imagens - Info Crime</title>
    <link rel="stylesheet" href="../Scripts/zentatro.css" />
    <script type="text/javascript" src="../Scripts/zentatro.js"></script>
</head>
<body>
<form id="Form1" runat="server">
    <asp:ScriptManager ID="MainScriptManager" runat="server" />
    <telerik:RadAjaxLoadingPanel ID="___Form1_AjaxLoading" runat="server" />
    <telerik:RadAjaxPanel ID="MainAjaxPanel" runat="server" LoadingPanelID="___Form1_AjaxLoading">
        <h1><asp:Label ID="labModuleTitle" runat="server" Text="Galeria de Imagens - Info Crime" /></h1>
        <div id="Div1" runat="server" class="form">
            <p><telerik:RadLabel ID="Label5" runat="server" Text="ID" /> <telerik:RadTextBox ID="RadTextBox1" runat="server" ReadOnly="true" /></p>
            <p><telerik:RadLabel ID="Label6" runat="server" Text="Info crime" /> <telerik:RadTextBox ID="RadTextBox2" runat="server" /></p>
            <p><telerik:RadLabel ID="Label7" runat="server" Text="Foto" /> <gbd:GMultiMedia ID="GMultiMedia1" runat="server" SessionHandlerObjectName="URL28581" /></p>
            <p>
                <telerik:RadLabel ID="Label8" runat="server" Text="Registro" />
                <telerik:RadLabel ID="Label9" runat="server" Text="" />
                <telerik:RadLabel ID="Label10" runat="server" />
                <telerik:RadLabel ID="Label11" runat="server" Text="de" />
                <telerik:RadLabel ID="Label12" runat="server" />
                <telerik:RadLabel ID="Label13" runat="server" Text="" />
            </p>
            <p class="toolbar">
                <asp:Button ID="FirstButton" runat="server" Text="Primeiro" CommandName="First" />
                <asp:Button ID="PreviousButton" runat="server" Text="Anterior" CommandName="Previous" />
                <asp:Button ID="NextButton" runat="server" Text="Próximo" CommandName="Next" />
                <asp:Button ID="LastButton" runat="server" Text="Último" CommandName="Last" />
                <asp:Button ID="InsertButton" runat="server" Text="Novo" CommandName="Insert" />
                <asp:Button ID="EditButton" runat="server" Text="Editar" CommandName="Edit" />
                <asp:Button ID="SaveButton" runat="server" Text="Salvar" CommandName="Save" />
                <asp:Button ID="CancelButton" runat="server" Text="Cancelar" CommandName="Cancel" />
                <asp:Button ID="DeleteButton" runat="server" Text="Excluir" CommandName="Delete" />
            </p>
            <asp:Label ID="labError" runat="server" CssClass="error" />
        </div>
    </telerik:RadAjaxPanel>
</form>
</body>
</html>
