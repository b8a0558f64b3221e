// Stands in for the Thrift runtime (old synchronous C# library): the set type of generated set<T> fields.
using System.Collections.Generic;

namespace Thrift.Collections
{
    public class THashSet<T> : HashSet<T>
    {
    }
}
