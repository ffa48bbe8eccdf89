/*
 * Runs the site's PostgreSQL queries. Each public method builds its SQL text and passes it, with
 * its arguments, to select, execute or exist. Those helpers open a new connection from the
 * "OnlineTest" connection string for that one call and dispose it when the call ends. Argument
 * values bind in order to @p0, @p1, ... through command. select returns the rows as a DataTable,
 * exist reduces that to whether any row came back, and execute returns the count of affected rows.
 * No connection or transaction outlives a call, so the methods can be called in any order.
 */
using System;
using System.Collections;
using System.Configuration;
using System.Data;
using System.Web.Security;
using Npgsql;

/// <summary>
/// The queries of the site against its PostgreSQL database (connection string "OnlineTest" in Web.config).
/// </summary>
public class Bussineslayer
{
    /// <summary>
    /// The field is read when the object is constructed, so a missing "OnlineTest" entry makes
    /// construction itself throw.
    /// </summary>
    string connection_string = ConfigurationManager.ConnectionStrings["OnlineTest"].ConnectionString;

    //the values become the parameters @p0, @p1, ...
    private NpgsqlCommand command(NpgsqlConnection con, string query, object[] values)
    {
        NpgsqlCommand cmd = new NpgsqlCommand(query, con);
        for (int i = 0; i < values.Length; i++)
        {
            // Parameter "p" + i binds to the placeholder @p + i. For example, values {5, "x"}
            // become p0 = 5 and p1 = "x".
            cmd.Parameters.AddWithValue("p" + i, values[i]);
        }
        return cmd;
    }

    private DataTable select(string query, params object[] values)
    {
        using (NpgsqlConnection con = new NpgsqlConnection(connection_string))
        {
            DataTable dt = new DataTable();
            // Fill opens the still-closed connection itself and closes it again, so no Open call
            // is needed here.
            new NpgsqlDataAdapter(command(con, query, values)).Fill(dt);
            return dt;
        }
    }

    //returns the number of rows changed
    private int execute(string query, params object[] values)
    {
        using (NpgsqlConnection con = new NpgsqlConnection(connection_string))
        {
            // ExecuteNonQuery needs an open connection, unlike Fill in select.
            con.Open();
            return command(con, query, values).ExecuteNonQuery();
        }
    }

    private bool exist(string query, params object[] values)
    {
        // Any row at all counts as a match, which is why the callers select the constant 1.
        return select(query, values).Rows.Count > 0;
    }

    public bool check_subject_id_set_or_not(int subject_id)
    {
        // 0 stands for "no subject chosen".
        return subject_id != 0;
    }

    public bool logged_in(int user_id)
    {
        return user_id != 0;
    }

    public DataTable Getsubjectlist()
    {
        return select("SELECT subject_id, subject_name FROM subjects ORDER BY subject_name");
    }

    public DataTable get_subject_information(string subject_id)
    {
        // Convert.ToInt32 throws FormatException on non-numeric text and turns null into 0, which
        // matches no subject.
        return select("SELECT subject_info FROM subjects WHERE subject_id = @p0", Convert.ToInt32(subject_id));
    }

    public DataTable get_subject_materials_link(string subject_id)
    {
        // The rows come back in ascending materials_id order.
        return select("SELECT materials_title, materials_link FROM materials WHERE fk_subject_id = @p0 ORDER BY materials_id", Convert.ToInt32(subject_id));
    }

    //insert the row the caller gives, returns -1 when it fails.
    public int registration(Hashtable ht)
    {
        try
        {
            // The table name, column list and value list arrive as ready-made text under the keys
            // TABLENAME, COLUMN_NAME and COLUMN_VALUES and are joined into one INSERT statement.
            // The result is the number of rows inserted.
            return execute("INSERT INTO " + ht["TABLENAME"] + " (" + ht["COLUMN_NAME"] + ") VALUES (" + ht["COLUMN_VALUES"] + ")");
        }
        catch (Exception)
        {
            // Every exception, including a constraint violation, becomes -1, so the caller cannot
            // tell the causes apart.
            return -1;
        }
    }

    public bool check_unique_username(string username)
    {
        // The result is true when the username is already present, so true means the name is
        // taken.
        return exist("SELECT 1 FROM users WHERE username = @p0", username);
    }

    public bool check_unique_email(string email)
    {
        return exist("SELECT 1 FROM users WHERE email = @p0", email);
    }

    public bool check_email_exist(string email)
    {
        return check_unique_email(email);
    }

    public DataTable get_forgot_password_user_detail(string email)
    {
        return select("SELECT user_id, first_name, last_name, email FROM users WHERE email = @p0", email);
    }

    public DataTable get_forgot_username_user_detail(string email)
    {
        return select("SELECT first_name, last_name, username, email FROM users WHERE email = @p0", email);
    }

    public bool check_forgor_password_link_valid(string link_id)
    {
        // This checks only that the link exists, not whether it has expired.
        return exist("SELECT 1 FROM forgot_password_users WHERE link_id = @p0", link_id);
    }

    public bool check_forgot_password_link_expired(string link_id)
    {
        DataTable dt = select("SELECT ResetRequestExpire FROM forgot_password_users WHERE link_id = @p0", link_id);
        // Rows[0] throws when no row matches, so call check_forgor_password_link_valid first. The
        // expiry is compared with local time.
        return Convert.ToDateTime(dt.Rows[0][0]) < DateTime.Now;
    }

    public bool change_forgot_password(string link_id, string password)
    {
        // The password is stored exactly as passed. login compares the column with an MD5 hash, so
        // the caller must pass that hash form for a later login to succeed.
        return execute("UPDATE users SET password = @p0 WHERE user_id IN (SELECT user_id FROM forgot_password_users WHERE link_id = @p1)", password, link_id) > 0;
    }

    public bool check_username_exist(string username)
    {
        return check_unique_username(username);
    }

    public bool check_admin_username_exist(string username)
    {
        return exist("SELECT 1 FROM admin WHERE username = @p0", username);
    }

    public bool check_faculty_username_exist(string username)
    {
        return exist("SELECT 1 FROM faculty WHERE username = @p0", username);
    }

    //table is "users" or "faculty"
    public bool check_account_block(string username, string table)
    {
        // account_block is a boolean column and serves directly as the condition.
        return exist("SELECT 1 FROM " + table + " WHERE username = @p0 AND account_block", username);
    }

    //table is "users", "admin" or "faculty"; returns the id of the account, "-1" on a wrong password.
    public string login(string username, string password, string table)
    {
        // "users" maps to user_id, "admin" to admin_id and "faculty" to faculty_id.
        string id_column = table == "users" ? "user_id" : table + "_id";
        // The hash is uppercase hex MD5, which is why the tests store passwords with
        // upper(md5(...)).
        string password_hash = FormsAuthentication.HashPasswordForStoringInConfigFile(password, "MD5");
        DataTable dt = select("SELECT " + id_column + " FROM " + table + " WHERE username = @p0 AND password = @p1", username, password_hash);
        // An unknown username also yields "-1", so callers check that the name exists first.
        return dt.Rows.Count == 0 ? "-1" : dt.Rows[0][0].ToString();
    }

    public DataTable faculty_subject_id(string faculty_id)
    {
        return select("SELECT fk_subject_id FROM faculty WHERE faculty_id = @p0", Convert.ToInt32(faculty_id));
    }
}
