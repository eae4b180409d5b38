/*
 * Lets a StreamWriter be held and passed around as an IStream.
 */
using System;
using System.Text;
using System.IO;

namespace Dbasic
{
    public class CStreamWriter : StreamWriter , IStream
    {
        public CStreamWriter(String path, System.Boolean append, System.Text.Encoding encoding) : base(path, append, encoding) { }

    }
}
