/*
 * Supplies the shell icons for folders and files as two image lists, one of 32x32 and one of 16x16
 * images, where each index names the same icon in both. The static constructor fills indices 0 and
 * 1 with the closed and open folder icons. getIndex adds an extension's icon to both lists the
 * first time that extension is seen and caches its index in extIndex. The lists are shared, so
 * every control given one also sees icons added later.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Runtime.InteropServices;
using System.Windows.Forms;

sealed class ShellIcon {
    #region Fucntions
    [DllImport("shell32.dll")]
    private static extern IntPtr SHGetFileInfo(
        string path,
        uint attr,
        out SHFILEINFO psfi,
        uint size,
        uint flag
        );

    [DllImport("user32.dll")]
    private static extern bool DestroyIcon(IntPtr h);
    #endregion
    #region Constants
    private const uint SHGFI_ICON = 0x000000100;     // アイコン以下すべて取得
    private const uint SHGFI_LARGEICON = 0x000000000;     // 大きいアイコン(32x32ピクセル)を取得
    private const uint SHGFI_SMALLICON = 0x000000001;     // 小さいアイコン(16x16ピクセル)を取得
    private const uint SHGFI_OPENICON = 0x000000002;     // 開いたアイコンを取得
    private const uint SHGFI_SYSICONINDEX = 0x004000;
    /// <summary>
    /// Makes SHGetFileInfo pick the icon from the name alone, so a pattern such as "*.txt" needs no
    /// real file.
    /// </summary>
    private const uint SHGFI_USEFILEATTRIBUTES = 0x000000010;
    #endregion
    #region Fields
    private static ImageList largeList;
    private static ImageList smallList;
    private static Dictionary<string, int> extIndex;
    /// <summary>
    /// Number of extensions added so far. Extension icons start at index 2, after the two folder
    /// icons.
    /// </summary>
    private static int count;
    #endregion
    #region Structures
    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi)]
    internal struct SHFILEINFO {
        public IntPtr hIcon;
        public IntPtr iIcon;
        public uint dwAttributes;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 260)]
        public string szDisplayName;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 80)]
        public string szTypeName;
    }
    #endregion
    #region ImageList Constructor
    static ShellIcon() {
        // インスタンスの生成
        largeList = new ImageList();
        smallList = new ImageList();

        // 32 bits
        smallList.ColorDepth = ColorDepth.Depth32Bit;
        largeList.ColorDepth = ColorDepth.Depth32Bit;

        // アイコンのサイズを定める
        smallList.ImageSize = new Size(16, 16);
        largeList.ImageSize = new Size(32, 32);

        // ステータス変数の初期化
        count = 0;
        // 拡張子とImageList中のアイコンのインデックスの対応
        extIndex = new Dictionary<string, int>();
        SHFILEINFO info = new SHFILEINFO();
        // Windows ディレクトリのフォルダアイコンを取得する

        string path = Environment.GetFolderPath(Environment.SpecialFolder.Windows) + "\\";
        // The four calls run in this order so that each list gets the closed folder at 0 and the
        // open folder at 1, matching getIndexFolder and getIndexFolderOpen.
        SHGetFileInfo(path, 0, out info, (uint)Marshal.SizeOf(info), SHGFI_ICON);
        // Icon.FromHandle does not take ownership of the handle, so the icon is cloned before
        // DestroyIcon releases it.
        largeList.Images.Add((Icon)Icon.FromHandle(info.hIcon).Clone());
        DestroyIcon(info.hIcon);
        SHGetFileInfo(path, 0, out info, (uint)Marshal.SizeOf(info), SHGFI_ICON | SHGFI_SMALLICON);
        smallList.Images.Add((Icon)Icon.FromHandle(info.hIcon).Clone());
        DestroyIcon(info.hIcon);
        SHGetFileInfo(path, 0, out info, (uint)Marshal.SizeOf(info), SHGFI_ICON | SHGFI_OPENICON);
        largeList.Images.Add((Icon)Icon.FromHandle(info.hIcon).Clone());
        DestroyIcon(info.hIcon);
        SHGetFileInfo(path, 0, out info, (uint)Marshal.SizeOf(info), SHGFI_ICON | SHGFI_SMALLICON | SHGFI_OPENICON);
        smallList.Images.Add((Icon)Icon.FromHandle(info.hIcon).Clone());
        DestroyIcon(info.hIcon);
    }
    #endregion

    #region Functions
    // 拡張子とImageList中のアイコンのインデックスの対応
    private static int regExt(string ext) {
        ext = ext.ToLower();
        string path = "*." + ext;
        SHFILEINFO info = new SHFILEINFO();
        SHGetFileInfo(path, 0, out info, (uint)Marshal.SizeOf(info), SHGFI_ICON | SHGFI_LARGEICON | SHGFI_USEFILEATTRIBUTES);
        largeList.Images.Add((Icon)Icon.FromHandle(info.hIcon).Clone());
        DestroyIcon(info.hIcon);
        SHGetFileInfo(path, 0, out info, (uint)Marshal.SizeOf(info), SHGFI_ICON | SHGFI_SMALLICON | SHGFI_USEFILEATTRIBUTES);
        smallList.Images.Add((Icon)Icon.FromHandle(info.hIcon).Clone());
        DestroyIcon(info.hIcon);
        // Each call appends one image to each list. The first extension gets 0 + 2 = 2 and the
        // next gets 3, which matches the position of the images just appended.
        int i = count++ + 2;
        extIndex[ext] = i;
        return i;
    }
    #endregion
    #region Public Functions
    /// <summary>
    /// Returns the same list on every call. Form1 gives the small list to both its tree view and
    /// its list view.
    /// </summary>
    public static ImageList largeIcons() { return largeList; }
    public static ImageList smallIcons() { return smallList; }
    /// <summary>
    /// Example: "Readme.TXT" gives ".TXT", which is trimmed to "TXT" and lowercased to "txt" in
    /// getIndexExt. A name without an extension gives "", which is registered and cached like any
    /// other key.
    /// </summary>
    public static int getIndex(string name) { return getIndexExt(Path.GetExtension(name).Trim('.')); }
    private static int getIndexExt(string ext) {
        ext = ext.ToLower().Trim('.');
        // レジストリに登録されている拡張子かすでに登録してあるもの
        if(extIndex.ContainsKey(ext)) {
            return extIndex[ext];
        }
        return regExt(ext);
    }
    public static int getIndexFolder() { return 0; }
    public static int getIndexFolderOpen() { return 1; }
    #endregion
}
