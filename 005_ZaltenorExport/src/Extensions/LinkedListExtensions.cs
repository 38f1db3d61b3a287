using System.Collections.Generic;

namespace Zaltenor.Export.Extensions
{
    public static class LinkedListExtensions
    {
        /// <summary>
        /// Yields nodes rather than values, so callers can use Next and Previous or remove the
        /// current node: Next is read only after the node has been yielded.
        /// </summary>
        public static IEnumerable<LinkedListNode<T>> Nodes<T>(this LinkedList<T> list)
        {
            LinkedListNode<T> node = list.First;
            while (node != null)
            {
                yield return node;
                node = node.Next;
            }
        }
    }
}
