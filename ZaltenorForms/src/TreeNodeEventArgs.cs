/*
 * Node event data that looks up the node's data item once, when it is built, and keeps it for
 * handlers.
 */
namespace Zaltenor.Forms
{
    using DevExpress.XtraTreeList;
    using DevExpress.XtraTreeList.Nodes;

    public class TreeNodeEventArgs : NodeEventArgs
    {
        private ITreeDataItem _item;

        public TreeNodeEventArgs(TreeListNode node) : base(node)
        {
            // The item is captured now, so a later change to the node's item does not show in
            // Item.
            this._item = TreeControl.GetNodeItem(node);
        }

        public ITreeDataItem Item
        {
            get
            {
                return this._item;
            }
        }
    }
}
