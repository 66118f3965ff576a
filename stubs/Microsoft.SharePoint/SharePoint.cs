// Stand-in for SharePoint, the host that loads the web part: an in-memory site that the host fills.
namespace Microsoft.SharePoint
{
    using System;
    using System.Collections.Generic;

    public class SPContext
    {
        /// <summary>
        /// Settable here so the host can install a context; in SharePoint this property is
        /// read-only and set by the platform per request.
        /// </summary>
        public static SPContext Current { get; set; }
        public SPWeb Web { get; set; }
    }

    public class SPWeb
    {
        public SPListCollection Lists { get; } = new SPListCollection();
    }

    public class SPListCollection
    {
        readonly Dictionary<string, SPList> lists = new Dictionary<string, SPList>();

        public SPList this[string name] => lists.ContainsKey(name ?? "") ? lists[name]
            : throw new ArgumentException("List '" + name + "' does not exist at this site.");

        public SPList Add(string name) => lists[name] = new SPList();
    }

    public class SPList
    {
        public SPListItemCollection Items { get; } = new SPListItemCollection();
    }

    public class SPListItemCollection : List<SPListItem> { }

    public class SPListItem : Dictionary<string, object> { }
}

namespace Microsoft.SharePoint.WebPartPages
{
    using System.Collections.ObjectModel;

    public interface ITransformableFilterValues
    {
        bool AllowAllValue { get; }
        bool AllowEmptyValue { get; }
        bool AllowMultipleValues { get; }
        string ParameterName { get; }
        ReadOnlyCollection<string> ParameterValues { get; }
    }
}

namespace Microsoft.SharePoint.WebControls { class Placeholder { } }

namespace Microsoft.SharePoint.Utilities { class Placeholder { } }
