/*
 * Checks the drop-down web part against an in-memory site whose Departments list holds Sales and
 * Finance: a prompt followed by the column's values, an error text instead of the drop-down when
 * list or column is missing, and the chosen value exposed as the filter after post-back.
 */
using System.Collections.Specialized;
using System.Linq;
using System.Web.UI;
using System.Web.UI.WebControls;
using Microsoft.SharePoint;
using Xunit;

public class WebPartTests
{
    /// <summary>
    /// Replaces SPContext.Current with a fresh site on each call, so tests share no list data.
    /// </summary>
    static DropDownMenuWebPart.DropDownMenuWebPart Part(string list, string column)
    {
        var web = new SPWeb();
        var items = web.Lists.Add("Departments").Items;
        items.Add(new SPListItem { { "Department", "Sales" } });
        items.Add(new SPListItem { { "Department", "Finance" } });
        SPContext.Current = new SPContext { Web = web };
        return new DropDownMenuWebPart.DropDownMenuWebPart { NameofList = list, NameofColumn = column };
    }

    [Fact]
    public void FillsDropDownFromListColumn()
    {
        var part = Part("Departments", "Department");
        Assert.Null(part.SetConnectionInterface().ParameterValues);
        var picker = (DropDownList)part.Controls[0];
        // Text and value are joined per item, so Sales1 is text Sales with value 1: row positions
        // count from 1, with the prompt at 0.
        Assert.Equal(new[] { "Select...0", "Sales1", "Finance2" }, picker.Items.Cast<ListItem>().Select(i => i.Text + i.Value));
        Assert.True(picker.AutoPostBack);
    }

    [Theory]
    [InlineData("Nope", "Department")]
    [InlineData("Departments", "Nope")]
    public void ShowsErrorInPlaceOfDropDown(string list, string column)
    {
        var part = Part(list, column);
        Assert.Null(part.SetConnectionInterface().ParameterValues);
        // Single() fails if any control besides the error Literal is present.
        Assert.Contains("Nope", ((Literal)part.Controls.Cast<Control>().Single()).Text);
    }

    [Fact]
    public void ProvidesChosenValueAsFilter()
    {
        var part = Part("Departments", "Department");
        var filter = part.SetConnectionInterface();
        Assert.Null(filter.ParameterValues);
        ((IPostBackDataHandler)part.Controls[0]).LoadPostData("picker", new NameValueCollection { { "picker", "2" } });
        Assert.Equal(new[] { "Finance" }, filter.ParameterValues);
    }
}
