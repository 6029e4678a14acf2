// Stands in for the enumerations of Syncfusion.DocIO that the Documentation library names.
namespace Syncfusion.DocIO
{
	/// <summary>
	/// The file format of a Word document; only Docx is read and written here.
	/// </summary>
	public enum FormatType
	{
		Docx
	}

	/// <summary>
	/// The kind of a field, from the first word of its code.
	/// </summary>
	public enum FieldType
	{
		FieldUnknown,
		FieldMergeField,
		FieldHyperlink,
		FieldFormCheckBox
	}

	public enum BreakType
	{
		PageBreak
	}
}
