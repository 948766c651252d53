/*
 * Converts between a WinForms tree and XML in which each tree node is a nested node element
 * carrying a text attribute under a tree root. RecursionTreeControl loads children in document
 * order. savexml writes nodes in the same nesting, so a save followed by a load rebuilds the same
 * tree.
 */
using System.Windows.Forms;
using System.Xml;

namespace 造价
{
    /// <summary>
    /// 树目录与xml文件互转：每个节点是一个node元素，text属性为节点文字。
    /// </summary>
    public static class treexml
    {
        public static void RecursionTreeControl(XmlNode xmlNode, TreeNodeCollection nodes)
        {
            foreach (XmlNode node in xmlNode.ChildNodes)
            {
                // Comments, whitespace and other non-element nodes are skipped.
                if (node.NodeType != XmlNodeType.Element)
                {
                    continue;
                }
                // A missing text attribute gives an empty node label.
                TreeNode newNode = new TreeNode(node.Attributes["text"] == null ? "" : node.Attributes["text"].Value);
                nodes.Add(newNode);
                RecursionTreeControl(node, newNode.Nodes);
            }
        }

        public static void savexml(TreeNodeCollection nodes, string path)
        {
            XmlDocument doc = new XmlDocument();
            // The declaration is appended before the root, so it comes first in the file.
            doc.AppendChild(doc.CreateXmlDeclaration("1.0", "utf-8", null));
            XmlElement root = doc.CreateElement("tree");
            doc.AppendChild(root);
            xieru(doc, root, nodes);
            doc.Save(path);
        }

        /// <summary>
        /// Writes depth-first: each node's element is added before its children are written beneath
        /// it.
        /// </summary>
        static void xieru(XmlDocument doc, XmlElement parent, TreeNodeCollection nodes)
        {
            foreach (TreeNode tn in nodes)
            {
                XmlElement el = doc.CreateElement("node");
                el.SetAttribute("text", tn.Text);
                parent.AppendChild(el);
                xieru(doc, el, tn.Nodes);
            }
        }
    }
}
