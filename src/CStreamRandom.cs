/*
 * Lets a FileStream be held and passed around as an IStream.
 */
using System.IO;

namespace Dbasic
{
    public class CStreamRandom : FileStream , IStream
    {
        public CStreamRandom(string path, FileMode fileMode, FileAccess fileAccess) : base(path, fileMode, fileAccess) { }

    }
}
