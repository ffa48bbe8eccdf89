using System.Net;
using System.Text;
using System.Text.RegularExpressions;
using Npgsql;

// The site keeps the logged in role in a static: one test class at a time.
[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

// A visitor of the site served at http://localhost:1293/ (test.sh starts it): keeps its session
// cookie, follows redirects and posts the form of the last page it got.
public class Browser
{
    readonly HttpClient client = new HttpClient(new HttpClientHandler { CookieContainer = new CookieContainer() })
    {
        BaseAddress = new Uri("http://localhost:1293/")
    };
    public string Page = "";
    public Uri Url;

    public async Task<string> Get(string path)
    {
        return await Read(await client.GetAsync(path));
    }

    // the page's hidden fields (view state, event validation) and the given name, value pairs
    public async Task<string> Post(params string[] fields)
    {
        var form = new Dictionary<string, string>();
        foreach (Match m in Regex.Matches(Page, "<input type=\"hidden\" name=\"([^\"]*)\" id=\"[^\"]*\" value=\"([^\"]*)\""))
            form[m.Groups[1].Value] = WebUtility.HtmlDecode(m.Groups[2].Value);
        for (int i = 0; i < fields.Length; i += 2)
            form[fields[i]] = fields[i + 1];
        return await Read(await client.PostAsync(Url, new FormUrlEncodedContent(form)));
    }

    async Task<string> Read(HttpResponseMessage response)
    {
        Url = response.RequestMessage.RequestUri;
        return Page = await response.Content.ReadAsStringAsync();
    }

    public static readonly string MailFolder = Path.GetFullPath(Path.Combine(AppContext.BaseDirectory, "../../../../mail"));

    // the body of the mail that the stand-in mail server stored for this address, null when there is none
    public static string Mail(string to)
    {
        foreach (var file in Directory.GetFiles(Path.Combine(MailFolder, "new")))
        {
            var parts = File.ReadAllText(file).Split("\n\n", 2);
            if (parts[0].Contains("X-RcptTo: " + to))
                return parts[0].Contains("base64") ? Encoding.UTF8.GetString(Convert.FromBase64String(parts[1])) : parts[1];
        }
        return null;
    }

    public static object Sql(string query, params object[] values)
    {
        using var con = new NpgsqlConnection("Host=127.0.0.1;Database=onlinetest;Username=onlinetest;Password=onlinetest");
        using var cmd = new NpgsqlCommand(query, con);
        for (int i = 0; i < values.Length; i++)
            cmd.Parameters.AddWithValue("p" + i, values[i]);
        con.Open();
        return cmd.ExecuteScalar();
    }
}
