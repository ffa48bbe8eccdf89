/*
 * Sends a visitor whose session user_id bl.logged_in reports as logged in to Default.aspx; anyone
 * else sees the success message.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;

public class forgot_success : System.Web.UI.Page
{
    protected Label Label_success;
    protected Panel Panel_login;

    Bussineslayer bl = new Bussineslayer();

    protected void Page_Load(object sender, EventArgs e)
    {
        if (bl.logged_in(Convert.ToInt32(Session["user_id"])))
        {
            Response.Redirect("Default.aspx");
        }
    }
}
