/*
 * Handles sign-up for a new user account. Page_Load sends visitors who are already logged in to
 * Default.aspx. The four server validators check password length, birthdate, and whether the
 * username and email are free, and together they set IsValid. The submit handler reads that flag,
 * quote-escapes the form values, hashes the password, picks a default profile image and hands one
 * insert to the business layer. On success it clears the form.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Collections;
using System.Globalization;

public partial class registration : System.Web.UI.Page
{
    Bussineslayer bl = new Bussineslayer();
    /// <summary>
    /// A missing session value converts to 0, and that 0 is then passed to logged_in.
    /// </summary>
    protected void Page_Load(object sender, EventArgs e)
    {
        if (bl.logged_in(Convert.ToInt32(Session["user_id"])))
        {
            Response.Redirect("Default.aspx");
        }
    }
    protected void btn_registration_submit_Click(object sender, EventArgs e)
    {
        // IsValid combines every validator on the page, including the server-side custom ones
        // below. Nothing is inserted unless all of them pass.
        if (IsValid)
        {

            // Each text value has its single quotes doubled because it is later placed inside
            // quoted literals, so O'Brien becomes O''Brien.
            string fname = sql_escape(txtbox_first_name.Text);
            string lname = sql_escape(txtbox_last_name.Text);
            string user_name = sql_escape(txtbox_user_name.Text);
            // The password is not escaped, because the hex hash string contains no quotes.
            string pass = System.Web.Security.FormsAuthentication.HashPasswordForStoringInConfigFile(txtbox_pass.Text, "MD5");
            string email = sql_escape(txtbox_email.Text);
            string DOB = sql_escape(txtbox_birthdate.Text);
            string qualification = sql_escape(dropdownlist_qualification.SelectedValue);
            string gender = radio_btnlist_gender.SelectedValue;
            string country = sql_escape(dropdownlist_country.SelectedValue);
            string profile_image;
            // The raw selection is compared before escaping. Anything other than "Male", including
            // no selection, gets the female image.
            if (gender == "Male")
            {
                profile_image = "images/male.jpg";
            }
            else
            {
                profile_image = "images/female.jpg";
            }
            gender = sql_escape(gender);
            Hashtable ht = new Hashtable();
            ht.Add("TABLENAME", "users");
            // The column list and the value list must keep the same ten items in the same order,
            // because they are paired by position.
            ht.Add("COLUMN_NAME", "first_name, last_name, username, password, email, birthdate, qualification, gender, country, profile_image");
            ht.Add("COLUMN_VALUES", "'" + fname + "', '" + lname + "', '" + user_name + "', '" + pass + "','" + email + "' , '" + DOB + "', '" + qualification + "', '" + gender + "', '" + country + "', '" + profile_image + "'");
            int i = bl.registration(ht);
            // The business layer signals failure with -1, and any other value counts as success.
            if (i == -1)
            {
                lbl_registered_successfully.Text = "System down you are not registered successfully.";
                lbl_registered_successfully.ForeColor = System.Drawing.Color.Red;
                lbl_registered_successfully.Font.Bold = true;
            }
            else
            {
                lbl_registered_successfully.Text = "You have been registered successfully!";
                lbl_registered_successfully.ForeColor = System.Drawing.Color.Green;
                lbl_registered_successfully.Font.Bold = true;
                refresh_registration();
            }
        }
    }
    /// <summary>
    /// Returns null for null input. Otherwise every ' becomes '', which keeps the value inside its
    /// quoted literal.
    /// </summary>
    private static string sql_escape(string value)
    {
        return value == null ? null : value.Replace("'", "''");
    }
    public void refresh_registration()
    {
        txtbox_first_name.Text = "";
        txtbox_last_name.Text = "";
        txtbox_user_name.Text = "";
        txtbox_pass.Text = "";
        txtbox_email.Text = "";
        txtbox_birthdate.Text = "";
        // Setting SelectedValue to "0" needs a list item with that value, or the setter throws.
        dropdownlist_qualification.SelectedValue = "0";
        radio_btnlist_gender.ClearSelection();
        dropdownlist_country.SelectedValue = "0";
    }
    protected void customvalidator_pass_length_ServerValidate(object source, ServerValidateEventArgs args)
    {
        // A password shorter than 6 characters fails. Otherwise args.IsValid keeps its default of
        // true.
        if (txtbox_pass.Text.Length < 6)
        {
            args.IsValid = false;
        }
    }
    protected void CustomValidator1_ServerValidate(object source, ServerValidateEventArgs args)
    {
        string user_date = txtbox_birthdate.Text;
        DateTime one_month_ago = DateTime.Now.AddMonths(-1);
        // Parsing uses day-month-year with dashes, so input such as 15-03-2000 reads as 15 March.
        var culture = new DateTimeFormatInfo
        {
            ShortDatePattern = "dd-MM-yyyy",
            DateSeparator = "-"
        };
        DateTime date_to_check;
        // Text that cannot be parsed fails. So does any date later than one month before now,
        // which includes future dates.
        if (!DateTime.TryParse(user_date, culture, DateTimeStyles.None, out date_to_check) || date_to_check > one_month_ago)
        {
            args.IsValid = false;
        }
    }
    protected void customvalidator_unique_username_ServerValidate(object source, ServerValidateEventArgs args)
    {
        string username = txtbox_user_name.Text;
        bool flag = bl.check_unique_username(username);
        // A true result from the check makes the username invalid, so true is treated as "already
        // in use".
        if (flag == true)
        {
            args.IsValid = false;
        }
    }
    protected void customvalid_unique_email_ServerValidate(object source, ServerValidateEventArgs args)
    {
        string email = txtbox_email.Text;
        // Same rule as the username check, applied to the email address.
        bool flag = bl.check_unique_email(email);
        if (flag == true)
        {
            args.IsValid = false;
        }
    }
}
