/*
 * Logs the user out. If the session still marks a practice or real exam, the user is returned to
 * it instead. Otherwise the session is abandoned and cleared, Login_As.login_user_type is reset to
 * empty, and the user is redirected to login.aspx.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

public class logged_in_logout : System.Web.UI.Page
{
    protected System.Web.UI.HtmlControls.HtmlForm form1;

    Bussineslayer bl = new Bussineslayer();
    protected void Page_Load(object sender, EventArgs e)
    {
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

        Session.Abandon();
        Session.Clear();
        Login_As.login_user_type = "";
        Response.Redirect("login.aspx");
        
    }
}
