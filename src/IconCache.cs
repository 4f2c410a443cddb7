/*
 * Caches shell file icons in one or two ImageLists, keyed by upper-cased file extension, so each
 * extension's icon is fetched only once. GetImageIndex looks up the extension. On a miss it
 * fetches the icon through IconHelper.GetFileIcon, appends it to each list at the same index and
 * records that index. Clear empties the lists and the table together so the indices stay in step.
 */
using System;
using System.IO;
using System.Windows.Forms;
using System.Collections;

/// <summary>
/// Erweiterte Funktionalität von ImageList
/// </summary>
public sealed class IconCache
{
    private IconHelper.IconSize _uFlags;
    /// <summary> アイコン。２個以上使うなら、これ使えばよいかも。 </summary>
    private bool isOpenCloseIcon = false;
    /// <summary>
    /// ファイル拡張子と配列番号を登録する。
    /// ImageIndex を取得するときに、不要な処理を行わず高速化するために使用する。
    /// </summary>
    private Hashtable ht = new Hashtable();
    private ArrayList _images = new ArrayList();

    public IconCache(ImageList list, IconHelper.IconSize uFlags)
    {
        this._images.Add(list);
        this._uFlags = uFlags;
    }

    public IconCache(ImageList normalIcons, ImageList closedOpenIcons)
    {
        this._images.Add(normalIcons);
        this._images.Add(closedOpenIcons);
        isOpenCloseIcon = true;
    }

    /// <summary>
    /// 指定した拡張子を登録する。
    /// </summary>
    /// <param name="Key"></param>
    /// <param name="Value"></param>
    private void registExtention(string Key, int Value)
    {
        ht.Add(Key, Value);
    }

    /// <summary>
    /// 指定したキーの配列番号を返します。
    /// なければ登録して、配列番号を返します。
    /// </summary>
    /// <param name="path"></param>
    /// <returns></returns>
    public int GetImageIndex(string path)
    {
        string ext = Path.GetExtension(path);
        // A path with no extension is never cached, so each call for such a path appends another
        // icon.
        if (ext != "" && ht.ContainsKey(ext.ToUpper()))
        {
            return (int)ht[ext.ToUpper()];
        }

        // The new icon's index is the count before adding. For example, with 3 icons already
        // present it gets index 3, and the second list shares that index.
        int Count = ((ImageList)_images[0]).Images.Count;

        // In two-list mode the first list gets the small icon and the second gets the large one,
        // and _uFlags is not used.
        if (isOpenCloseIcon)
        {
            ((ImageList)_images[0]).Images.Add(
                IconHelper.GetFileIcon(path, IconHelper.IconSize.Small, false));
            ((ImageList)_images[1]).Images.Add(
                IconHelper.GetFileIcon(path, IconHelper.IconSize.Large, false));
        }
        else
        {
            ((ImageList)_images[0]).Images.Add(
                IconHelper.GetFileIcon(path, this._uFlags, false));
        }

        if (ext != "")
        {
            registExtention(ext.ToUpper(), Count);
        }
        return Count;
    }

    /// <summary>
    /// アイコンリストをクリアします。
    /// </summary>
    public void Clear()
    {
        foreach (ImageList List in _images)
        {
            List.Images.Clear();
        }
        ht.Clear();
    }
}
