/*
 * Tests the library's calls against their shared state: AlwaysUse.Query, the application settings,
 * isolated storage and the licence flag. Each test sets or clears the state it reads. The file and
 * licence tests restore it in finally, so later tests start from a missing file and an unpaid
 * licence.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.IsolatedStorage;
using System.Linq;
using System.Windows.Media;
using System.Xml.Linq;
using LusterCarLibrary;
using Microsoft.Phone.Marketplace;
using Xunit;

public class LibraryTests
{
    [Fact]
    public void NavigetaToString_gives_a_known_names_value_and_null_for_an_unknown_one()
    {
        // Query is static, so this replaces whatever an earlier caller stored.
        AlwaysUse.Query = new Dictionary<string, string> { { "show", "False" } };
        Assert.Equal("False", AlwaysUse.NavigetaToString("show"));
        Assert.Null(AlwaysUse.NavigetaToString("page"));
    }

    [Fact]
    public void getBrush_gives_the_named_colour_and_opaque_black_for_a_spelling_it_does_not_match()
    {
        Color blue = ((SolidColorBrush)AlwaysUse.getBrush("Blue")).Color;
        Assert.Equal(new byte[] { 255, 0, 0, 255 }, new[] { blue.A, blue.R, blue.G, blue.B });
        Color other = ((SolidColorBrush)AlwaysUse.getBrush("BLUE")).Color;
        // Matching is by exact spelling: "BLUE" falls through to A=255, R=G=B=0.
        Assert.Equal(new byte[] { 255, 0, 0, 0 }, new[] { other.A, other.R, other.G, other.B });
    }

    [Fact]
    public void changeImage_keeps_a_relative_path_and_throws_on_an_absolute_uri()
    {
        Assert.Equal("/Images/appbar.edit.rest.png", ChangeImage.changeImage("/Images/appbar.edit.rest.png").UriSource.OriginalString);
        // An absolute URI is refused, so callers pass only paths such as "/Images/...".
        Assert.Throws<UriFormatException>(() => ChangeImage.changeImage("http://localhost/a.png"));
    }

    [Fact]
    public void GroupingLayer_groups_with_equal_keys_are_equal_hash_alike_and_keep_their_items()
    {
        // The first list groups 'a' {apple, avocado} and 'b' {banana}; the second groups 'a'
        // {apricot} and 'b' {blueberry}.
        List<GroupingLayer<char, string>> first = new[] { "apple", "avocado", "banana" }.GroupBy(w => w[0]).Select(g => new GroupingLayer<char, string>(g)).ToList();
        List<GroupingLayer<char, string>> second = new[] { "apricot", "blueberry" }.GroupBy(w => w[0]).Select(g => new GroupingLayer<char, string>(g)).ToList();
        // Equality and hash follow the key alone: both 'a' groups match even though their items
        // differ.
        Assert.True(first[0].Equals(second[0]));
        Assert.Equal(first[0].GetHashCode(), second[0].GetHashCode());
        Assert.False(first[0].Equals(second[1]));
        Assert.Equal(new[] { "apple", "avocado" }, first[0]);
    }

    [Fact]
    public void getData_gives_only_the_direct_Item_children_and_null_without_a_file()
    {
        IsolatedStorageFile iso = IsolatedStorageFile.GetUserStoreForApplication();
        using (IsolatedStorageFileStream file = iso.OpenFile("LibraryTests.xml", FileMode.Create))
        {
            // The nested Item under Group and the Other element are both skipped, leaving "1" and
            // "2".
            XElement.Parse("<Data><Item>1</Item><Group><Item>nested</Item></Group><Other/><Item>2</Item></Data>").Save(file);
        }
        try
        {
            Assert.Equal(new[] { "1", "2" }, Isolated.getData("LibraryTests").Select(item => item.Value));
        }
        finally
        {
            iso.DeleteFile("LibraryTests.xml");
        }
        // With the file deleted, getData gives null rather than an empty sequence.
        Assert.Null(Isolated.getData("LibraryTests"));
    }

    [Fact]
    public void readSet_gives_back_what_saveSet_saved_and_empty_for_an_unknown_name()
    {
        // Settings live in memory for the run, so the value is readable at once.
        Isolated.saveSet("LibraryTests", "on");
        Assert.Equal("on", Isolated.readSet("LibraryTests"));
        Assert.Equal("", Isolated.readSet("LibraryTests.unknown"));
    }

    [Fact]
    public void check_is_false_while_unpaid_and_true_once_paid()
    {
        Assert.False(Trial.check());
        // Restored in finally so later tests see the unpaid licence again.
        LicenseInformation.paid = true;
        try
        {
            Assert.True(Trial.check());
        }
        finally
        {
            LicenseInformation.paid = false;
        }
    }
}
