/*
 * One saved friend: a display name and the push URL that messages are posted to.
 */
using System;

namespace WatermelonChess
{
     public class FriendEntry
    {
         public String name { get; set; }
        public String url { get; set; }
     
    }
}
