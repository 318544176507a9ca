<%@ Page Language="C#" AutoEventWireup="false" Inherits="zentatro.DataPages.Apreensoes_Listagem" %>
<%@ Register Assembly="Telerik.Web.UI" Namespace="Telerik.Web.UI" TagPrefix="telerik" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server">
    <meta charset="utf-8" />
    <title>Apreensões</title>
    <link rel="stylesheet" href="../Scripts/zentatro.css" />
    <script type="text/javascript" src="../Scripts/zentatro.js"></script>
</head>
<body>
<form id="Form1" runat="server">
    <asp:ScriptManager ID="MainScriptManager" runat="server" />
    <telerik:RadAjaxLoadingPanel ID="___Form1_AjaxLoading" runat="server" />
    <telerik:RadAjaxPanel ID="MainAjaxPanel" runat="server" LoadingPanelID="___Form1_AjaxLoading">
        <h1><asp:Label ID="labModuleTitle" runat="server" Text="Apreensões" /></h1>
        <div id="Div1" runat="server">
            <telerik:RadGrid ID="Grid1" runat="server" PageSize="10" AllowPaging="true" AllowSorting="true" AllowFilteringByColumn="true"
                OnInit="Grid_Init" OnNeedDataSource="Grid_NeedDataSource" OnItemCreated="Grid1_ItemCreated" OnItemDataBound="Grid1_ItemDataBound"
                OnItemCommand="Grid1_ItemCommand" OnUpdateCommand="Grid_UpdateCommand" OnInsertCommand="Grid_InsertCommand" OnDeleteCommand="Grid_DeleteCommand">
                <MasterTableView DataKeyNames="ID_APREENSOES" CommandItemDisplay="Top">
                    <Columns>
                        <telerik:GridEditCommandColumn UniqueName="EditCommandColumn" />
                        <telerik:GridBoundColumn UniqueName="GridColumn1" DataField="ID_APREENSOES" HeaderText="ID_APREENSOES" />
                        <telerik:GridBoundColumn UniqueName="GridColumn2" DataField="BOL_ID" HeaderText="BOL_ID" />
                        <telerik:GridBoundColumn UniqueName="GridColumn3" DataField="APREE_OBJETO" HeaderText="APREE_OBJETO" />
                        <telerik:GridBoundColumn UniqueName="GridColumn4" DataField="APREE_QTDE" HeaderText="APREE_QTDE" />
                        <telerik:GridBoundColumn UniqueName="GridColumn5" DataField="APRRE_NUM_AUTO" HeaderText="APRRE_NUM_AUTO" />
                        <telerik:GridBoundColumn UniqueName="GridColumn6" DataField="APREE_NUM_INFRACAO" HeaderText="APREE_NUM_INFRACAO" />
                        <telerik:GridBoundColumn UniqueName="GridColumn7" DataField="APREE_PROPRIETARIO" HeaderText="APREE_PROPRIETARIO" />
                        <telerik:GridDateTimeColumn UniqueName="GridColumn8" DataField="APREE_DATA" HeaderText="APREE_DATA" DataFormatString="{0:dd/MM/yyyy}" />
                        <telerik:GridButtonColumn UniqueName="GridColumn10" CommandName="GridColumn10" Text="Abrir" />
                        <telerik:GridButtonColumn UniqueName="DeleteColumn" CommandName="Delete" Text="Excluir" />
                    </Columns>
                </MasterTableView>
            </telerik:RadGrid>
            <asp:Label ID="labError" runat="server" CssClass="error" />
        </div>
    </telerik:RadAjaxPanel>
</form>
</body>
</html>
