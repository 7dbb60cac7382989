/*
 * Acts as a test payment-gateway page: on first load it takes a transaction reference, amount and
 * return URL from the posted form and makes a bank reference, then on submit it redirects back to
 * that URL with a pipe-delimited response in the msg query value. The two handlers share state
 * only through the page inputs, which carry the loaded values into the click.
 */
using System;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Text;
using System.Collections.Specialized;
using System.Xml.XPath;

namespace FT
{
    public partial class PaymentGateway_TestBillDesk : FT.BasePageUI
    {
        protected HtmlHead HEAD1;
        protected HtmlInputText txtAmount;
        protected HtmlInputText txtTxnRefNo;
        protected HtmlInputText txtBankRefNo;
        protected HtmlInputHidden hidReturnURL;
        protected Button btnSubmit;
        protected HtmlForm frmTestTechView1;

        protected void Page_Load(object sender, EventArgs e)
        {
            // Posted values are read only on the first request; on postback the inputs return what
            // the user submitted.
            if (!this.Page.IsPostBack)
            {
                try
                {
                    //Load Form variables into NameValueCollection variable.
                    NameValueCollection coll = Request.Form;

                    // Fields are read by position: index 0 is the reference, 1 the amount, 2 the
                    // return URL. With fewer than three posted fields the indexer throws and the
                    // catch below handles it.
                    txtAmount.Value = Convert.ToString(coll[1]);
                    txtTxnRefNo.Value = Convert.ToString(coll[0]);
                    // "BDRESP" followed by a 14-digit timestamp down to the second.
                    txtBankRefNo.Value = "BDRESP" + System.DateTime.Now.ToString("yyyyMMddHHmmss");
                    hidReturnURL.Value = Convert.ToString(coll[2]);

                }
                catch (Exception ex)
                {
                    LogWriter.WriteLog("TestBillDesk.aspx", "Page_Load", ex.Message, "PG");
                    // Passing false leaves the response running, so the redirect is only issued,
                    // not enforced by ending the request.
                    Response.Redirect("Error.aspx", false);
                }
            }
        }

        protected void btnSubmit_Click(object sender, EventArgs e)
        {
            StringBuilder sb = new StringBuilder(string.Empty);

            try
            {
                string TranDate, ItemCode, Checksum;
                DateTime dateNow = System.DateTime.Now;
                TranDate = dateNow.ToString("MM:dd:yyyy");
                // Amount plus 5, e.g. "100" gives "105"; a non-numeric amount throws here, before
                // anything is appended.
                ItemCode = Convert.ToString(Convert.ToDouble(txtAmount.Value) + 5);
                Checksum = txtTxnRefNo.Value + "^" + txtBankRefNo.Value + "^" + TranDate;

                // Twenty-six fields, numbered in the trailing comments; most hold their own names
                // as text, and only the last has no trailing pipe.
                sb.Append("MerchantID").Append("|");    //0
                sb.Append("CustomerID").Append("|");    //1
                sb.Append(txtTxnRefNo.Value).Append("|");       //2
                sb.Append(txtBankRefNo.Value).Append("|");      //3
                sb.Append(ItemCode).Append("|");        //4
                sb.Append("BankID").Append("|");        //5
                sb.Append("BankMerchantID").Append("|");    //6
                sb.Append("TxnType").Append("|");       //7
                sb.Append("CurrencyName").Append("|");      //8
                sb.Append("ItemCode").Append("|");      //9
                sb.Append("SecurityType").Append("|");      //10
                sb.Append("SecurityID").Append("|");        //11
                sb.Append("SecurityPassword").Append("|");  //12
                sb.Append(TranDate).Append("|");        //13
                sb.Append("AuthStatus").Append("|");        //14
                sb.Append("SettlementType").Append("|");    //15
                sb.Append("AdditionalInfo1").Append("|");   //16
                sb.Append("AdditionalInfo2").Append("|");   //17
                sb.Append("AdditionalInfo3").Append("|");   //18
                sb.Append("AdditionalInfo4").Append("|");   //19
                sb.Append("AdditionalInfo5").Append("|");   //20
                sb.Append("AdditionalInfo6").Append("|");   //21
                sb.Append(txtAmount.Value).Append("|");     //22
                sb.Append("0300").Append("|");      //23
                sb.Append("Success").Append("|");       //24
                sb.Append(Checksum);        //25


            }
            catch (Exception ex)
            {
                LogWriter.WriteLog("TestBillDesk.aspx", "Page_Load", ex.Message, "PG");
            }
            // This runs after the catch too, so msg can be empty or cut short.
            Response.Redirect(hidReturnURL.Value + "?msg=" + sb.ToString());
        }
    }

}
