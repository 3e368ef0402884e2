// Stand-in for the AjaxControlToolkit package: a data-bound list whose items the user can put in
// a new order. Without the toolkit's scripts the order is the one the data source gives.
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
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
        /// The items in their current order.
        /// </summary>
        public List<ReorderListItem> Items
        {
            get
            {
                EnsureChildControls();
                return items;
            }
        }

        protected override HtmlTextWriterTag TagKey
        {
            get { return HtmlTextWriterTag.Div; }
        }

        protected override int CreateChildControls(IEnumerable dataSource, bool dataBinding)
        {
            items.Clear();
            int index = 0;
            foreach (object dataItem in dataSource)
            {
                ReorderListItem item = new ReorderListItem(dataBinding ? dataItem : null, index++);
                ItemTemplate.InstantiateIn(item);
                Controls.Add(item);
                items.Add(item);
                if (dataBinding)
                    item.DataBind();
            }
            return index;
        }
    }

    /// <summary>
    /// One item of a <see cref="ReorderList"/>, the container of its template.
    /// </summary>
    public class ReorderListItem : Control, IDataItemContainer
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
