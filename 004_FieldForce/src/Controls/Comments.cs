/*
 * Loads a CSV of canned comments into a tree of entries and splices a chosen comment into a bound
 * text value at the cursor. Initialise binds Label and Value, reads the CSV named by the control
 * definition, and builds the tree by grouping rows column by column. InsertCommand opens a
 * comments view for this control, and InsertComment edits Value and moves CursorPosition past the
 * inserted text.
 */
using System;
using System.Linq;
using System.Windows.Input;
using System.IO;
using System.Collections.Generic;
using System.Threading.Tasks;
using Xamarin.Forms;
using FieldForce.Core;
using FieldForce.Csv;

namespace FieldForce.Controls
{
	[Expose(typeof(Control))]
	public class Comments : Control
	{
		private string _dataSource;
		private string _label;
		private string _value;
		private int _cursorPosition;

		public Comments(Manager manager) : base(manager)
		{
			InsertCommand = new DebounceRelayCommand(InsertAsync);
		}

		protected override void Initialise()
		{
			DataSource = PrefixDataSource(Definition.AttributeValue("DataSource"));
			// The localisation id falls back to the raw, unprefixed DataSource attribute.
			CreateLocalisationBinding(() => Label, Definition.AttributeValue("LocalisationId", Definition.AttributeValue("DataSource")), Definition.AttributeValue("Label"));
			CreateBinding(() => Value, DataSource);
			var file = Definition.AttributeValue("CommentsFile");
			var package = Manager.ResolveConfigurationPackageVersion(Definition.AttributeValue("ConfigurationPackage"), MessageProcessor.ConfigurationPackage);
			using (var stream = new MemoryStream(Manager.LoadConfigurationData(package, file)))
			using (var reader = new StreamReader(stream))
			using (var csv = new CsvParser(reader))
			{
				var headers = csv.Read();
				var rows = new List<string[]>();
				// Reading stops at end of input or at the first row with fewer columns than the
				// header, so any later rows are ignored.
				for (var cols = csv.Read(); cols != null && cols.Length >= headers.Length; cols = csv.Read())
				{
					rows.Add(cols);
				}
				Entries = ParseEntries(headers, rows.ToArray());
			}
		}

		private Entry[] ParseEntries(string[] headers, string[][] lines)
		{
			if (!headers.Any())
			{
				return new Entry[0];
			}
			// Each distinct first-column value becomes one Entry titled by the first header, with
			// children built recursively from the remaining columns. Example: headers [Area, Text]
			// and rows [A,x], [A,y] give one Entry A with children x and y, which have empty
			// Entries.
			return lines.GroupBy(l => l.First()).Select(g => new Entry {Title = headers.First(), Value = g.Key, Entries = ParseEntries(headers.Skip(1).ToArray(), g.Select(l => l.Skip(1).ToArray()).ToArray()) }).ToArray();
		}

		public ICommand InsertCommand { get; }

		public async Task InsertAsync()
		{
			await MessageProcessor.MessageProcessorViewModel.NavigateCommentsAsync(this);
		}

		public void InsertComment(string comment)
		{
			try
			{
				var position = CursorPosition;
				// Example: Value "ab", cursor 1 and comment "X" give "aX\nb" with cursor 3. A null
				// Value yields comment plus newline. An out-of-range cursor throws, leaving Value
				// unchanged.
				Value = Value?.Substring(0, CursorPosition) + comment + "\n" + Value?.Substring(CursorPosition);
				CursorPosition = position + comment.Length + 1;
			}
			catch (Exception ex)
			{
				Manager.Log(ex);
			}
		}

		public string DataSource
		{
			get => _dataSource;
			set => SetProperty(ref _dataSource, value);
		}

		public string Label
		{
			get => _label;
			set => SetProperty(ref _label, value);
		}

		public string Value
		{
			get => _value;
			set => SetProperty(ref _value, value);
		}

		public int CursorPosition
		{
			get => _cursorPosition;
			set => SetProperty(ref _cursorPosition, value);
		}

		public Entry[] Entries { get; set; }

		public class Entry
		{
			public string Title { get; set; }

			public string Value { get; set; }

			public Entry[] Entries { get; set; }
		}
	}
}
