<%@ Page Language="C#" AutoEventWireup="false" Inherits="zentatro.DataPages.Viaturas_Em_Atendimento" %>
<%@ Register Assembly="Telerik.Web.UI" Namespace="Telerik.Web.UI" TagPrefix="telerik" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server">
    <meta charset="utf-8" />
    <title>Viaturas em Atendimento</title>
    <link rel="stylesheet" href="../Scripts/zentatro.css" />
    <script type="text/javascript" src="../Scripts/zentatro.js"></script>
</head>
<body>
<form id="Form1" runat="server">
    <asp:ScriptManager ID="MainScriptManager" runat="server" />
    <telerik:RadAjaxLoadingPanel ID="___Form1_AjaxLoading" runat="server" />
    <telerik:RadAjaxPanel ID="MainAjaxPanel" runat="server" LoadingPanelID="___Form1_AjaxLoading">
        <h1><asp:Label ID="labModuleTitle" runat="server" Text="Viaturas em Atendimento" /></h1>
        <div id="Div1" runat="server">
            <telerik:RadLabel ID="Label1" runat="server" Text="Placa" />
            <div id="___DIVtxtPesquisa" runat="server" class="search">
                <telerik:RadTextBox ID="txtPesquisa" runat="server" />
                <asp:Button ID="Button1" runat="server" Text="Pesquisar" UseSubmitBehavior="false" />
            </div>
            <asp:Repeater ID="Repeater1" runat="server">
                <HeaderTemplate><table class="list"><tr><th>VIA_ID</th><th>VIA_VIATURA</th><th></th></tr></HeaderTemplate>
                <ItemTemplate>
                    <tr><td><telerik:RadLabel ID="Label3" runat="server" /></td><td><telerik:RadLabel ID="Label9" runat="server" /></td>
                    <td><asp:Button ID="Button2" runat="server" Text="Abrir" OnClick="___Button2_OnClick" UseSubmitBehavior="false" /></td></tr>
                </ItemTemplate>
                <AlternatingItemTemplate>
                    <tr class="alt"><td><telerik:RadLabel ID="Label4" runat="server" /></td><td><telerik:RadLabel ID="Label10" runat="server" /></td>
                    <td><asp:Button ID="Button3" runat="server" Text="Abrir" OnClick="___Button3_OnClick" UseSubmitBehavior="false" /></td></tr>
                </AlternatingItemTemplate>
                <FooterTemplate></table></FooterTemplate>
            </asp:Repeater>
            <asp:Panel ID="Pager1" runat="server" CssClass="pager">
                <asp:Button ID="__Pager1__Button1" runat="server" Text="&laquo;" OnClick="__Pager1__Click" UseSubmitBehavior="false" />
                <asp:Button ID="__Pager1__Button2" runat="server" Text="&lsaquo;" OnClick="__Pager1__Click" UseSubmitBehavior="false" />
                <asp:Button ID="__Pager1__Button3" runat="server" OnClick="__Pager1__Click" UseSubmitBehavior="false" />
                <asp:Button ID="__Pager1__Button4" runat="server" OnClick="__Pager1__Click" UseSubmitBehavior="false" />
                <asp:Button ID="__Pager1__Button5" runat="server" OnClick="__Pager1__Click" UseSubmitBehavior="false" />
                <asp:Button ID="__Pager1__Button6" runat="server" OnClick="__Pager1__Click" UseSubmitBehavior="false" />
                <asp:Button ID="__Pager1__Button7" runat="server" OnClick="__Pager1__Click" UseSubmitBehavior="false" />
                <asp:Button ID="__Pager1__Button8" runat="server" Text="&rsaquo;" OnClick="__Pager1__Click" UseSubmitBehavior="false" />
                <asp:Button ID="__Pager1__Button9" runat="server" Text="&raquo;" OnClick="__Pager1__Click" UseSubmitBehavior="false" />
            </asp:Panel>
        </div>
    </telerik:RadAjaxPanel>
</form>
</body>
</html>
