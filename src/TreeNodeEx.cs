/*
 * Extends a Windows Forms tree node with a flag that starts false on each new node.
 */
using System.Data.Common;
using System.Data.Odbc;
using System.Data.OleDb;
using System.Data.SqlClient;
using System.Data.SqlTypes;
using System.Drawing.Printing;
using System.Windows.Forms;

namespace SQLViewer
{
    public class TreeNodeEx : System.Windows.Forms.TreeNode
    {
        private bool isSubNodesAdded;

        public TreeNodeEx(string text) : base(text)
        {
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            isSubNodesAdded = false;
        }

        /// <summary>
        /// Read-write access to that flag; the node never changes it after construction, so callers
        /// must set it themselves.
        /// </summary>
        public bool SubNodesAdded
        {
            get { return isSubNodesAdded; }
            set { isSubNodesAdded = value; }
        }
    }
}
