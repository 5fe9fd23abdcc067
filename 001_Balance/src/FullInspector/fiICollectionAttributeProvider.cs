/*
 * Supplies a collection's attributes as an enumerable of plain objects.
 */
using System.Collections.Generic;

namespace FullInspector {
    public interface fiICollectionAttributeProvider {
        IEnumerable<object> GetAttributes( );
    }
}
