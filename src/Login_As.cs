/// <summary>
/// The role of the logged in user (Student, Faculty or Administrator), set at login and cleared at logout.
/// </summary>
public class Login_As
{
    public static string login_user_type;
}
