using System.Collections.Generic;

namespace Zaltenor.Export.Extensions
{
    public static class LinkedListExtensions
    {
        /// <summary>
        /// Yields nodes rather than values, so callers can use Next and Previous or remove the
        /// current node: Next is read before the node is yielded.
        /// </summary>
        public static IEnumerable<LinkedListNode<T>> Nodes<T>(this LinkedList<T> list)
        {
            LinkedListNode<T> node = list.First;
            while (node != null)
            {
                LinkedListNode<T> next = node.Next;
                yield return node;
                node = next;
            }
        }
    }
}
