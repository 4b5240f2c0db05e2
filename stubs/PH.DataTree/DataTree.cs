// Small working replacement for the PH.DataTree library, which no package registry serves: a tree of
// values (DTreeNode<T>) and the controller that shows one in a TreeView (TreeViewController<T>).
using System.Collections.Generic;
using System.Windows.Forms;

namespace PH.DataTree
{
    /// <summary>
    /// A value and its child nodes.
    /// </summary>
    public class DTreeNode<T>
    {
        public T Value { get; private set; }
        public List<DTreeNode<T>> Nodes { get; } = new List<DTreeNode<T>>();

        public DTreeNode(T value)
        {
            Value = value;
        }
    }

    /// <summary>
    /// Shows a tree in a TreeView: the root's children are its top nodes, each node's children beneath it.
    /// </summary>
    public class TreeViewController<T>
    {
        public TreeViewController(TreeView treeView, DTreeNode<T> root)
        {
            treeView.Nodes.Clear();
            Add(treeView.Nodes, root);
        }

        static void Add(TreeNodeCollection treeNodes, DTreeNode<T> node)
        {
            foreach (DTreeNode<T> child in node.Nodes)
                Add(treeNodes.Add(child.Value.ToString()).Nodes, child);
        }
    }
}
