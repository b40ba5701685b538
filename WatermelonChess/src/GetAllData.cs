/*
 * Reads MyFriend.xml from isolated storage into list, replacing what it held before. Each Item
 * element under the root becomes one FriendEntry, in file order, and the root's own name is not
 * checked. If the file is absent, the list simply ends up empty.
 */
using System.Collections.Generic;
using System.Linq;
using System.IO.IsolatedStorage;
using System.IO;
using System.Xml.Linq;

namespace WatermelonChess
{
    public class GetAllData
    {
        public List<FriendEntry> list = new List<FriendEntry>();
        public void getAllData()
        {
            // Clearing instead of assigning a new list keeps this instance, which Get.list points
            // at, in step with the file.
            list.Clear();
            using (IsolatedStorageFile isf = IsolatedStorageFile.GetUserStoreForApplication())
            {
                if (isf.FileExists("MyFriend.xml"))
                {
                    using (IsolatedStorageFileStream filestream = isf.OpenFile("MyFriend.xml", System.IO.FileMode.Open, System.IO.FileAccess.Read))
                    {
                        XElement xelm = XElement.Load(filestream);
                        var data = from query in xelm.Elements("Item")
                                   select query;
                        foreach (XElement item in data)
                        {
                            // An Item lacking a name or url child makes Element return null, and
                            // reading Value then throws.
                            list.Add(new FriendEntry
                            {
                                name = item.Element("name").Value,
                                url = item.Element("url").Value
                            });
                        }
                    }
                }
                isf.Dispose();
            }
        }

    }
}
