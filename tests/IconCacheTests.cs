/*
 * Checks that the icon cache hands out image-list indices shared by file extension, ignoring case,
 * while names without an extension each get a fresh image, and that two lists grow together.
 */
using System.Windows.Forms;
using Xunit;

public sealed class IconCacheTests
{
    [Fact]
    public void OneListCachesByExtensionButNotWithout()
    {
        ImageList list = new ImageList();
        IconCache cache = new IconCache(list, IconHelper.IconSize.Small);

        Assert.Equal(0, cache.GetImageIndex("a.txt"));
        Assert.Equal(0, cache.GetImageIndex("b.TXT"));
        Assert.Equal(1, cache.GetImageIndex("c.doc"));
        // A name with no extension is never reused: the same README gets 2 then 3, leaving four
        // images after five calls.
        Assert.Equal(2, cache.GetImageIndex("README"));
        Assert.Equal(3, cache.GetImageIndex("README"));
        Assert.Equal(4, list.Images.Count);

        // Clear must empty the list and restart numbering, so c.doc drops from 1 to 0.
        cache.Clear();
        Assert.Empty(list.Images);
        Assert.Equal(0, cache.GetImageIndex("c.doc"));
    }

    [Fact]
    public void TwoListsGrowInStepWithSmallAndLargeIcons()
    {
        ImageList small = new ImageList();
        ImageList large = new ImageList();
        IconCache cache = new IconCache(small, large);

        Assert.Equal(0, cache.GetImageIndex("a.txt"));
        Assert.Equal(1, cache.GetImageIndex("b.doc"));
        Assert.Equal(0, cache.GetImageIndex("c.TXT"));
        Assert.Equal(2, small.Images.Count);
        Assert.Equal(2, large.Images.Count);

        Assert.Equal(16, IconHelper.GetFileIcon("a.txt", IconHelper.IconSize.Small, false).Width);
        Assert.Equal(32, IconHelper.GetFileIcon("a.txt", IconHelper.IconSize.Large, true).Width);
        Assert.Equal(16, IconHelper.GetStockIcon(IconHelper.IconSize.Small, IconHelper.FolderState.Open).Width);
    }
}
