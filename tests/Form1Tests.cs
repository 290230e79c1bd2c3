/*
 * Tests the explorer window Form1 by building it on a fresh temporary folder tree for each test,
 * and by reaching its private controls, fields and handlers through reflection. The constructor
 * creates the tree and Dispose deletes it recursively, so every test starts from the same three
 * entries. Parallel test runs are turned off for the assembly. One test changes the process-wide
 * current directory and another runs a message loop on its own thread. The Field and Names helpers
 * look up private members by name, so renaming a control in Form1 breaks them only at run time.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace MyExplorer.Tests {
    /// <summary>
    /// Drives the window as Program builds it, on a small folder tree made for each test:
    /// dir/Alpha/Inner, dir/beta and dir/note.txt.
    /// </summary>
    public class Form1Tests : IDisposable {
        /// <summary>
        /// A Guid in "N" form is 32 hex digits with no hyphens. It gives each test instance its own
        /// folder under the temp path, so no test sees another's leftovers.
        /// </summary>
        readonly string dir = Path.Combine(Path.GetTempPath(), "myexplorer-" + Guid.NewGuid().ToString("N"));

        public Form1Tests() {
            Directory.CreateDirectory(Path.Combine(dir, "Alpha", "Inner"));
            Directory.CreateDirectory(Path.Combine(dir, "beta"));
            File.WriteAllText(Path.Combine(dir, "note.txt"), "");
        }
        public void Dispose() {
            Directory.Delete(dir, true);
        }
        /// <summary>
        /// If the name is wrong, GetField returns null and the GetValue call throws
        /// NullReferenceException. If the field has another type, the cast throws
        /// InvalidCastException.
        /// </summary>
        static T Field<T>(Form1 f, string name) {
            return (T)typeof(Form1).GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(f);
        }
        /// <summary>
        /// Returns item texts in list order, which the tests rely on: folders are listed before
        /// files.
        /// </summary>
        static string[] Names(Form1 f) {
            return Field<ListView>(f, "listView1").Items.Cast<ListViewItem>().Select(i => i.Text).ToArray();
        }

        [Fact]
        public void StartsOnFolder() {
            using(Form1 f = new Form1(dir)) {
                Assert.Equal("Explorer Test [" + dir + "]", f.Text);
                TreeNode root = Field<TreeView>(f, "treeView1").Nodes.Cast<TreeNode>().Single();
                Assert.Equal(dir, root.Name);
                // Tree node names are lowercased ("alpha" for Alpha), while list texts keep their
                // case.
                Assert.Equal(new[] { "alpha", "beta" }, root.Nodes.Cast<TreeNode>().Select(n => n.Name).OrderBy(n => n));
                Assert.All(root.Nodes.Cast<TreeNode>(), n => Assert.Empty(n.Nodes));
                string[] names = Names(f);
                // Only the first two entries are sorted here, because the test does not fix the
                // order between folders. note.txt must still come third.
                Assert.Equal(new[] { "Alpha", "beta" }, names.Take(2).OrderBy(n => n));
                Assert.Equal("note.txt", names[2]);
                // The count covers all three entries, so folders are counted too.
                Assert.Equal("3個のファイル", Field<StatusBar>(f, "statusBar1").Text);
            }
            // A missing start folder makes the constructor throw instead of showing an empty
            // window.
            Assert.Throws<DirectoryNotFoundException>(() => new Form1(Path.Combine(dir, "missing")));
        }

        [Fact]
        public void ExpandingFillsEachChild() {
            using(Form1 f = new Form1(dir)) {
                TreeNode root = Field<TreeView>(f, "treeView1").Nodes[0];
                // Expanding the root fills each child with its own subfolders, so alpha gains
                // Inner.
                root.Expand();
                Assert.Equal("Inner", root.Nodes["alpha"].Nodes.Cast<TreeNode>().Single().Text);
                // A folder that can no longer be read keeps the children it had.
                Directory.Delete(Path.Combine(dir, "Alpha"), true);
                // Collapsing and expanding again reads the folders anew; since Alpha is gone, its
                // existing Inner node is kept.
                root.Collapse();
                root.Expand();
                Assert.Single(root.Nodes["alpha"].Nodes);
            }
        }

        [Fact]
        public void SelectingNodeListsFolder() {
            using(Form1 f = new Form1(dir)) {
                // Showing the form first gives the controls window handles before the selection
                // changes.
                f.Show();
                TreeView tree = Field<TreeView>(f, "treeView1");
                tree.SelectedNode = tree.Nodes[0].Nodes["alpha"];
                Assert.Equal(new[] { "Inner" }, Names(f));
                Assert.Equal("1個のファイル", Field<StatusBar>(f, "statusBar1").Text);
                // A folder that cannot be read leaves the previous one shown.
                Directory.Delete(Path.Combine(dir, "beta"));
                tree.SelectedNode = tree.Nodes[0].Nodes["beta"];
                Assert.Equal(new[] { "Inner" }, Names(f));
                // The title still shows Alpha's path after selecting beta fails.
                Assert.Equal("Explorer Test [" + Path.Combine(dir, "Alpha") + "]", f.Text);
            }
        }

        [Fact]
        public void DoubleClickOpensFolderAndTreeFollows() {
            // Started at the root, at dir itself, and at dir given relative to the current folder.
            Directory.SetCurrentDirectory(Path.GetTempPath());
            // The relative start is resolved against the temp path, which was just made the
            // current directory.
            foreach(string start in new[] { Path.GetPathRoot(dir), dir, Path.GetFileName(dir) }) {
                using(Form1 f = new Form1(start)) {
                    f.Show();
                    ListView list = Field<ListView>(f, "listView1");
                    MethodInfo doubleClick = typeof(Form1).GetMethod("listView1_DoubleClick", BindingFlags.NonPublic | BindingFlags.Instance);
                    Action<string> open = name => {
                        list.SelectedItems.Clear();
                        // List items are keyed by lowercased name, just as the tree nodes are.
                        list.Items[name.ToLower()].Selected = true;
                        doubleClick.Invoke(f, new object[] { list, EventArgs.Empty });
                    };
                    // The part of dir after the full start path is split into folder names, which
                    // are opened one after another. From the root this walks every folder down to
                    // dir. Starting at dir itself, it opens nothing.
                    foreach(string name in dir.Substring(Path.GetFullPath(start).Length).Split(
                            new[] { Path.DirectorySeparatorChar }, StringSplitOptions.RemoveEmptyEntries)) {
                        open(name);
                    }
                    // Double-clicking a file leaves pwd unchanged, so it still resolves to dir.
                    open("note.txt");
                    Assert.Equal(dir, Path.GetFullPath(Field<string>(f, "pwd")));
                    open("Alpha");
                    Assert.Equal(new[] { "Inner" }, Names(f));
                    TreeNode selected = Field<TreeView>(f, "treeView1").SelectedNode;
                    // The tree follows the list: the selected node's Tag holds the opened path,
                    // and its parent has been expanded.
                    Assert.Equal(Path.Combine(dir, "Alpha"), Path.GetFullPath((string)selected.Tag));
                    Assert.True(selected.Parent.IsExpanded);
                }
            }
        }

        [Fact]
        public void ViewMenuSwitchesList() {
            using(Form1 f = new Form1(dir)) {
                ListView list = Field<ListView>(f, "listView1");
                foreach(var item in new[] { Tuple.Create("menuItem6", View.Details), Tuple.Create("menuItem3", View.LargeIcon),
                        Tuple.Create("menuItem4", View.SmallIcon), Tuple.Create("menuItem5", View.List) }) {
                    // Each View menu item is clicked through PerformClick, and the list must then
                    // be in the matching mode.
                    Field<MenuItem>(f, item.Item1).PerformClick();
                    Assert.Equal(item.Item2, list.View);
                }
            }
        }

        [Fact]
        public void ExitEndsMessageLoop() {
            // The form runs its own message loop on a separate thread, and Exit (menuItem7) is
            // clicked once the form is shown. Join fails the test if the loop has not ended within
            // 30 seconds. IsBackground keeps a hung thread from holding the process open.
            Thread t = new Thread(() => {
                Form1 f = new Form1(dir);
                f.Shown += (s, e) => Field<MenuItem>(f, "menuItem7").PerformClick();
                Application.Run(f);
            });
            t.IsBackground = true;
            t.Start();
            Assert.True(t.Join(30000));
        }

        [Fact]
        public void EachExtensionTakesNextIconSlot() {
            string beta = Path.Combine(dir, "beta");
            Directory.CreateDirectory(Path.Combine(beta, "Folder"));
            foreach(string name in new[] { "a.IconOne", "b.iconone", "c.icontwo" }) {
                File.WriteAllText(Path.Combine(beta, name), "");
            }
            using(Form1 f = new Form1(beta)) {
                ListView list = Field<ListView>(f, "listView1");
                TreeNode root = Field<TreeView>(f, "treeView1").Nodes[0];
                // The root node uses image 0 when unselected and image 1 when selected.
                Assert.Equal(new[] { 0, 1 }, new[] { root.ImageIndex, root.SelectedImageIndex });
                Assert.Equal(0, list.Items["folder"].ImageIndex);
                int n = list.LargeImageList.Images.Count;
                Assert.Equal(n, list.SmallImageList.Images.Count);
                int one = list.Items["a.iconone"].ImageIndex;
                Assert.Equal(one, list.Items["b.iconone"].ImageIndex);
                // Extensions are matched without regard to case, so a.IconOne and b.iconone share
                // one slot. The two new extensions take the last two slots appended to both image
                // lists; with n = 5, they get 3 and 4.
                Assert.Equal(new[] { n - 2, n - 1 }, new[] { one, list.Items["c.icontwo"].ImageIndex }.OrderBy(i => i));
            }
        }
    }
}
