/*
 * Checks the materials page: choosing a subject in the dropdown shows its information and its
 * material links, a subject without materials shows a notice, and the placeholder clears both.
 */
using Xunit;

public class MaterialsTests
{
    [Fact]
    public async Task Picking_a_subject_shows_its_information_and_materials()
    {
        // The ids are kept as strings because Post takes only string fields.
        var with_materials = Browser.Sql("INSERT INTO subjects (subject_name, subject_info) VALUES ('Algebra', 'Equations and their roots.') RETURNING subject_id").ToString();
        var without = Browser.Sql("INSERT INTO subjects (subject_name, subject_info) VALUES ('Geometry', 'Shapes and angles.') RETURNING subject_id").ToString();
        // Both rows reuse @p0 for the same subject.
        Browser.Sql("INSERT INTO materials (fk_subject_id, materials_title, materials_link) VALUES (@p0, 'Linear equations', 'https://example.org/linear.pdf'), (@p0, 'Quadratics', 'https://example.org/quadratic.pdf')", int.Parse(with_materials));

        var browser = new Browser();
        Assert.Contains("<option value=\"0\">Select Subject</option>", await browser.Get("Materials.aspx"));

        // Setting __EVENTTARGET reproduces the postback the dropdown fires when its selection
        // changes.
        var page = await browser.Post("__EVENTTARGET", "DropDownList_subject", "DropDownList_subject", with_materials);
        Assert.Contains("Equations and their roots.", page);
        Assert.Matches("<a [^>]*href=\"https://example.org/linear.pdf\" target=\"_blank\"[^>]*>Linear equations</a>", page);
        Assert.Matches("<a [^>]*href=\"https://example.org/quadratic.pdf\" target=\"_blank\"[^>]*>Quadratics</a>", page);
        Assert.DoesNotContain("There is no materials for this subject yet.", page);

        page = await browser.Post("__EVENTTARGET", "DropDownList_subject", "DropDownList_subject", without);
        Assert.Contains("Shapes and angles.", page);
        Assert.Contains("There is no materials for this subject yet.", page);
        Assert.DoesNotContain("Linear equations", page);

        // Selecting value 0, the placeholder option, shows neither the information nor the notice.
        page = await browser.Post("__EVENTTARGET", "DropDownList_subject", "DropDownList_subject", "0");
        Assert.DoesNotContain("Shapes and angles.", page);
        Assert.DoesNotContain("There is no materials for this subject yet.", page);
    }
}
