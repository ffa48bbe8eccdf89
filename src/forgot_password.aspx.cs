/*
 * Runs the "forgot password" request. Logged-in users are redirected away. The email validator
 * rejects addresses the business layer does not know. The send handler then looks up that user,
 * creates a random 32-character hex link id and stores it in forgot_password_users with a request
 * time and an expiry 5 hours later. It then emails a reset link carrying that id. After a
 * successful send the browser goes to forgot_password_success.aspx; on any failure a red error
 * label is shown instead.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Collections;
using System.Data;

public partial class forgot_password : System.Web.UI.Page
{
    Bussineslayer bl = new Bussineslayer();
    protected void Page_Load(object sender, EventArgs e)
    {
        // Same guard as the registration page: a missing session value converts to 0.
        if (bl.logged_in(Convert.ToInt32(Session["user_id"])))
        {
            Response.Redirect("Default.aspx");
        }
    }
    protected void Button_back_Click(object sender, EventArgs e)
    {
        Response.Redirect("login.aspx");
    }
    protected void CustomValidator_email_ServerValidate(object source, ServerValidateEventArgs args)
    {
        string email = TextBox_email.Text;
        bool flag = bl.check_email_exist(email);
        // A false result means the address was not found, so the request is rejected before any
        // link is created.
        if (flag == false)
        {
            args.IsValid = false;
        }
    }
    protected void Button_send_Click(object sender, EventArgs e)
    {
        if (IsValid)
        {
            // generate random link id
            byte[] link_id_bytes = new byte[16];
            // The link id comes from a cryptographic random generator, so the id alone is what
            // identifies the reset request in the URL.
            using (var rng = new System.Security.Cryptography.RNGCryptoServiceProvider())
            {
                rng.GetBytes(link_id_bytes);
            }

            string email = TextBox_email.Text;
            DataTable dt = bl.get_forgot_password_user_detail(email);
            // Reading Rows[0] assumes the lookup returned at least one row, which the email
            // validator above is meant to guarantee.
            string user_id = dt.Rows[0]["user_id"].ToString();
            string first_name = dt.Rows[0]["first_name"].ToString();
            string last_name = dt.Rows[0]["last_name"].ToString();
            string user_email = dt.Rows[0]["email"].ToString();
            // BitConverter.ToString yields 16 dash-separated pairs such as "A1-0F-…". Removing the
            // dashes leaves 32 uppercase hex characters.
            string link_id = BitConverter.ToString(link_id_bytes).Replace("-", "");

            DateTime requestdate = DateTime.Now;
            // The format uses a 12-hour clock with an AM/PM designator. The month abbreviation
            // follows the current culture.
            string datetimes = requestdate.ToString("dd-MMM-yy hh:mm:ss tt");
            // The 5-hour window matches the expiry promised in the email text.
            DateTime expiredateAfter5hours = DateTime.Now.AddHours(5);
            string Expiredatetimes = expiredateAfter5hours.ToString("dd-MMM-yy hh:mm:ss tt");

            Hashtable ht = new Hashtable();
            ht.Add("TABLENAME", "forgot_password_users");
            ht.Add("COLUMN_NAME", "user_id, first_name, last_name, email, link_id, ResetRequestDateTime, ResetRequestExpire");
            // user_id is inserted unquoted as a number. The name and email fields are
            // quote-escaped because they are user-controlled text.
            ht.Add("COLUMN_VALUES", user_id + ", '" + sql_escape(first_name) + "', '" + sql_escape(last_name) + "', '" + sql_escape(user_email) + "' , '" + link_id + "', '" + datetimes + "', '" + Expiredatetimes + "'");

            // The generic insert used for registration is reused here, so -1 again means failure.
            int i = bl.registration(ht);
            if (i == -1)
            {
                Label_success.Text = "System down Password not successfully send to your email.";
                Label_success.ForeColor = System.Drawing.Color.Red;
                Label_success.Font.Bold = true;
            }
            else
            {
                // The reset page receives the link id in the uid query parameter. The base address
                // comes from the site_url app setting.
                string resetUrl = System.Configuration.ConfigurationManager.AppSettings["site_url"] + "change_forgot_password.aspx?uid=" + link_id;
                try
                {
                    string email_id = System.Configuration.ConfigurationManager.AppSettings["email"].ToString();
                    string password = System.Configuration.ConfigurationManager.AppSettings["password"].ToString();

                    System.Net.Mail.MailMessage mail_message = new System.Net.Mail.MailMessage();
                    mail_message.From = new System.Net.Mail.MailAddress(email_id);
                    mail_message.To.Add(user_email);
                    mail_message.Subject = "Forgot Password Online Test Application";
                    mail_message.IsBodyHtml = true;
                    mail_message.Body = "<strong>Hello! " + first_name + " " + last_name + "</strong><br><p> You just requested a forgot password.<br /><br /> Please click on following link to chnage your password.<br /><br /><strong>This link is automatically expire within 5 hours.</strong><br /><br />" + resetUrl + "<br /><br /> If you did not request to change your password, you can safely ignore this email.<br /><br /><strong>- Online Test Application Team</strong></p>";

                    // No host is set here, so the SMTP server comes from the application's mail
                    // configuration.
                    System.Net.Mail.SmtpClient smtp_client = new System.Net.Mail.SmtpClient();
                    smtp_client.Credentials = new System.Net.NetworkCredential(email_id, password);
                    smtp_client.Send(mail_message);

                    refresh_forgot_password();
                    Response.Redirect("forgot_password_success.aspx");
                }
                catch (Exception)
                {
                    // Any exception reaches this point, including a missing app setting or a
                    // failed send.
                    Label_success.Text = "System down Password not successfully send to your email.";
                    Label_success.ForeColor = System.Drawing.Color.Red;
                    Label_success.Font.Bold = true;
                }
            }
        }
    }
    private static string sql_escape(string value)
    {
        return value == null ? null : value.Replace("'", "''");
    }
    public void refresh_forgot_password()
    {
        TextBox_email.Text = "";
    }
}
