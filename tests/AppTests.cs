/*
 * Tests Get and openPush against isolated storage and the notification channel. The Get tests
 * write or expect MyFriend.xml, and the first deletes it in finally so the second can expect no
 * file. The openPush test opens a channel twice and checks that the second openPush finds the
 * first's channel and takes its URI.
 */
using System.IO;
using System.IO.IsolatedStorage;
using System.Linq;
using System.Xml.Linq;
using WatermelonChess;
using Xunit;

// These tests share MyFriend.xml, so they stay in one class and don't run in parallel.
public class AppTests
{
    private readonly IsolatedStorageFile iso = IsolatedStorageFile.GetUserStoreForApplication();

    [Fact]
    public void get_reads_the_friends_write_saves_and_answers_both_ways()
    {
        // The form PivotPage1.write() saves.
        using (IsolatedStorageFileStream file = iso.OpenFile("MyFriend.xml", FileMode.Create))
        {
            new XDocument(new XDeclaration("1.0", "utf-8", "no"), new XElement("MyFriend",
                new XElement("Item", new XElement("name", "小明"), new XElement("url", "http://localhost/RawChannel/1")),
                new XElement("Item", new XElement("name", "小華"), new XElement("url", "http://localhost/RawChannel/2")))).Save(file);
        }
        try
        {
            Get get = new Get();
            get.get();
            // Friends come back in file order, each with the name from its Item.
            Assert.Equal(new[] { "小明", "小華" }, get.list.Select(friend => friend.name));
            Assert.Equal("小華", get.getName("http://localhost/RawChannel/2"));
            Assert.Equal("http://localhost/RawChannel/1", get.getUrl("小明"));
            // An unknown url or name gives an empty string, not null.
            Assert.Equal("", get.getName("http://localhost/RawChannel/3"));
            Assert.Equal("", get.getUrl("小李"));
        }
        finally
        {
            iso.DeleteFile("MyFriend.xml");
        }
    }

    [Fact]
    public void get_without_a_file_leaves_the_list_empty()
    {
        // This holds only if no earlier test left MyFriend.xml behind. Otherwise it fails before
        // get is called.
        Assert.False(iso.FileExists("MyFriend.xml"));
        Get get = new Get();
        get.get();
        Assert.Empty(get.list);
    }

    [Fact]
    public void open_leaves_url_empty_on_a_new_channel_and_a_second_openPush_takes_its_uri()
    {
        openPush first = new openPush();
        first.open();
        // The openPush that creates the channel ends with url empty. The next one finds the same
        // channel by name and copies its ChannelUri.
        Assert.Equal("", first.url);
        openPush second = new openPush();
        second.open();
        // Channels are kept in a process-wide table by name, so any later openPush in the run
        // finds this one.
        Assert.Same(first.pushChannel, second.pushChannel);
        Assert.Equal(first.pushChannel.ChannelUri.ToString(), second.url);
        // A channel that never finished opening is found with no URI: url stays empty.
        first.pushChannel.ChannelUri = null;
        openPush third = new openPush();
        third.open();
        Assert.Equal("", third.url);
    }
}
