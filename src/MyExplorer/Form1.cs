using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.IO;

namespace MyExplorer {
    public partial class Form1 : Form {
        const string APP_TITLE = "Explorer Test";
        string pwd;
        /// <summary>
        /// d becomes the tree root and the first folder listed. Nothing here catches a failure to
        /// read d, so it throws out of the constructor.
        /// </summary>
        public Form1(string d) {
            InitializeComponent();
            listView1.LargeImageList = ShellIcon.largeIcons();
            listView1.SmallImageList = ShellIcon.smallIcons();
            treeView1.ImageList = ShellIcon.smallIcons();
            setPwd(d, false);
            // This reads pwd rather than d, so it must come after setPwd.
            string[] pwds = Directory.GetDirectories(pwd);

            TreeNode tn = new TreeNode(pwd, ShellIcon.getIndexFolder(), ShellIcon.getIndexFolderOpen());
            tn.Tag = pwd;
            // The root's key is the path unchanged, which setPwd builds up from the path's parts.
            // Child keys below are lowercased names, which is what setPwd searches for.
            tn.Name = pwd;
            treeView1.Nodes.Add(tn);
            // Only one level is added here. treeView1_BeforeExpand fills the level beneath each
            // child when its parent opens, so children show an expand mark before their own
            // contents are read.
            foreach(string s in pwds) {
                string name = Path.GetFileName(s);
                TreeNode tmp = new TreeNode(
                    name, ShellIcon.getIndexFolder(), ShellIcon.getIndexFolderOpen());
                tmp.Tag = s;
                tmp.Name = name.ToLower();
                tn.Nodes.Add(tmp);
            }
        }
        /// <summary>
        /// Splits a path into its root and folder names, outermost first. Example:
        /// "C:\\Windows\\System32" gives { "C:\\", "Windows", "System32" }. The root stays whole
        /// because Path.GetDirectoryName returns null for it, or "" for the first name of a
        /// relative path.
        /// </summary>
        private static string[] splitDir(string path) {
            List<string> res = new List<string>();
            bool f = false;
            while(!f) {
                string d = Path.GetDirectoryName(path);
                string b = Path.GetFileName(path);
                if(string.IsNullOrEmpty(d)) {
                    b = path;
                    f = true;
                }
                if(b != null && b.Length > 0) res.Add(b);
                path = d;
            }
            res.Reverse();
            return res.ToArray();
        }
        // リストを更新
        private void updateList() {
            // Failures reading pwd are not caught here and reach the caller.
            string[] dirs = Directory.GetDirectories(pwd);
            string[] files = Directory.GetFiles(pwd);
            // The count covers folders and files together.
            statusBar1.Text = Printf.std.sprintf("%d個のファイル", dirs.Length + files.Length);
            listView1.Items.Clear();
            // Folders are listed before files and all use icon 0. Tag holds the full path for
            // double-click.
            foreach(string d in dirs) {
                string name = Path.GetFileName(d);
                ListViewItem tmp = new ListViewItem(name, ShellIcon.getIndexFolder());
                tmp.Tag = d;
                tmp.Name = name.ToLower();
                listView1.Items.Add(tmp);
            }
            foreach(string d in files) {
                string name = Path.GetFileName(d);
                ListViewItem tmp = new ListViewItem(name, ShellIcon.getIndex(name));
                tmp.Tag = d;
                tmp.Name = name.ToLower();
                listView1.Items.Add(tmp);
            }
        }
        // カレントディレクトリ作業後の処理
        private void setPwd(string d, bool update_tree) {
            string old = pwd;
            pwd = d;
            try {
                updateList();
            } catch(Exception) {
                // A folder that cannot be read leaves the previous one shown. At start there is
                // none, so the failure reaches the constructor.
                pwd = old;
                if(old == null) throw;
                return;
            }
            Text = APP_TITLE + Printf.std.sprintf(" [%s]", pwd);
            // Only list navigation passes true. Assigning SelectedNode raises AfterSelect, which
            // calls back with false, so the walk does not repeat.
            if(update_tree)
            {
                string[] parts = splitDir(pwd);
                string path = "";
                TreeNode selected = null;
                TreeNode par = null;
                // Skips leading parts until they make up the root's key, then walks down, matching
                // one lowercased name per level. Each match is expanded so its next level exists.
                // It stops at the first name not found and selects the deepest match.
                foreach(string part in parts)
                {
                    path = Path.Combine(path, part);
                    Printf.std.dprintf("Directory: %s : %s", path, part);
                    if(par == null)
                    {
                        TreeNode[] tn = treeView1.Nodes.Find(path, false);
                        if(tn.Length <= 0)
                        {
                            continue;
                        }
                        selected = tn[0];
                    }
                    else
                    {
                        TreeNode[] tn = par.Nodes.Find(part.ToLower(), false);
                        if(tn.Length <= 0)
                        {
                            break;
                        }
                        selected = tn[0];
                    }
                    if(!selected.IsExpanded)
                    {
                        selected.Expand();
                    }
                    par = selected;
                }
                if(selected != null)
                {
                    treeView1.SelectedNode = selected;
                }
            }
        }
        // リストビューの項目をダブルクリック
        private void listView1_DoubleClick(object o, EventArgs e) {
            // Only a single selected folder navigates. Files and multiple selections are ignored.
            if(listView1.SelectedItems.Count == 1) {
                ListViewItem item = listView1.SelectedItems[0];
                string fn = (string)item.Tag;
                if(Directory.Exists(fn)) {
                    setPwd(fn, true);
                }
            }
        }
        // ディレクトリツリーの項目が展開されるとき
        private void treeView1_BeforeExpand(object sender, TreeViewCancelEventArgs e) {
            // Each child's contents are reread on every expand. GetDirectories runs before Clear,
            // so a folder that cannot be read keeps its previous children and the exception is
            // dropped.
            foreach(TreeNode tnode in e.Node.Nodes) {
                try {
                    string[] dirs = Directory.GetDirectories((string)tnode.Tag);
                    tnode.Nodes.Clear();
                    foreach(string d in dirs) {
                        string name = Path.GetFileName(d);
                        TreeNode tmp = new TreeNode(
                            name, ShellIcon.getIndexFolder(), ShellIcon.getIndexFolderOpen());
                        tmp.Tag = d;
                        tmp.Name = name.ToLower();
                        tnode.Nodes.Add(tmp);
                    }
                } catch(Exception) { }
            }
        }
        // ディレクトリツリーの項目が選択されたとき
        private void treeView1_AfterSelect(object sender, TreeViewEventArgs e) {
            setPwd((string)e.Node.Tag, false);
        }
        // メニューアイテム : 大きいアイコン
        private void menuItem3_Click(object o, EventArgs e) {
            listView1.View = View.LargeIcon;
        }
        // メニューアイテム : 小さいアイコン
        private void menuItem4_Click(object o, EventArgs e) {
            listView1.View = View.SmallIcon;
        }
        // メニューアイテム : 一覧
        private void menuItem5_Click(object o, EventArgs e) {
            listView1.View = View.List;
        }
        // メニューアイテム : 詳細
        private void menuItem6_Click(object o, EventArgs e) {
            listView1.View = View.Details;
        }
        // メニューアイテム : 終了
        private void menuItem7_Click(object sender, EventArgs e) {
            Application.ExitThread();
        }
    }
}
