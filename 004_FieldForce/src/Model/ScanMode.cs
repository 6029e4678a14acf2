namespace FieldForce.Model
{
    /// <summary>
    /// What a BarcodeScannerButton does with a code: write it to its DataSource, add it to a list
    /// as a new item (Items), or write the fields of a QR link into the form (Import).
    /// </summary>
    public enum ScanMode
    {
        DataSource,
        Import,
        Items
    }
}
