/*
 * Drives the account pages end to end through Browser. Register and Login each start a fresh
 * session, load the form page so that Post can copy its hidden fields, then submit the form. The
 * tests cover student registration and the redirects around login and logout, the landing page for
 * each role, one message for each login mistake, and the registration field checks. Faculty and
 * administrator accounts are inserted straight into the database with upper(md5(...)), so they
 * match the hash that login computes. Stored state is checked through Browser.Sql.
 */
using Xunit;

public class AccountsTests
{
    /// <summary>
    /// The default birthdate is in the dd-mm-yyyy form the page expects. The returned browser holds
    /// the result page.
    /// </summary>
    static async Task<Browser> Register(string username, string email, string password = "secret1", string birthdate = "25-12-2000")
    {
        var browser = new Browser();
        // The Get has to come first because Post takes the view state from the page last read.
        await browser.Get("registration.aspx");
        await browser.Post("txtbox_first_name", "Asha", "txtbox_last_name", "Rao", "txtbox_user_name", username,
            "txtbox_pass", password, "txtbox_email", email, "txtbox_birthdate", birthdate,
            "dropdownlist_qualification", "Bachelor", "radio_btnlist_gender", "Female", "dropdownlist_country", "India",
            "btn_registration_submit", "Register");
        return browser;
    }

    static async Task<Browser> Login(string role, string username, string password)
    {
        var browser = new Browser();
        await browser.Get("login.aspx");
        await browser.Post("DropDownList_login_as", role, "txtbox_username", username, "txtbox_password", password, "btn_login", "Login");
        return browser;
    }

    [Fact]
    public async Task Student_registers_logs_in_and_out()
    {
        var browser = await Register("asha", "asha@example.org");
        Assert.Contains("You have been registered successfully!", browser.Page);
        // After a successful registration the username box is rendered without a value attribute,
        // meaning the form was cleared.
        Assert.Contains("id=\"txtbox_user_name\" />", browser.Page);
        // The profile image follows the chosen gender.
        Assert.Equal("images/female.jpg", Browser.Sql("SELECT profile_image FROM users WHERE username = 'asha'"));

        await browser.Get("login.aspx");
        await browser.Post("DropDownList_login_as", "Student", "txtbox_username", "asha", "txtbox_password", "secret1", "btn_login", "Login");
        // A logged-in student who opens login or registration is sent to Default.aspx.
        Assert.Equal("/Default.aspx", browser.Url.AbsolutePath);
        await browser.Get("login.aspx");
        Assert.Equal("/Default.aspx", browser.Url.AbsolutePath);
        await browser.Get("registration.aspx");
        Assert.Equal("/Default.aspx", browser.Url.AbsolutePath);

        await browser.Get("logged_in_logout.aspx");
        // Logging out redirects to login.aspx, which is then served normally instead of being
        // redirected.
        Assert.Equal("/login.aspx", browser.Url.AbsolutePath);
        await browser.Get("login.aspx");
        Assert.Equal("/login.aspx", browser.Url.AbsolutePath);
    }

    [Fact]
    public async Task Faculty_and_administrator_log_in_to_their_areas()
    {
        // upper(md5(...)) gives the same uppercase hex that login computes from "secret1".
        Browser.Sql("INSERT INTO admin (username, password) VALUES ('boss', upper(md5('secret1')))");
        var subject = Browser.Sql("INSERT INTO subjects (subject_name, subject_info) VALUES ('Physics', 'Motion') RETURNING subject_id");
        // @p0 is bound to the subject id returned by the insert above.
        Browser.Sql("INSERT INTO faculty (username, password, fk_subject_id) VALUES ('tutor', upper(md5('secret1')), @p0)", subject);

        var browser = await Login("Administrator", "boss", "secret1");
        Assert.Equal("/administrator/Default.aspx", browser.Url.AbsolutePath);
        await browser.Get("logged_in_logout.aspx");

        browser = await Login("Faculty", "tutor", "secret1");
        Assert.Equal("/faculty/Default.aspx", browser.Url.AbsolutePath);
        await browser.Get("Default.aspx");
        // While a faculty member is logged in, the root Default.aspx redirects to the faculty
        // area. AbsolutePath is compared with its exact letter case.
        Assert.Equal("/Faculty/Default.aspx", browser.Url.AbsolutePath);
        await browser.Get("logged_in_logout.aspx");
        await browser.Get("Default.aspx");
        // After logout, Default.aspx no longer redirects.
        Assert.Equal("/Default.aspx", browser.Url.AbsolutePath);
    }

    [Fact]
    public async Task Login_tells_each_mistake()
    {
        await Register("ravi", "ravi@example.org");
        await Register("blocked", "blocked@example.org");
        // The block flag is set directly, since no page does it here.
        Browser.Sql("UPDATE users SET account_block = true WHERE username = 'blocked'");
        Browser.Sql("INSERT INTO admin (username, password) VALUES ('chief', upper(md5('secret1')))");
        var subject = Browser.Sql("INSERT INTO subjects (subject_name, subject_info) VALUES ('Biology', 'Cells') RETURNING subject_id");
        Browser.Sql("INSERT INTO faculty (username, password, fk_subject_id, account_block) VALUES ('held', upper(md5('secret1')), @p0, true)", subject);
        Browser.Sql("INSERT INTO faculty (username, password, fk_subject_id) VALUES ('prof', upper(md5('secret1')), @p0)", subject);

        foreach (var role in new[] { "Student", "Faculty", "Administrator" })
            Assert.Contains("This username does not exist.", (await Login(role, "nobody", "secret1")).Page);
        Assert.Contains("Your account block by admin.", (await Login("Student", "blocked", "secret1")).Page);
        Assert.Contains("Your account block by admin.", (await Login("Faculty", "held", "secret1")).Page);
        // A wrong password is reported separately for each of the three roles.
        Assert.Contains("Your password is incorrect.", (await Login("Student", "ravi", "wrong1")).Page);
        Assert.Contains("Your password is incorrect.", (await Login("Faculty", "prof", "wrong1")).Page);
        Assert.Contains("Your password is incorrect.", (await Login("Administrator", "chief", "wrong1")).Page);
        Assert.Contains("Enter your username.", (await Login("Student", "", "")).Page);
    }

    [Fact]
    public async Task Registration_refuses_bad_fields()
    {
        await Register("taken", "taken@example.org");
        // Empty username and e-mail fields produce both messages on the same page.
        var page = (await Register("", "")).Page;
        Assert.Contains("Enter a username.", page);
        Assert.Contains("Enter your e-mail.", page);
        Assert.Contains("The password needs at least 6 characters.", (await Register("shorty", "shorty@example.org", "abc")).Page);
        // Today's date fails the "at least a month ago" rule, and "12-25-2000" fails because 25 is
        // not a month in dd-mm-yyyy.
        foreach (var birthdate in new[] { DateTime.Now.ToString("dd-MM-yyyy"), "12-25-2000" })
            Assert.Contains("Enter a birth date (dd-mm-yyyy) at least a month ago.", (await Register("baby", "baby@example.org", birthdate: birthdate)).Page);
        // The second attempt with the same name and e-mail must report both as taken.
        page = (await Register("taken", "taken@example.org")).Page;
        Assert.Contains("This username is already taken.", page);
        Assert.Contains("This e-mail is already registered.", page);
        // Only the first "taken" row may exist. count(*) comes back as bigint, hence 1L, and ''
        // catches a stored empty username.
        Assert.Equal(1L, Browser.Sql("SELECT count(*) FROM users WHERE username IN ('taken', 'shorty', 'baby', '')"));
    }
}
