/*
 * Supplies a SharePoint filter web part that fills a drop-down with one column's values from a
 * configured list and hands the chosen text to connected web parts as a single filter value.
 * NameofList and NameofColumn are shared personalization settings that CreateChildControls reads
 * when it builds the drop-down. ParameterValues makes sure the controls exist before it reads the
 * selection. If building fails, the exception message replaces the drop-down.
 */
namespace DropDownMenuWebPart
{
    using System;
    using System.Web.UI;
    using System.Web.UI.WebControls.WebParts;
    using System.Runtime.InteropServices;
    using Microsoft.SharePoint.WebPartPages;
    using System.Web.UI.WebControls;
    using Microsoft.SharePoint.WebControls;
    using Microsoft.SharePoint;
    using Microsoft.SharePoint.Utilities;
    using System.Collections.ObjectModel;
    using System.Collections.Generic;

    [Guid("65020254-2520-4c5c-a4de-b124b2566eec")]
    public class DropDownMenuWebPart : System.Web.UI.WebControls.WebParts.WebPart, ITransformableFilterValues
    {
        /// <summary>
        /// Stays null until CreateChildControls assigns it, so it is still null if the list lookup
        /// throws first; ParameterValues checks for that.
        /// </summary>
        DropDownList departmentPicker = null;
        string _name = null;
        string _cname = null;



        public DropDownMenuWebPart()
        {

        }

        [Personalizable(PersonalizationScope.Shared)]
        [WebBrowsable(true)]
        [WebDisplayName("List Name")]
        [WebDescription("Please specify which list contains the items you want to filter with.")]
        public string NameofList
        {
            get { return _name; }
            set { _name = value; }
        }

        [Personalizable(PersonalizationScope.Shared)]
        [WebBrowsable(true)]
        [WebDisplayName("Column Name")]
        [WebDescription("Please specify which column contains the items you want to filter with.")]
        public string NameofColumn
        {
            get { return _cname; }
            set { _cname = value; }
        }
        protected override void CreateChildControls()
        {
            base.CreateChildControls();
            try
            {
                SPWeb web = SPContext.Current.Web;
                // Looks the list up by its title from the List Name setting; an unknown or unset
                // name throws and ends up in the catch below.
                SPList list = web.Lists[NameofList];
                SPListItemCollection coll = list.Items;
                // Item values count up from 1, so "0" stays unique to the placeholder; the third
                // list item gets value "3".
                int i = 1;
                departmentPicker = new DropDownList();
                departmentPicker.Items.Add(new ListItem("Select...", "0"));
                foreach (SPListItem listitem in coll)
                {
                    departmentPicker.Items.Add(new ListItem((string)listitem[NameofColumn], i.ToString()));
                    i++;
                }


                // Makes a new selection post the page back, so connected consumers receive the new
                // value.
                departmentPicker.AutoPostBack = true;
                this.Controls.Add(departmentPicker);
            }
            catch (Exception e)
            {
                // Removes anything added before the failure, so only the error text is shown.
                this.Controls.Clear();
                Literal lt = new Literal();
                lt.Text = e.Message;
                this.Controls.Add(lt);

            }

        }

        #region ITransformableFilterValues Members
        /// <summary>
        /// Registers this part as a connection provider with display name "Department" and ID
        /// "Text".
        /// </summary>
        [ConnectionProvider("Department", "Text")]
        public ITransformableFilterValues SetConnectionInterface()
        {
            return this;
        }

        public bool AllowAllValue
        {
            get { return true; }
        }

        public bool AllowEmptyValue
        {
            get { return true; }
        }

        public bool AllowMultipleValues
        {
            get { return false; }
        }

        public string ParameterName
        {
            get { return "Drop-down Menu Filter Value"; }
        }

        public ReadOnlyCollection<string> ParameterValues
        {
            get
            {
                // Builds the drop-down if a consumer asks for values before child controls exist.
                this.EnsureChildControls();
                List<string> departments = new List<string>();
                // The placeholder is detected by its text, so a list entry whose column text is
                // "Select..." also yields null.
                if (departmentPicker == null || departmentPicker.SelectedItem == null || departmentPicker.SelectedItem.Text == "Select...")
                {
                    return null;
                }
                else
                {
                    departments.Add(departmentPicker.SelectedItem.Text);
                    return new ReadOnlyCollection<string>(departments);
                }
            }
        }
        #endregion
    }
}
