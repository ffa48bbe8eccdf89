/*
 * Shows study materials per subject. On the first request the subject drop-down is filled from the
 * business layer, with a "Select Subject" placeholder of value 0 at the top. Each change of
 * selection loads that subject's description and its material links, then builds a table of
 * new-window hyperlinks inside the update panel, or a red notice when the subject has none.
 * Page_Load also applies the role and exam-in-progress redirects shared with the other public
 * pages.
 */
using System;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Drawing;

public class materials : System.Web.UI.Page
{
    protected DropDownList DropDownList_subject;
    protected RequiredFieldValidator RequiredFieldValidator_subject;
    protected Panel Panel_practice_exam;
    protected Label Label_subject_information;
    protected Panel Panel_materials_link;
    protected UpdatePanel UpdatePanel_subject_information;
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

        // Binding only on the first request keeps the user's choice across postbacks. Rebinding
        // every time would reset the list before the change handler reads SelectedValue.
        if (!IsPostBack)
        {
            fill_subject_drop_down_list();
        }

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
    public void fill_subject_drop_down_list()
    {
        DropDownList_subject.DataSource = bl.Getsubjectlist();

        DropDownList_subject.DataTextField = "subject_name";
        DropDownList_subject.DataValueField = "subject_id";
        DropDownList_subject.DataBind();
        // The placeholder is inserted after DataBind, so the bind does not remove it and it stays
        // at index 0. Its value "0" is what the change handler treats as "nothing chosen".
        DropDownList_subject.Items.Insert(0, new ListItem("Select Subject", "0"));
    }
    protected void DropDownList_subject_SelectedIndexChanged(object sender, EventArgs e)
    {
        // Picking the placeholder skips every lookup and changes nothing on the page.
        if (DropDownList_subject.SelectedValue != "0")
        {
            string subject_id = DropDownList_subject.SelectedValue;
            DataTable dt_subject = bl.get_subject_information(subject_id);
            DataTable dt_materials_link = bl.get_subject_materials_link(subject_id);
            // Rows[0] requires get_subject_information to return at least one row for this id; an
            // empty table throws here.
            string subject_infomation = dt_subject.Rows[0]["subject_info"].ToString();
            
            //dynamically create the table according to the row from the table.
            Table tbl = new Table();
            // The table and the label are both added to the panel below. Only one of them gets
            // content: the label stays empty when links exist, and the table stays empty when none
            // do.
            Label lbl_empty_materials = new Label();
            if (dt_materials_link.Rows.Count == 0)
            {
                lbl_empty_materials.Text = "There is no materials for this subject yet.";
                lbl_empty_materials.Font.Bold = true;
                lbl_empty_materials.ForeColor = System.Drawing.Color.Red;
            }
            else
            {
                // Each material gets one row holding one cell, with materials_title as the link
                // text and materials_link as the target. For example, three rows in
                // dt_materials_link give a three-row table.
                for (int i = 0; i < dt_materials_link.Rows.Count; i++)
                {
                    TableRow row = new TableRow();
                    TableCell cell = new TableCell();
                    HyperLink hyplink_materials = new HyperLink();
                    hyplink_materials.Text = dt_materials_link.Rows[i]["materials_title"].ToString();
                    hyplink_materials.Font.Italic = true;
                    hyplink_materials.Font.Size = 12; //font size in points.
                    hyplink_materials.Target = "_blank";
                    hyplink_materials.ForeColor = System.Drawing.ColorTranslator.FromHtml("#FCC5C9");
                    hyplink_materials.NavigateUrl = dt_materials_link.Rows[i]["materials_link"].ToString();
                    cell.Controls.Add(hyplink_materials);
                    row.Cells.Add(cell);
                    row.CssClass = "tbl_row_materials_link";
                    tbl.Rows.Add(row);
                    // Spacing is applied only inside the loop, so an empty table keeps the default
                    // spacing.
                    tbl.CellSpacing = 10;
                }
            }
            
            // Controls added in code are not rebuilt by the framework on a later postback, so this
            // link list exists only in the response to this selection.
            Panel_materials_link.Controls.Add(tbl);
            Panel_materials_link.Controls.Add(lbl_empty_materials);
            // The update panel becomes visible only after a real subject is chosen, and the
            // description read earlier is shown in it.
            UpdatePanel_subject_information.Visible = true;
            Label_subject_information.Text = subject_infomation;
        }
    }
}
