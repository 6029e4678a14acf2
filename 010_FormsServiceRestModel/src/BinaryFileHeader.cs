/*
 * Minimal file description holding only a URI string and an integer size.
 */
using System;

namespace FormsService.Rest.Model
{
    public class BinaryFileHeader
    {
        public string Uri { get; set; }

        public int Size { get; set; }
    }
}
