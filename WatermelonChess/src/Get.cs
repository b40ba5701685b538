/*
 * Loads the saved friend list through GetAllData and looks entries up in it. get() reloads
 * MyFriend.xml and exposes the result as list. getName and getUrl scan the same loaded list and
 * return the first match, or an empty string when nothing matches or get() has not yet run.
 */
using System;
using System.Collections.Generic;
using System.IO.IsolatedStorage;

namespace WatermelonChess
{
    public class Get
    {
        private GetAllData getAllData = new GetAllData();
        public List<FriendEntry> list = new List<FriendEntry>();
        public void get()
        {
           
            getAllData.getAllData();
            // From here on, list and getAllData.list are one instance, so each later get() refills
            // this same object in place rather than handing out a new one.
            list = getAllData.list;
            
        }
      
        public string getName(string url)
        {
            string name="";
            for (int i = 0; i < getAllData.list.Count; i++)
            {
                if (getAllData.list[i].url.Equals(url))
                {
                    name = getAllData.list[i].name;
                    break;
                }
            }
            return name;
        }
        public string getUrl(string name)
        {
            string url = "";
            for (int i = 0; i < getAllData.list.Count; i++)
            {
                if (getAllData.list[i].name.Equals(name))
                {
                    url = getAllData.list[i].url;
                    break;
                }
            }
            return url;
        }
    }
}
