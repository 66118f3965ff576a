// Plays SharePoint's part: standard input's lines become the items of the list Departments, column
// Department. Arguments: list name, column name and, optionally, the option value posted back.
using System;
using System.Collections.Specialized;
using System.Web.UI;
using Microsoft.SharePoint;

class Program
{
    static void Main(string[] args)
    {
        var web = new SPWeb();
        var items = web.Lists.Add("Departments").Items;
        for (string line; (line = Console.ReadLine()) != null;)
            items.Add(new SPListItem { { "Department", line } });
        // The part reads SPContext.Current.Web only when it first builds its controls, so the site
        // must be in place before then.
        SPContext.Current = new SPContext { Web = web };

        var part = new DropDownMenuWebPart.DropDownMenuWebPart { NameofList = args[0], NameofColumn = args[1] };
        var filter = part.SetConnectionInterface();
        Action print = () => Console.WriteLine(filter.ParameterName + ": " + (filter.ParameterValues?[0] ?? "(none)"));
        // This first read of ParameterValues runs EnsureChildControls, which builds the child
        // controls the loop below renders.
        print();
        var html = new HtmlTextWriter(Console.Out);
        foreach (Control control in part.Controls)
            control.RenderControl(html);
        Console.WriteLine();
        // When the list or column is missing, Controls[0] is the error Literal, not a post-back
        // handler. The third argument is an option value, such as "1" for the first input line.
        if (args.Length > 2 && part.Controls[0] is IPostBackDataHandler picker)
        {
            picker.LoadPostData("picker", new NameValueCollection { { "picker", args[2] } });
            print();
        }
    }
}
