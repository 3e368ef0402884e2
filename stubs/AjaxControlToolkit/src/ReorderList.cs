// Stand-in for the AjaxControlToolkit package: a data-bound list whose items the user can put in
// a new order. Without the toolkit's scripts it works in plain postbacks: the rows are listed by
// SortOrderField, each item has an Up and a Down button that move it one place, the order is kept
// in view state across postbacks, and Items returns the items in that order.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace AjaxControlToolkit
{
    /// <summary>
    /// Makes one <see cref="ReorderListItem"/> from ItemTemplate for each data row. On postback the
    /// items are made again from view state, so the controls in them keep their values.
    /// </summary>
    public class ReorderList : CompositeDataBoundControl
    {
        private readonly List<ReorderListItem> items = new List<ReorderListItem>();

        /// <summary>
        /// The column that holds each row's position.
        /// </summary>
        public string SortOrderField { get; set; }

        /// <summary>
        /// The column that identifies each row.
        /// </summary>
        public string DataKeyField { get; set; }

        [Browsable(false)]
        [PersistenceMode(PersistenceMode.InnerProperty)]
        [TemplateContainer(typeof(ReorderListItem))]
        public ITemplate ItemTemplate { get; set; }

        /// <summary>
        /// The items in the order the user gave them.
        /// </summary>
        public List<ReorderListItem> Items
        {
            get
            {
                EnsureChildControls();
                int[] order = (int[])ViewState["Order"] ?? Enumerable.Range(0, items.Count).ToArray();
                return order.Select(i => items[i]).ToList();
            }
        }

        protected override HtmlTextWriterTag TagKey
        {
            get { return HtmlTextWriterTag.Div; }
        }

        protected override int CreateChildControls(IEnumerable dataSource, bool dataBinding)
        {
            items.Clear();
            if (dataBinding && !string.IsNullOrEmpty(SortOrderField))
                dataSource = dataSource.Cast<object>().OrderBy(d => DataBinder.Eval(d, SortOrderField)).ToList();
            int index = 0;
            foreach (object dataItem in dataSource)
            {
                ReorderListItem item = new ReorderListItem(dataBinding ? dataItem : null, index++);
                ItemTemplate.InstantiateIn(item);
                item.Controls.Add(new Button { ID = "Up", Text = "Up", CommandName = "Up" });
                item.Controls.Add(new Button { ID = "Down", Text = "Down", CommandName = "Down" });
                Controls.Add(item);
                items.Add(item);
                if (dataBinding)
                    item.DataBind();
            }
            if (dataBinding)
                ViewState["Order"] = Enumerable.Range(0, index).ToArray();
            return index;
        }

        /// <summary>
        /// An item's Up or Down button swaps it with the item before or after it.
        /// </summary>
        protected override bool OnBubbleEvent(object source, EventArgs args)
        {
            CommandEventArgs command = args as CommandEventArgs;
            if (command == null)
                return false;
            List<ReorderListItem> ordered = Items;
            int from = ordered.IndexOf((ReorderListItem)((Control)source).Parent);
            int to = from + (command.CommandName == "Up" ? -1 : 1);
            if (to >= 0 && to < ordered.Count)
            {
                ordered.Reverse(Math.Min(from, to), 2);
                ViewState["Order"] = ordered.Select(i => items.IndexOf(i)).ToArray();
            }
            return true;
        }

        /// <summary>
        /// Each item in its own block, in the order of Items.
        /// </summary>
        protected override void RenderContents(HtmlTextWriter writer)
        {
            foreach (ReorderListItem item in Items)
            {
                writer.RenderBeginTag(HtmlTextWriterTag.Div);
                item.RenderControl(writer);
                writer.RenderEndTag();
            }
        }
    }

    /// <summary>
    /// One item of a <see cref="ReorderList"/>, the container of its template.
    /// </summary>
    public class ReorderListItem : Control, IDataItemContainer, INamingContainer
    {
        private readonly object dataItem;
        private readonly int index;

        public ReorderListItem(object dataItem, int index)
        {
            this.dataItem = dataItem;
            this.index = index;
        }

        public object DataItem { get { return dataItem; } }
        public int DataItemIndex { get { return index; } }
        public int DisplayIndex { get { return index; } }
    }
}
