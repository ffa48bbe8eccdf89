using System.Web.UI.WebControls;

public partial class registration
{
    protected TextBox txtbox_first_name;
    protected TextBox txtbox_last_name;
    protected TextBox txtbox_user_name;
    protected TextBox txtbox_pass;
    protected TextBox txtbox_email;
    protected TextBox txtbox_birthdate;
    protected DropDownList dropdownlist_qualification;
    protected RadioButtonList radio_btnlist_gender;
    protected DropDownList dropdownlist_country;
    protected Label lbl_registered_successfully;
}
