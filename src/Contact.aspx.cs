/*
 * Handles the contact form. Page_Load applies the same role and exam-in-progress redirects as the
 * other public pages. A valid submission is mailed as HTML to the application's own configured
 * address, the fields are cleared and the user goes to contact_success.aspx. A failure while
 * reading settings or sending leaves the user on the page with a red message.
 */
using System;
using System.Configuration;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Net.Mail;
using System.Net;
using System.Drawing;

public class contact : System.Web.UI.Page
{
    protected Panel Panel_question;
    protected ValidationSummary ValidationSummary_contact;
    protected TextBox TextBox_name;
    protected RequiredFieldValidator RequiredFieldValidator_name;
    protected TextBox TextBox_email;
    protected RequiredFieldValidator RequiredFieldValidator_email;
    protected RegularExpressionValidator RegularExpressionValidator_valid_email;
    protected TextBox TextBox_subject;
    protected RequiredFieldValidator RequiredFieldValidator_subject;
    protected TextBox TextBox_message;
    protected RequiredFieldValidator RequiredFieldValidator_message;
    protected Button Button_send;
    protected Label Label_success;
    protected Panel Panel_contact;
    protected Panel Panel_login;

    /// <summary>
    /// This business-layer instance serves Page_Load's exam check; one is created for each page
    /// object.
    /// </summary>
    Bussineslayer bl = new Bussineslayer();

    protected void Page_Load(object sender, EventArgs e)
    {
        string login_user_type = Login_As.login_user_type;
        switch (login_user_type)
        {
            case "Student":
                break;
            case "Faculty":
                Response.Redirect("Faculty/Default.aspx");
                break;
            case "Administrator":
                Response.Redirect("Administrator/Default.aspx");
                break;
        }

        // A missing subject_id becomes 0 through Convert.ToInt32 before the check, and the
        // practice branch is tested before the real-exam one.
        if (bl.check_subject_id_set_or_not(Convert.ToInt32(Session["subject_id"])) && Session["exam_type"] == "practice_exam")
        {
            Response.Redirect("Student/practice_exam.aspx");
            Response.End();
        }


        else if (bl.check_subject_id_set_or_not(Convert.ToInt32(Session["subject_id"])) && Session["exam_type"] == "real_exam")
        {
            Response.Redirect("Student/real_exam.aspx?exam_id=" + Link_ID.exam_id);
            Response.End();
        }
    }
    protected void Button_send_Click(object sender, EventArgs e)
    {
        // Page.IsValid combines the required-field validators and the email-format validator. If
        // any of them fails, nothing is read or sent.
        if (Page.IsValid)
        {
            //get the user text
            string name = TextBox_name.Text;
            string email = TextBox_email.Text;
            string subject = TextBox_subject.Text;
            string message = TextBox_message.Text;

            try
            {
                // The same configured address is the sender, the recipient and the SMTP login, so
                // the visitor's email appears only inside the body. A missing email or password
                // setting makes ToString throw, and that exception lands in the catch below.
                string email_id = System.Configuration.ConfigurationManager.AppSettings["email"].ToString();
                string password = System.Configuration.ConfigurationManager.AppSettings["password"].ToString();

                MailMessage mail = new MailMessage();
                mail.From = new MailAddress(email_id);
                mail.To.Add(email_id);
                mail.Subject = "Contact Us - Online Test Application";
                mail.IsBodyHtml = true;
                mail.Body = "From -: <strong>" + email + "</strong><br />Name :- <strong>" + name + "</strong><br />Subject :- <strong>" + subject + "</strong><br /><br />Message :- <strong><p>" + message + "</strong><br /></p>";
                // The parameterless SmtpClient takes its host and port from the application's mail
                // configuration; only the credentials are set in code.
                SmtpClient smtp = new SmtpClient();

                smtp.Credentials = new NetworkCredential(email_id, password);

                // Both objects are disposed once Send returns or throws, which releases the SMTP
                // connection.
                using (mail)
                using (smtp)
                {
                    smtp.Send(mail);
                }

                refresh_contact();
                Response.Redirect("contact_success.aspx");
            }

            catch (Exception ex)
            {
                // Posted text boxes keep their values, so after this message the user can resend
                // without retyping.
                Label_success.Text = "System down feedback not successfully send.";
                Label_success.ForeColor = System.Drawing.Color.Red;
                Label_success.Font.Bold = true;
            }
        }
    }

    /// <summary>
    /// Empties all four inputs after a successful send.
    /// </summary>
    public void refresh_contact()
    {
        TextBox_name.Text = "";
        TextBox_email.Text = "";
        TextBox_subject.Text = "";
        TextBox_message.Text = "";
    }
}
