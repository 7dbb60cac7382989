<%@ Page Language="C#" Inherits="FT.PaymentGateway_TestBillDesk" %>
<!DOCTYPE html>
<html>
<head id="HEAD1" runat="server"><title>Test BillDesk</title></head>
<body>
    <form id="frmTestTechView1" runat="server">
        Amount <input type="text" id="txtAmount" runat="server" /><br />
        Transaction Ref No <input type="text" id="txtTxnRefNo" runat="server" /><br />
        Bank Ref No <input type="text" id="txtBankRefNo" runat="server" /><br />
        <input type="hidden" id="hidReturnURL" runat="server" />
        <asp:Button ID="btnSubmit" runat="server" Text="Submit" OnClick="btnSubmit_Click" />
    </form>
</body>
</html>
