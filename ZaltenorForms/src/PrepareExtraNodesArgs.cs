/*
 * Node event data with a writable Handled flag, false until a handler sets it, so handlers can
 * mark the node as dealt with.
 */
namespace Zaltenor.Forms
{
    using DevExpress.XtraTreeList.Nodes;

    public class PrepareExtraNodesArgs : TreeNodeEventArgs
    {
        private bool _handled;

        /// <summary>
        /// The base constructor also resolves the node's data item.
        /// </summary>
        public PrepareExtraNodesArgs(TreeListNode node) : base(node)
        {
        }

        public bool Handled
        {
            get
            {
                return this._handled;
            }
            set
            {
                this._handled = value;
            }
        }
    }
}
