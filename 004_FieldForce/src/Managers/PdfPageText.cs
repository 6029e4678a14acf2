namespace FieldForce.Managers
{
    using System;
    using System.Collections.Generic;
    using System.Globalization;
    using System.Linq;
    using System.Text;
    using System.Text.RegularExpressions;

    using PdfSharpCore.Pdf;
    using PdfSharpCore.Pdf.Content;
    using PdfSharpCore.Pdf.Content.Objects;

    /// <summary>
    /// The text a PDF page shows, read from its content stream in the order it is drawn: a move to
    /// another line (Td, TD, T*, ', " and a Tm to another height) starts a new line, and a wide
    /// gap in a TJ array is a space. A string in a font with a ToUnicode map is read through the
    /// map; in a simple font without one, each byte is its Latin-1 character; in a composite
    /// font without one it is left out, as its codes name glyphs, not characters.
    /// </summary>
    public static class PdfPageText
    {
        /// <summary>
        /// A gap in a TJ array wider than this (thousandths of the font size) is a space.
        /// </summary>
        const double SpaceGap = 200;

        public static string Read(PdfPage page)
        {
            var fonts = page.Resources?.Elements.GetDictionary("/Font");
            var decoders = new Dictionary<string, Func<string, string>>();
            Func<string, string> decode = Latin1;
            double? lineY = null;
            var text = new StringBuilder();
            var content = ContentReader.ReadContent(page);
            for (var i = 0; i < content.Count; i++)
            {
                if (!(content[i] is COperator op))
                {
                    continue;
                }
                switch (op.OpCode.OpCodeName)
                {
                    case OpCodeName.Tf:
                        var fontName = (op.Operands[0] as CName)?.Name;
                        if (fontName != null && !decoders.TryGetValue(fontName, out decode))
                        {
                            decode = decoders[fontName] = Decoder(fonts?.Elements.GetDictionary(fontName));
                        }
                        break;
                    case OpCodeName.Td:
                    case OpCodeName.TD:
                        text.Append(Number(op.Operands[1]) != 0 ? '\n' : ' ');
                        break;
                    case OpCodeName.Tm:
                        var y = Number(op.Operands[5]);
                        text.Append(lineY == null || lineY == y ? ' ' : '\n');
                        lineY = y;
                        break;
                    case OpCodeName.Tx:
                        text.Append('\n');
                        break;
                    case OpCodeName.Tj:
                        text.Append(decode(String(op.Operands[0])));
                        break;
                    case OpCodeName.QuoteSingle:
                    case OpCodeName.QuoteDbl:
                        text.Append('\n').Append(decode(String(op.Operands[op.Operands.Count - 1])));
                        break;
                    case OpCodeName.TJ:
                        if (op.Operands[0] is CArray array)
                        {
                            for (var j = 0; j < array.Count; j++)
                            {
                                text.Append(array[j] is CString part ? decode(part.Value) : -Number(array[j]) > SpaceGap ? " " : "");
                            }
                        }
                        break;
                }
            }
            return string.Join("\n", text.ToString().Split('\n')
                .Select(line => Regex.Replace(line, @"\s+", " ").Trim())
                .Where(line => line.Length > 0));
        }

        static string String(CObject operand) => (operand as CString)?.Value ?? string.Empty;

        static double Number(CObject operand) => operand is CInteger integer ? integer.Value : operand is CReal real ? real.Value : 0;

        static string Latin1(string codes) => codes;

        static Func<string, string> Decoder(PdfDictionary font)
        {
            var toUnicode = font?.Elements.GetDictionary("/ToUnicode")?.Stream?.UnfilteredValue;
            if (toUnicode != null)
            {
                return ReadToUnicode(Encoding.ASCII.GetString(toUnicode));
            }
            return font?.Elements.GetName("/Subtype") == "/Type0" ? (Func<string, string>)(codes => string.Empty) : Latin1;
        }

        /// <summary>
        /// Reads a ToUnicode CMap's bfchar and bfrange entries ("&lt;src&gt; &lt;dst&gt;" and
        /// "&lt;lo&gt; &lt;hi&gt; &lt;dst&gt;" or "[&lt;dst&gt; ...]"); a code it does not name is
        /// left out. Codes are as many bytes as the first source has.
        /// </summary>
        static Func<string, string> ReadToUnicode(string cmap)
        {
            var map = new Dictionary<int, string>();
            var codeLength = 1;
            foreach (Match section in Regex.Matches(cmap, @"begin(bfchar|bfrange)(.*?)end\1", RegexOptions.Singleline))
            {
                var isRange = section.Groups[1].Value == "bfrange";
                var entry = isRange ? @"<(\w+)>\s*<(\w+)>\s*(<\w*>|\[[^\]]*\])" : @"<(\w+)>\s*(<\w*>)";
                foreach (Match m in Regex.Matches(section.Groups[2].Value, entry))
                {
                    codeLength = Math.Max(codeLength, m.Groups[1].Value.Length / 2);
                    var low = int.Parse(m.Groups[1].Value, NumberStyles.HexNumber);
                    if (!isRange)
                    {
                        map[low] = Utf16(m.Groups[2].Value);
                        continue;
                    }
                    var high = int.Parse(m.Groups[2].Value, NumberStyles.HexNumber);
                    var target = m.Groups[3].Value;
                    if (target.StartsWith("["))
                    {
                        var targets = Regex.Matches(target, @"<\w*>").Cast<Match>().Select(t => Utf16(t.Value)).ToArray();
                        for (var code = low; code <= high && code - low < targets.Length; code++)
                        {
                            map[code] = targets[code - low];
                        }
                    }
                    else
                    {
                        // A range counts up from its first character in its last UTF-16 unit.
                        var first = Utf16(target);
                        for (var code = low; code <= high && first.Length > 0; code++)
                        {
                            map[code] = first.Substring(0, first.Length - 1) + (char)(first[first.Length - 1] + code - low);
                        }
                    }
                }
            }
            return codes =>
            {
                var text = new StringBuilder();
                for (var i = 0; i + codeLength <= codes.Length; i += codeLength)
                {
                    var code = 0;
                    for (var j = 0; j < codeLength; j++)
                    {
                        code = code << 8 | codes[i + j] & 0xFF;
                    }
                    text.Append(map.TryGetValue(code, out var characters) ? characters : string.Empty);
                }
                return text.ToString();
            };
        }

        /// <summary>
        /// The text of a hex string of UTF-16 units, "&lt;00410042&gt;" for "AB".
        /// </summary>
        static string Utf16(string hex)
        {
            hex = hex.Trim('<', '>');
            var text = new StringBuilder();
            for (var i = 0; i + 4 <= hex.Length; i += 4)
            {
                text.Append((char)int.Parse(hex.Substring(i, 4), NumberStyles.HexNumber));
            }
            return text.ToString();
        }
    }
}
