/*
 * Reads typed items from, and writes objects to, a data file.
 */
using System.Collections.Generic;

namespace Lorrerio.Core.DataFile
{
    public interface IDataFile
    {
        IEnumerable<T> Read<T>();
        void Write(IEnumerable<object> datas);
    }
}
