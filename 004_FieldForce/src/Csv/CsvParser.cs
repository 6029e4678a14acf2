using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace FieldForce.Csv
{
    /// <summary>
    /// Reads delimited text (RFC 4180 CSV by default) record by record. Quoted fields may hold the
    /// delimiter, line breaks and doubled quotes; a record ends at a line break ("\r\n", "\n" or
    /// "\r") outside quotes. Disposing it disposes the reader.
    /// </summary>
    public class CsvParser : IDisposable
    {
        readonly TextReader _reader;
        readonly CsvConfiguration _configuration;

        public CsvParser(TextReader reader)
            : this(reader, new CsvConfiguration())
        {
        }

        public CsvParser(TextReader reader, CsvConfiguration configuration)
        {
            _reader = reader ?? throw new ArgumentNullException(nameof(reader));
            _configuration = configuration ?? new CsvConfiguration();
            if (string.IsNullOrEmpty(_configuration.Delimiter))
                throw new ArgumentException("The delimiter must not be empty", nameof(configuration));
        }

        /// <summary>
        /// The fields of the next record, or null at the end of the text.
        /// </summary>
        public string[] Read()
        {
            string[] record;
            bool isBlank;
            do
            {
                record = ReadRecord(out isBlank);
            }
            while (record != null && isBlank && _configuration.IgnoreBlankLines);
            return record;
        }

        /// <summary>
        /// Reads up to the end of the record; isBlank tells an empty line from a record of one
        /// quoted empty field.
        /// </summary>
        string[] ReadRecord(out bool isBlank)
        {
            isBlank = false;
            if (_reader.Peek() < 0)
                return null;

            var delimiter = _configuration.Delimiter;
            var quote = _configuration.Quote;
            var fields = new List<string>();
            var field = new StringBuilder();
            var inQuotes = false;
            var quoted = false;
            // The length of the field's text that came from inside quotes: a delimiter is only
            // matched after it.
            var kept = 0;

            while (true)
            {
                var read = _reader.Read();
                if (read < 0)
                    break;
                var c = (char)read;

                if (inQuotes)
                {
                    if (c == quote)
                    {
                        // A doubled quote stands for one quote; a single one closes the field.
                        if (_reader.Peek() == quote)
                        {
                            _reader.Read();
                            field.Append(quote);
                        }
                        else
                        {
                            inQuotes = false;
                            kept = field.Length;
                        }
                    }
                    else
                        field.Append(c);
                    continue;
                }

                if (c == '\r' || c == '\n')
                {
                    if (c == '\r' && _reader.Peek() == '\n')
                        _reader.Read();
                    break;
                }

                if (c == quote && field.Length == 0 && !quoted)
                {
                    inQuotes = true;
                    quoted = true;
                    continue;
                }

                field.Append(c);
                if (field.Length - delimiter.Length >= kept && EndsWith(field, delimiter))
                {
                    field.Length -= delimiter.Length;
                    fields.Add(field.ToString());
                    field.Clear();
                    quoted = false;
                    kept = 0;
                }
            }

            isBlank = fields.Count == 0 && field.Length == 0 && !quoted;
            fields.Add(field.ToString());
            return fields.ToArray();
        }

        static bool EndsWith(StringBuilder text, string end)
        {
            if (text.Length < end.Length)
                return false;
            for (var i = 0; i < end.Length; i++)
                if (text[text.Length - end.Length + i] != end[i])
                    return false;
            return true;
        }

        public void Dispose()
        {
            _reader.Dispose();
        }
    }
}
