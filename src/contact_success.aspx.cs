/*
 * Shows the contact confirmation to anonymous visitors and students after the role redirects. A
 * student whose session still marks an exam is sent back to it. Unlike the other pages, the
 * real-exam redirect here puts no exam_id in the query string.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;

public class contact_success : System.Web.UI.Page
{
    protected Label Label_success;
    protected Panel Panel_login;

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

        if (bl.check_subject_id_set_or_not(Convert.ToInt32(Session["subject_id"])) && Session["exam_type"] == "practice_exam")
        {
            Response.Redirect("Student/practice_exam.aspx");
            Response.End();
        }


        else if (bl.check_subject_id_set_or_not(Convert.ToInt32(Session["subject_id"])) && Session["exam_type"] == "real_exam")
        {
            Response.Redirect("Student/real_exam.aspx");
            Response.End();
        }
    }
}
