/*
 * Signs in one of three account kinds chosen in the drop-down. Each branch checks that the
 * username exists for its kind and, for Student and Faculty, that the account is not blocked. It
 * then calls bl.login with "users", "admin" or "faculty", where "-1" means a wrong password. On
 * success the user id goes into the session with a 30-minute timeout, the kind is recorded in
 * Login_As.login_user_type, and the user is redirected to that kind's default page. Faculty also
 * get their subject id stored in the session.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;

public class login : System.Web.UI.Page
{
    protected Label Label_login_as;
    protected DropDownList DropDownList_login_as;
    protected Label lbl_username;
    protected TextBox txtbox_username;
    protected RequiredFieldValidator reqfieldvalid_username;
    protected Label lbl_username_exist;
    protected Label lbl_password;
    protected TextBox txtbox_password;
    protected RequiredFieldValidator reqfieldvalid_password;
    protected Label lbl_password_incorrect;
    protected Label lbl_block;
    protected Button btn_login;
    protected Button Button_registration;
    protected Panel Panel_login;

    Bussineslayer bl = new Bussineslayer();
    protected void Page_Load(object sender, EventArgs e)
    {
        // A visitor already recognised as logged in skips the form. A missing user_id becomes 0
        // before the check.
        if (bl.logged_in(Convert.ToInt32(Session["user_id"])))
        {
            Response.Redirect("Default.aspx");
        }
        
    }
    protected void btn_login_Click(object sender, EventArgs e)
    {
        // The three if blocks are independent checks, and the selected value matches at most one
        // of them. A successful branch ends the request with its redirect.
        string selected_login_as = DropDownList_login_as.SelectedValue;
        string username = txtbox_username.Text;
        string password = txtbox_password.Text;

        if(selected_login_as == "Student")
        {
            bool username_exist = bl.check_username_exist(username);

            if (!username_exist)
            {
                lbl_username_exist.Text = "This username does not exist.";
            }
            else
            {
                // The second argument is the same account-kind string that this branch later
                // passes to bl.login.
                bool account_block = bl.check_account_block(username, "users");

                if (account_block)
                {
                    lbl_block.Text = "Your account block by admin.";
                }
                else
                {
                    string user_id = bl.login(username, password, "users");

                    // bl.login reports a wrong password as the string "-1"; any other value is
                    // taken as the user's id.
                    if (user_id == "-1")
                    {
                        lbl_password_incorrect.Text = "Your password is incorrect.";
                    }
                    else
                    {
                        Session["user_id"] = user_id;
                        // Session.Timeout is in minutes, so an idle session ends after 30 minutes.
                        Session.Timeout = 30;

                        // This is set only after the id is stored. The public pages read it to
                        // send Faculty and Administrator users to their own areas.
                        Login_As.login_user_type = selected_login_as;

                        Response.Redirect("Default.aspx");
                    }
                }
                
            }
            
        }

        if(selected_login_as == "Administrator")
        {
            // Administrators have no block check, so the password is checked right after
            // existence.
            bool admin_username_exist = bl.check_admin_username_exist(username);

            if(!admin_username_exist)
            {
                lbl_username_exist.Text = "This username does not exist.";
            }
            else
            {
                string user_id = bl.login(username, password, "admin");

                if (user_id == "-1")
                {
                    lbl_password_incorrect.Text = "Your password is incorrect.";
                }
                else
                {
                    Session["user_id"] = user_id;
                    Session.Timeout = 30;

                    Login_As.login_user_type = selected_login_as;
                    

                    Response.Redirect("administrator/Default.aspx");
                }
            }
        }

        if(selected_login_as == "Faculty")
        {
            bool faculty_username_exist = bl.check_faculty_username_exist(username);

            if(!faculty_username_exist)
            {
                lbl_username_exist.Text = "This username does not exist.";
            }
            else
            {
                bool account_block = bl.check_account_block(username, "faculty");

                if (account_block)
                {
                    lbl_block.Text = "Your account block by admin.";
                }
                else
                {
                    string user_id = bl.login(username, password, "faculty");

                    if (user_id == "-1")
                    {
                        lbl_password_incorrect.Text = "Your password is incorrect.";
                    }
                    else
                    {

                        Session["user_id"] = user_id;
                        Session.Timeout = 30;

                        // Rows[0] requires at least one subject row for this faculty user. Only
                        // the first fk_subject_id is kept: with subjects 4 and 7 returned in that
                        // order, the session gets 4.
                        DataTable dt = bl.faculty_subject_id(user_id);

                        int subject_id = Convert.ToInt32(dt.Rows[0]["fk_subject_id"]);
                        // This is stored as an int; the public pages read subject_id back through
                        // Convert.ToInt32 for their exam check.
                        Session["subject_id"] = subject_id;

                        Login_As.login_user_type = selected_login_as;

                        Response.Redirect("faculty/Default.aspx");
                    }
                }
            }
        }
    }
    protected void Button_registration_Click(object sender, EventArgs e)
    {
        Response.Redirect("registration.aspx");
    }
    
}
