/*
 * Mails users their username. A custom validator rejects any address the business layer does not
 * know. A valid submit looks up the user's first and last name, username and stored email, sends
 * them in an HTML message from the configured account, and redirects to
 * forgot_username_success.aspx. A failure while reading settings or sending keeps the user here
 * with a red message.
 */
using System;
using System.Configuration;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Net.Mail;
using System.Net;
using System.Drawing;

public class forgot_username : System.Web.UI.Page
{
    protected Label Label_success;
    protected Label Label_email;
    protected TextBox TextBox_email;
    protected RequiredFieldValidator RequiredFieldValidator_email;
    protected RegularExpressionValidator RegularExpressionValidator_email;
    protected CustomValidator CustomValidator_email;
    protected Button Button_send;
    protected Button Button_back;
    protected Panel Panel_login;

    Bussineslayer bl = new Bussineslayer();
    protected void Page_Load(object sender, EventArgs e)
    {
        
    }
    /// <summary>
    /// This runs during postback validation, so the Page.IsValid check in Button_send_Click already
    /// includes the lookup. An unknown email sets IsValid to false.
    /// </summary>
    protected void CustomValidator_email_ServerValidate(object source, ServerValidateEventArgs args)
    {
        string email = TextBox_email.Text;
        bool email_exist = bl.check_email_exist(email);
        if (!email_exist)
        {
            args.IsValid = false;
        }
    }
    protected void Button_back_Click(object sender, EventArgs e)
    {
        Response.Redirect("login.aspx");
    }

    public void refresh_forgot_username()
    {
        TextBox_email.Text = "";
    }
    protected void Button_send_Click(object sender, EventArgs e)
    {
        if(Page.IsValid)
        {
            string email = TextBox_email.Text;
            // Rows[0] relies on the validator having confirmed that the email exists. This lookup
            // sits outside the try, so its exceptions are not turned into the red message.
            DataTable dt = bl.get_forgot_username_user_detail(email);
            string first_name = dt.Rows[0]["first_name"].ToString();
            string last_name = dt.Rows[0]["last_name"].ToString();
            string username = dt.Rows[0]["username"].ToString();
            string user_email = dt.Rows[0]["email"].ToString();

            try
            {
                string email_id = System.Configuration.ConfigurationManager.AppSettings["email"].ToString();
                string password = System.Configuration.ConfigurationManager.AppSettings["password"].ToString();

                MailMessage mail = new MailMessage();
                mail.From = new MailAddress(email_id);
                // The mail goes to the email stored for the user, not to the typed text.
                mail.To.Add(user_email);
                mail.Subject = "Forgot Username Online Test Application";
                mail.IsBodyHtml = true;

                mail.Body = "<strong>Hello! " + first_name + " " + last_name + "</strong><br><p> You just requested a forgot username.<br /><br /> Your username is: <strong>" + username + "</strong><br /><br />"
+ " If you did not request to your username, you can safely ignore this email.<br /><br /><strong>- Online Test Application Team</strong></p>";

                // The host and port come from the application's mail configuration; only the
                // credentials are set here.
                SmtpClient smtp = new SmtpClient();

                smtp.Credentials = new NetworkCredential(email_id, password);

                smtp.Send(mail);

                refresh_forgot_username();
                Response.Redirect("forgot_username_success.aspx");
            }

            catch (Exception ex)
            {
                // This is reached when a setting is missing, the address is rejected or Send
                // throws; the typed email stays in the box.
                Label_success.Text = "System down Password not successfully send to your email.";
                Label_success.ForeColor = System.Drawing.Color.Red;
                Label_success.Font.Bold = true;
            }
        }
    }
}
