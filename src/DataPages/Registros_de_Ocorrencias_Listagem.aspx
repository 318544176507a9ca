<%@ Page Language="C#" AutoEventWireup="false" Inherits="zentatro.DataPages.Registros_de_Ocorrencias_Listagem" %>
<%@ Register Assembly="Telerik.Web.UI" Namespace="Telerik.Web.UI" TagPrefix="telerik" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server">
    <meta charset="utf-8" />
    <title>Registros de Ocorrências</title>
    <link rel="stylesheet" href="../Scripts/zentatro.css" />
    <script type="text/javascript" src="../Scripts/zentatro.js"></script>
    <script type="text/javascript" src="../Scripts/jquery.min.js"></script>
    <script type="text/javascript" src="../Scripts/jquery.validationEngine.js"></script>
    <script type="text/javascript">
        function RequiredField(field) { if (field.val().trim() == "") return field.attr("data-validation-message"); }
        function GridColumn2_Validation(field) { return RequiredField(field); }
        function GridColumn4_Validation(field) { return RequiredField(field); }
        function GridColumn5_Validation(field) { return RequiredField(field); }
        function GridColumn6_Validation(field) { return RequiredField(field); }
        function GridColumn14_Validation(field) { return RequiredField(field); }
    </script>
</head>
<body>
<form id="Form1" runat="server">
    <asp:ScriptManager ID="MainScriptManager" runat="server" />
    <telerik:RadAjaxLoadingPanel ID="___Form1_AjaxLoading" runat="server" />
    <telerik:RadAjaxPanel ID="MainAjaxPanel" runat="server" LoadingPanelID="___Form1_AjaxLoading">
        <h1><asp:Label ID="labModuleTitle" runat="server" Text="Registros de Ocorrências" /></h1>
        <div id="Div1" runat="server">
            <telerik:RadGrid ID="Grid1" runat="server" PageSize="10" AllowPaging="true" AllowSorting="true" AllowFilteringByColumn="false"
                OnInit="Grid_Init" OnNeedDataSource="Grid_NeedDataSource" OnItemCreated="Grid1_ItemCreated" OnItemDataBound="Grid1_ItemDataBound"
                OnItemCommand="Grid1_ItemCommand" OnUpdateCommand="Grid_UpdateCommand" OnInsertCommand="Grid_InsertCommand" OnDeleteCommand="Grid_DeleteCommand">
                <MasterTableView DataKeyNames="ID_REG_OCOR" CommandItemDisplay="Top">
                    <Columns>
                        <telerik:GridEditCommandColumn UniqueName="EditCommandColumn" />
                        <telerik:GridBoundColumn UniqueName="GridColumn1" DataField="ID_REG_OCOR" HeaderText="ID_REG_OCOR" />
                        <telerik:GridBoundColumn UniqueName="GridColumn2" DataField="REG_NUM_TALAO" HeaderText="REG_NUM_TALAO" />
                        <telerik:GridTemplateColumn UniqueName="GridColumn3" DataField="REG_VIATURA" HeaderText="REG_VIATURA">
                            <ItemTemplate><asp:Label ID="GridColumn3_Label" runat="server" Text='<%# Eval("REG_VIATURA") %>' Value='<%# Eval("REG_VIATURA") %>' /></ItemTemplate>
                            <EditItemTemplate><telerik:RadComboBox ID="GridColumn3_ComboBox" runat="server" OnItemsRequested="___Grid1_GridColumn3_ComboBox_OnItemsRequested" /></EditItemTemplate>
                        </telerik:GridTemplateColumn>
                        <telerik:GridBoundColumn UniqueName="GridColumn4" DataField="REG_ATENDENTE" HeaderText="REG_ATENDENTE" />
                        <telerik:GridBoundColumn UniqueName="GridColumn5" DataField="REG_PRIORIDADE" HeaderText="REG_PRIORIDADE" />
                        <telerik:GridBoundColumn UniqueName="GridColumn6" DataField="REG_SOLICITANTE" HeaderText="REG_SOLICITANTE" />
                        <telerik:GridTemplateColumn UniqueName="GridColumn8" DataField="REG_NATUREZA" HeaderText="REG_NATUREZA">
                            <ItemTemplate><asp:Label ID="GridColumn8_Label" runat="server" Text='<%# Eval("REG_NATUREZA") %>' Value='<%# Eval("REG_NATUREZA") %>' /></ItemTemplate>
                            <EditItemTemplate><telerik:RadComboBox ID="GridColumn8_ComboBox" runat="server" OnItemsRequested="___Grid1_GridColumn8_ComboBox_OnItemsRequested" /></EditItemTemplate>
                        </telerik:GridTemplateColumn>
                        <telerik:GridDateTimeColumn UniqueName="GridColumn12" DataField="REG_DATA" HeaderText="REG_DATA" DataFormatString="{0:dd/MM/yyyy HH:mm:ss}" />
                        <telerik:GridBoundColumn UniqueName="GridColumn14" DataField="REG_STATUS" HeaderText="REG_STATUS" />
                        <telerik:GridButtonColumn UniqueName="GridColumn15" CommandName="GridColumn15" Text="Abrir" />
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
