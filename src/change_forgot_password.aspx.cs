/*
 * Lets a user set a new password through a reset link identified by the uid query value. Page_Load
 * serves the form only when uid is present, non-empty, known to the business layer and not
 * expired; otherwise it writes an error heading and ends the response. On a valid submit, the new
 * password is MD5-hashed through FormsAuthentication and passed with the same uid to
 * bl.change_forgot_password. The result is then shown in a green or red label.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Drawing;

public class change_forgot_password : System.Web.UI.Page
{
    protected Label Label_success;
    protected Label Label_new_password;
    protected TextBox TextBox_new_password;
    protected RequiredFieldValidator RequiredFieldValidator_new_password;
    protected CustomValidator CustomValidator_new_password_length;
    protected Label Label_confirm_new_password;
    protected TextBox TextBox_confirm_new_password;
    protected RequiredFieldValidator RequiredFieldValidator_confirm_new_password;
    protected CompareValidator CompareValidator_password_match;
    protected Button Button_change_password;
    protected Panel Panel_change_forgot_password;
    protected Panel Panel_login;

    Bussineslayer bl = new Bussineslayer();
    protected void Page_Load(object sender, EventArgs e)
    {
        // These checks run on every request, including the postback from the change button. A link
        // that expires while the form is open is therefore refused when the user submits.
        if (Request.QueryString["uid"] != null)
        {
            // An empty value, as in ?uid=, is answered the same way as a missing one.
            if (Request.QueryString["uid"].Length == 0)
            {
                Response.Write("<h1>Error 404 - Page Not Found</h1><h3>Online Test Application</h3>");
                Response.End();
            }

            else
            {
                string link_id = Request.QueryString["uid"];
                bool check = bl.check_forgor_password_link_valid(link_id);

                if (!check)
                {
                    Response.Write("<h1>Error 404 - Page Not Found</h1><h3>Online Test Application</h3>");
                    Response.End();
                }
                else
                {
                    // Expiry is checked only once the link is known to exist; a true result means
                    // the link has expired.
                    bool check_expired_datetime = bl.check_forgot_password_link_expired(link_id);
                    if(check_expired_datetime)
                    {
                        Response.Write("<h1>Error 419 - Authentication Timeout</h1><h3>This link is expired, You need to send agian a request for forgot password.</h3><h4>Online Test Application</h4>");
                        Response.End();
                    }
                }
            }
        }
        else
        {
            Response.Write("<h1>Error 404 - Page Not Found</h1><h3>Online Test Application</h3>");
            Response.End();
        }

    }
    /// <summary>
    /// This is the server-side minimum length: "abc12" (5 characters) fails and "abc123" (6)
    /// passes. When the length is enough, args.IsValid keeps its default of true.
    /// </summary>
    protected void CustomValidator_new_password_length_ServerValidate(object source, ServerValidateEventArgs args)
    {
        if (TextBox_new_password.Text.Length < 6)
        {
            args.IsValid = false;
        }
    }
    protected void Button_change_password_Click(object sender, EventArgs e)
    {
        if (Page.IsValid)
        {
            string link_id = Request.QueryString["uid"];
            // The framework helper's hash string is what gets stored, not the typed text. The
            // confirm box only feeds the compare validator.
            string password = FormsAuthentication.HashPasswordForStoringInConfigFile(TextBox_new_password.Text, "MD5");

            bool changed = bl.change_forgot_password(link_id, password);

            // Both boxes are emptied whether or not the change succeeded.
            refresh_change_password();

            if (changed)
            {
                Label_success.Text = "Your password changed successfully.";
                Label_success.ForeColor = System.Drawing.Color.Green;
                Label_success.Font.Bold = true;
            }
            else
            {
                Label_success.Text = "System down your password not changed successfully.";
                Label_success.ForeColor = System.Drawing.Color.Red;
                Label_success.Font.Bold = true;
            }
        }
    }

    public void refresh_change_password()
    {
        TextBox_new_password.Text = "";
        TextBox_confirm_new_password.Text = "";
    }
}
