/*
 * Lets a StreamReader be held and passed around as an IStream.
 */
using System;
using System.Text;
using System.IO;

namespace Dbasic
{
    public class CStreamReader : StreamReader , IStream
    {
        public CStreamReader(String path, System.Text.Encoding encoding) : base(path, encoding) { }

    }
}
