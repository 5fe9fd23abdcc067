// Replacement for the Apache Thrift C# runtime (0.9 synchronous API): TCollections, element-wise helpers for the generated Equals/GetHashCode/ToString.
using System.Collections;
using System.Text;

namespace Thrift.Collections
{
    public static class TCollections
    {
        // Same elements in the same order; nested collections are compared the same way.
        public static bool Equals(IEnumerable first, IEnumerable second)
        {
            if (first == null && second == null)
            {
                return true;
            }
            if (first == null || second == null)
            {
                return false;
            }
            IEnumerator fiter = first.GetEnumerator();
            IEnumerator siter = second.GetEnumerator();
            bool fnext = fiter.MoveNext();
            bool snext = siter.MoveNext();
            while (fnext && snext)
            {
                IEnumerable fenum = fiter.Current as IEnumerable;
                IEnumerable senum = siter.Current as IEnumerable;
                if (fenum != null && senum != null)
                {
                    if (!Equals(fenum, senum))
                    {
                        return false;
                    }
                }
                else if (!object.Equals(fiter.Current, siter.Current))
                {
                    return false;
                }
                fnext = fiter.MoveNext();
                snext = siter.MoveNext();
            }
            return fnext == snext;
        }

        public static int GetHashCode(IEnumerable enumerable)
        {
            if (enumerable == null)
            {
                return 0;
            }
            int hashcode = 0;
            foreach (object obj in enumerable)
            {
                IEnumerable inner = obj as IEnumerable;
                // A null element hashes as 0 here, where Thrift's version calls GetHashCode on it
                // and throws.
                int objHash = inner != null ? GetHashCode(inner) : (obj == null ? 0 : obj.GetHashCode());
                unchecked
                {
                    hashcode = (hashcode * 397) ^ objHash;
                }
            }
            return hashcode;
        }

        // Appends "{a, b, c}"; nested collections (other than strings) are written the same way.
        public static void ToStringAppend(IEnumerable enumerable, StringBuilder sb)
        {
            if (enumerable == null)
            {
                sb.Append("<null>");
                return;
            }
            sb.Append("{");
            bool first = true;
            foreach (object obj in enumerable)
            {
                if (!first)
                {
                    sb.Append(", ");
                }
                first = false;
                IEnumerable inner = obj as IEnumerable;
                if (inner != null && !(obj is string))
                {
                    ToStringAppend(inner, sb);
                }
                else
                {
                    sb.Append(obj);
                }
            }
            sb.Append("}");
        }
    }
}
