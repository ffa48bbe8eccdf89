using System.Diagnostics;
using System.Net.Sockets;
using Xunit;

public class MailTests
{
    static object AddUser(string username, string email)
    {
        // RETURNING gives the new user_id, which the expired-link test uses as a foreign key.
        return Browser.Sql("INSERT INTO users (first_name, last_name, username, password, email, birthdate, qualification, gender, country, profile_image) " +
            "VALUES ('Lena', 'Hart', @p0, upper(md5('old-secret')), @p1, '01-01-2000', 'Master', 'Female', 'India', 'images/female.jpg') RETURNING user_id", username, email);
    }

    /// <summary>
    /// The page is loaded first so that Post can reuse its hidden fields.
    /// </summary>
    static async Task<Browser> Send(string page, params string[] fields)
    {
        var browser = new Browser();
        await browser.Get(page);
        await browser.Post(fields);
        return browser;
    }

    static Task<Browser> Contact(string name, string email)
    {
        return Send("Contact.aspx", "TextBox_name", name, "TextBox_email", email, "TextBox_subject", "Exam dates",
            "TextBox_message", "When is the next exam?", "Button_send", "Send");
    }

    [Fact]
    public async Task Contact_message_reaches_the_site_mailbox()
    {
        var browser = await Contact("Omar", "omar@example.org");
        Assert.Equal("/contact_success.aspx", browser.Url.AbsolutePath);
        // Contact messages go to the site's own mailbox, and the test checks that each submitted
        // field appears in the body.
        var mail = Browser.Mail("onlinetest@localhost");
        foreach (var part in new[] { "Omar", "omar@example.org", "Exam dates", "When is the next exam?" })
            Assert.Contains(part, mail);
    }

    [Fact]
    public async Task Contact_refuses_bad_fields_and_tells_when_mail_is_down()
    {
        var page = (await Contact("", "")).Page;
        Assert.Contains("Enter your name.", page);
        Assert.Contains("Enter your e-mail.", page);
        Assert.Contains("Enter a valid e-mail.", (await Contact("Omar", "not-an-address")).Page);

        // pkill -f matches the server's command line. Waiting for pkill to exit ensures the server
        // is gone before the form is posted.
        Process.Start("pkill", "-f aiosmtpd.handlers.Mailbox").WaitForExit();
        try
        {
            Assert.Contains("System down feedback not successfully send.", (await Contact("Omar", "omar@example.org")).Page);
        }
        finally
        {
            // The trailing & backgrounds the server inside bash, so WaitForExit returns at once.
            // Its output is discarded.
            Process.Start("bash", "-c \"/usr/bin/python3 -m aiosmtpd -n -l 127.0.0.1:2525 -c aiosmtpd.handlers.Mailbox " + Browser.MailFolder + " >/dev/null 2>&1 &\"").WaitForExit();
            // The loop polls up to 50 times at 100 ms, about 5 seconds, and stops at the first
            // successful connection.
            for (int i = 0; i < 50; i++)
            {
                try { new TcpClient("127.0.0.1", 2525).Dispose(); break; }
                catch (SocketException) { Thread.Sleep(100); }
            }
        }
    }

    [Fact]
    public async Task Forgot_username_mails_the_username()
    {
        AddUser("lena", "lena@example.org");
        var browser = await Send("forgot_username.aspx", "TextBox_email", "nobody@example.org", "Button_send", "Send");
        Assert.Contains("This e-mail is not registered.", browser.Page);
        // An unregistered address must produce the message and no mail.
        Assert.Null(Browser.Mail("nobody@example.org"));

        browser = await Send("forgot_username.aspx", "TextBox_email", "lena@example.org", "Button_send", "Send");
        Assert.Equal("/forgot_username_success.aspx", browser.Url.AbsolutePath);
        Assert.Contains("Your username is: <strong>lena</strong>", Browser.Mail("lena@example.org"));
    }

    [Fact]
    public async Task Forgot_password_link_sets_a_new_password()
    {
        AddUser("nora", "nora@example.org");
        var browser = await Send("forgot_password.aspx", "TextBox_email", "nobody@example.org", "Button_send", "Send");
        Assert.Contains("This e-mail is not registered.", browser.Page);

        browser = await Send("forgot_password.aspx", "TextBox_email", "nora@example.org", "Button_send", "Send");
        Assert.Equal("/forgot_password_success.aspx", browser.Url.AbsolutePath);
        // The link id is generated by the site, so it is read back from the database.
        var link_id = (string)Browser.Sql("SELECT link_id FROM forgot_password_users WHERE email = 'nora@example.org'");
        // Expiry minus request time, rounded to hours, must be 5. round returns numeric, which
        // reads as decimal 5m.
        Assert.Equal(5m, Browser.Sql("SELECT round(extract(epoch FROM ResetRequestExpire - ResetRequestDateTime) / 3600) FROM forgot_password_users WHERE link_id = @p0", link_id));
        var link = "http://localhost:1293/change_forgot_password.aspx?uid=" + link_id;
        Assert.Contains(link, Browser.Mail("nora@example.org"));

        // Each following Post submits the page from the previous response, so all three stay on
        // the change-password form.
        await browser.Get(link);
        Assert.Contains("The password needs at least 6 characters.", await browser.Post("TextBox_new_password", "abc", "TextBox_confirm_new_password", "abc", "Button_change_password", "Change Password"));
        Assert.Contains("The passwords do not match.", await browser.Post("TextBox_new_password", "new-secret", "TextBox_confirm_new_password", "other-secret", "Button_change_password", "Change Password"));
        Assert.Contains("Your password changed successfully.", await browser.Post("TextBox_new_password", "new-secret", "TextBox_confirm_new_password", "new-secret", "Button_change_password", "Change Password"));

        await browser.Get("login.aspx");
        // Logging in with the new password proves the update reached the users row.
        await browser.Post("DropDownList_login_as", "Student", "txtbox_username", "nora", "txtbox_password", "new-secret", "btn_login", "Login");
        Assert.Equal("/Default.aspx", browser.Url.AbsolutePath);
        await browser.Get("logged_in_logout.aspx");
    }

    [Fact]
    public async Task Change_password_refuses_missing_unknown_and_expired_links()
    {
        var user_id = AddUser("ivo", "ivo@example.org");
        // The values go in table column order. The expiry is long past, so the link exists but has
        // timed out.
        Browser.Sql("INSERT INTO forgot_password_users VALUES (@p0, 'Lena', 'Hart', 'ivo@example.org', 'OLDLINK', '01-Jan-20 01:00:00 PM', '01-Jan-20 06:00:00 PM')", user_id);
        var browser = new Browser();
        // A missing uid, an empty uid and an unknown uid all get the 404 page.
        foreach (var path in new[] { "change_forgot_password.aspx", "change_forgot_password.aspx?uid=", "change_forgot_password.aspx?uid=UNKNOWN" })
            Assert.Contains("Error 404 - Page Not Found", await browser.Get(path));
        // A known but expired link gets the 419 page instead.
        Assert.Contains("Error 419 - Authentication Timeout", await browser.Get("change_forgot_password.aspx?uid=OLDLINK"));
    }
}
