<%@ Page Language="C#" AutoEventWireup="false" Inherits="zentatro.DataPages.Listagem_de_B_Ocorrencias" %>
<%@ Register Assembly="Telerik.Web.UI" Namespace="Telerik.Web.UI" TagPrefix="telerik" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server">
    <meta charset="utf-8" />
    <title>Boletins de Ocorrência</title>
    <link rel="stylesheet" href="../Scripts/zentatro.css" />
    <script type="text/javascript" src="../Scripts/zentatro.js"></script>
</head>
<body>
<form id="Form1" runat="server">
    <asp:ScriptManager ID="MainScriptManager" runat="server" />
    <telerik:RadAjaxLoadingPanel ID="___Form1_AjaxLoading" runat="server" />
    <telerik:RadAjaxPanel ID="MainAjaxPanel" runat="server" LoadingPanelID="___Form1_AjaxLoading">
        <h1><asp:Label ID="labModuleTitle" runat="server" Text="Boletins de Ocorrência" /></h1>
        <div id="Div1" runat="server">
            <telerik:RadLabel ID="Label1" runat="server" Text="Pesquisa" />
            <div id="___DIVtxtPesquisa" runat="server" class="search">
                <telerik:RadTextBox ID="txtPesquisa" runat="server" />
                <asp:Button ID="Button1" runat="server" Text="Pesquisar" UseSubmitBehavior="false" />
            </div>
            <asp:Repeater ID="Repeater1" runat="server">
                <HeaderTemplate><table class="list"><tr><th>BOL_OCOR_ID</th><th>BOL_NUMERO</th><th>BOL_NUM_TALAO</th><th>BOL_DATA</th><th>BOL_VIATURA</th><th>BOL_ATENDENTE</th><th>BOL_PRIORIDADE</th><th>BOL_STATUS</th><th>BOL_TELEFONE</th><th>BOL_BAIRRO</th><th>BOL_CEP</th><th>BOL_NATUREZA</th><th></th></tr></HeaderTemplate>
                <ItemTemplate>
                    <tr><td><telerik:RadLabel ID="Label3" runat="server" /></td><td><telerik:RadLabel ID="Label6" runat="server" /></td><td><telerik:RadLabel ID="Label9" runat="server" /></td><td><telerik:RadLabel ID="Label12" runat="server" /></td><td><telerik:RadLabel ID="Label15" runat="server" /></td><td><telerik:RadLabel ID="Label18" runat="server" /></td><td><telerik:RadLabel ID="Label21" runat="server" /></td><td><telerik:RadLabel ID="Label24" runat="server" /></td><td><telerik:RadLabel ID="Label27" runat="server" /></td><td><telerik:RadLabel ID="Label30" runat="server" /></td><td><telerik:RadLabel ID="Label33" runat="server" /></td><td><telerik:RadLabel ID="Label36" runat="server" /></td>
                    <td><asp:Button ID="Button2" runat="server" Text="Abrir" OnClick="___Button2_OnClick" UseSubmitBehavior="false" /></td></tr>
                </ItemTemplate>
                <AlternatingItemTemplate>
                    <tr class="alt"><td><telerik:RadLabel ID="Label4" runat="server" /></td><td><telerik:RadLabel ID="Label7" runat="server" /></td><td><telerik:RadLabel ID="Label10" runat="server" /></td><td><telerik:RadLabel ID="Label13" runat="server" /></td><td><telerik:RadLabel ID="Label16" runat="server" /></td><td><telerik:RadLabel ID="Label19" runat="server" /></td><td><telerik:RadLabel ID="Label22" runat="server" /></td><td><telerik:RadLabel ID="Label25" runat="server" /></td><td><telerik:RadLabel ID="Label28" runat="server" /></td><td><telerik:RadLabel ID="Label31" runat="server" /></td><td><telerik:RadLabel ID="Label34" runat="server" /></td><td><telerik:RadLabel ID="Label37" runat="server" /></td>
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
            <asp:Label ID="labError" runat="server" CssClass="error" />
        </div>
    </telerik:RadAjaxPanel>
</form>
</body>
</html>
