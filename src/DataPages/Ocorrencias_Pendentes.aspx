<%@ Page Language="C#" AutoEventWireup="false" Inherits="zentatro.DataPages.Ocorrencias_Pendentes" %>
<%@ Register Assembly="Telerik.Web.UI" Namespace="Telerik.Web.UI" TagPrefix="telerik" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server">
    <meta charset="utf-8" />
    <title>Ocorrências Pendentes</title>
    <link rel="stylesheet" href="../Scripts/zentatro.css" />
    <script type="text/javascript" src="../Scripts/zentatro.js"></script>
</head>
<body>
<form id="Form1" runat="server">
    <asp:ScriptManager ID="MainScriptManager" runat="server" />
    <telerik:RadAjaxLoadingPanel ID="___Form1_AjaxLoading" runat="server" />
    <telerik:RadAjaxPanel ID="MainAjaxPanel" runat="server" LoadingPanelID="___Form1_AjaxLoading">
        <h1><asp:Label ID="labModuleTitle" runat="server" Text="Ocorrências Pendentes" /></h1>
        <div id="Div1" runat="server">
            <h2><telerik:RadLabel ID="Label1" runat="server" Text="Registros de ocorrência pendentes" /></h2>
            <telerik:RadGrid ID="Grid1" runat="server" PageSize="10" AllowPaging="true" AllowSorting="true" AllowFilteringByColumn="true"
                OnInit="Grid_Init" OnNeedDataSource="Grid_NeedDataSource" OnItemCreated="Grid1_ItemCreated" OnItemDataBound="Grid1_ItemDataBound"
                OnItemCommand="Grid1_ItemCommand" OnUpdateCommand="Grid_UpdateCommand" OnInsertCommand="Grid_InsertCommand" OnDeleteCommand="Grid_DeleteCommand">
                <MasterTableView DataKeyNames="ID_REG_OCOR" CommandItemDisplay="Top">
                    <Columns>
                        <telerik:GridEditCommandColumn UniqueName="EditCommandColumn" />
                        <telerik:GridBoundColumn UniqueName="GridColumn91" DataField="ID_REG_OCOR" HeaderText="ID_REG_OCOR" />
                        <telerik:GridBoundColumn UniqueName="GridColumn92" DataField="REG_NUM_TALAO" HeaderText="REG_NUM_TALAO" />
                        <telerik:GridBoundColumn UniqueName="GridColumn93" DataField="REG_VIATURA" HeaderText="REG_VIATURA" />
                        <telerik:GridDateTimeColumn UniqueName="GridColumn94" DataField="REG_DATA" HeaderText="REG_DATA" DataFormatString="{0:dd/MM/yyyy HH:mm:ss}" />
                        <telerik:GridBoundColumn UniqueName="GridColumn95" DataField="REG_NATUREZA" HeaderText="REG_NATUREZA" />
                        <telerik:GridBoundColumn UniqueName="GridColumn97" DataField="REG_PRIORIDADE" HeaderText="REG_PRIORIDADE" />
                        <telerik:GridBoundColumn UniqueName="GridColumn100" DataField="REG_TELEFONE" HeaderText="REG_TELEFONE" />
                        <telerik:GridButtonColumn UniqueName="GridColumn107" CommandName="GridColumn107" Text="Abrir" />
                    </Columns>
                </MasterTableView>
            </telerik:RadGrid>
            <h2><telerik:RadLabel ID="Label2" runat="server" Text="Boletins de ocorrência pendentes" /></h2>
            <telerik:RadGrid ID="Grid2" runat="server" PageSize="10" AllowPaging="true" AllowSorting="true" AllowFilteringByColumn="true"
                OnInit="Grid_Init" OnNeedDataSource="Grid_NeedDataSource" OnItemCreated="Grid2_ItemCreated" OnItemDataBound="Grid2_ItemDataBound"
                OnItemCommand="Grid2_ItemCommand" OnUpdateCommand="Grid_UpdateCommand" OnInsertCommand="Grid_InsertCommand" OnDeleteCommand="Grid_DeleteCommand">
                <MasterTableView DataKeyNames="BOL_OCOR_ID" CommandItemDisplay="Top">
                    <Columns>
                        <telerik:GridEditCommandColumn UniqueName="EditCommandColumn" />
                        <telerik:GridBoundColumn UniqueName="GridColumn67" DataField="BOL_OCOR_ID" HeaderText="BOL_OCOR_ID" />
                        <telerik:GridBoundColumn UniqueName="GridColumn85" DataField="BOL_NUMERO" HeaderText="BOL_NUMERO" />
                        <telerik:GridBoundColumn UniqueName="GridColumn87" DataField="BOL_NUM_TALAO" HeaderText="BOL_NUM_TALAO" />
                        <telerik:GridBoundColumn UniqueName="GridColumn89" DataField="BOL_VIATURA" HeaderText="BOL_VIATURA" />
                        <telerik:GridDateTimeColumn UniqueName="GridColumn86" DataField="BOL_DATA" HeaderText="BOL_DATA" DataFormatString="{0:dd/MM/yyyy HH:mm:ss}" />
                        <telerik:GridBoundColumn UniqueName="GridColumn69" DataField="BOL_PRIORIDADE" HeaderText="BOL_PRIORIDADE" />
                        <telerik:GridBoundColumn UniqueName="GridColumn80" DataField="BOL_NATUREZA" HeaderText="BOL_NATUREZA" />
                        <telerik:GridBoundColumn UniqueName="GridColumn72" DataField="BOL_TELEFONE" HeaderText="BOL_TELEFONE" />
                        <telerik:GridButtonColumn UniqueName="GridColumn90" CommandName="GridColumn90" Text="Abrir" />
                    </Columns>
                </MasterTableView>
            </telerik:RadGrid>
            <asp:Label ID="labError" runat="server" CssClass="error" />
        </div>
    </telerik:RadAjaxPanel>
</form>
</body>
</html>
