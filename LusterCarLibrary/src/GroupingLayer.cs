/*
 * Wraps an existing LINQ grouping and passes Key and enumeration through to it, but defines
 * equality and hashing by key alone, so two wrappers whose groups share a key compare equal even
 * when their elements differ.
 */
using System.Linq;
using System.Collections.Generic;

namespace LusterCarLibrary
{
    public class GroupingLayer<TKey, TElement> : IGrouping<TKey, TElement>
    {
        private readonly IGrouping<TKey, TElement> grouping;
        public GroupingLayer(IGrouping<TKey, TElement> unit)
        {
            this.grouping = unit;
        }
        /// <summary>
        /// グルーピングを判定する。
        /// </summary>
        /// <param name="obj">比較する GroupingLayer。</param>
        /// <returns>同じキーのグループかを判定した結果。</returns>
        public override bool Equals(object obj)
        {
            // Only another GroupingLayer with the same type arguments can match; null or a plain
            // IGrouping gives false.
            GroupingLayer<TKey, TElement> cand = obj as GroupingLayer<TKey, TElement>;
            if (cand == null)
            {
                return false;
            }
            return Key.Equals(cand.Key);
        }
        /// <summary>
        /// グルーピングのキーのハッシュ値を取ります。
        /// </summary>
        /// <returns>キーのハッシュ値。</returns>
        public override int GetHashCode()
        {
            return Key.GetHashCode();
        }
        // メソッドとプロパティ
        public TKey Key { get { return grouping.Key; } }
        public IEnumerator<TElement> GetEnumerator(){ return grouping.GetEnumerator();}
        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator(){ return grouping.GetEnumerator();}
    }
}
