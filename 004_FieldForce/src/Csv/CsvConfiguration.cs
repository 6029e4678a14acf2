namespace FieldForce.Csv
{
    /// <summary>
    /// How a <see cref="CsvParser"/> reads its text.
    /// </summary>
    public class CsvConfiguration
    {
        /// <summary>
        /// The text between two fields of a record: "," unless set ("\t" for tab-separated files).
        /// </summary>
        public string Delimiter { get; set; } = ",";

        /// <summary>
        /// The character that encloses a field holding delimiters, quotes or line breaks; a quote
        /// inside such a field is written twice.
        /// </summary>
        public char Quote { get; set; } = '"';

        /// <summary>
        /// Whether empty lines are skipped rather than read as records of one empty field.
        /// </summary>
        public bool IgnoreBlankLines { get; set; } = true;
    }
}
