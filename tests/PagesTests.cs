/*
 * Checks that the home page and About.aspx each serve their own heading.
 */
using Xunit;

public class PagesTests
{
    [Theory]
    [InlineData("", "<h1>Online Test Application</h1>")]
    [InlineData("About.aspx", "<h1>About Us</h1>")]
    public async Task Page_answers_with_its_own_content(string path, string content)
    {
        var browser = new Browser();
        Assert.Contains(content, await browser.Get(path));
    }
}
