/*
 * Lets the user pick an inspection step from ISLibrary.xml and writes that step's acceptance
 * criteria into Imdb as a numbered list under DataSource. Initialise reads the attributes, loads
 * Options, and then binds Value to LabelDataSource through a converter built from Options, so the
 * options must be loaded before that binding. Choosing an entry sets SelectedIndex, and
 * SelectedIndex sets Value. Once initialisation is over, the Value setter rewrites the ListItems
 * key and one label key per criterion.
 */
using System.Linq;
using System.Linq.Expressions;
using System.Xml.Linq;
using FieldForce.Converters;
using FieldForce.Core;
using FieldForce.Model;
using Xamarin.Forms;

namespace FieldForce.Controls
{
	[Expose(typeof(Control))]
	public class LanleniaInspectionStepChooser : Control
	{
		private string? _dataSource;
		private string? _label;
		private string? _acceptanceCriteriaLabel;
		private string? _acceptanceCriteriaLocalisationId;
		private string? _acceptanceCriteria;
		private LanleniaInspectionStep? _value;
		private LanleniaInspectionStep[]? _options;
		private int _selectedIndex;

		public LanleniaInspectionStepChooser(Manager manager)
			: base(manager)
		{
		}

		protected override void Initialise()
		{
			CreateLocalisationBinding(() => Label, Definition.AttributeValue("LocalisationId"), Definition.AttributeValue(nameof(Label)));

			DataSource = PrefixDataSource(Definition.AttributeValue(nameof(DataSource)));
			LabelDataSource = PrefixDataSource(Definition.AttributeValue(nameof(LabelDataSource)));
			// Unlike the two data sources above, this one is not prefixed, because it is only used
			// as the last segment of keys built under DataSource.
			AcceptanceCriteriaLabelDataSource = Definition.AttributeValue(nameof(AcceptanceCriteriaLabelDataSource));
			AcceptanceCriteriaLabel = Definition.AttributeValue(nameof(AcceptanceCriteriaLabel), "Acceptance Criteria");
			AcceptanceCriteriaLocalisationId = Definition.AttributeValue(nameof(AcceptanceCriteriaLocalisationId));

			ISLibrary = Definition.AttributeValue(nameof(ISLibrary), "ISLibrary");

			// The converter in the next binding is built from Options, so this assignment must
			// come first.
			Options = LoadOptions();

			CreateBinding(() => Value, LabelDataSource, new LanleniaInspectionStepConverter(Options));
			// Binds to the label key of the first criterion item, "01", as written by
			// UpdateInspectionStepOption.
			CreateBinding(() => AcceptanceCriteria, DataSource + ".01." + AcceptanceCriteriaLabelDataSource);
		}

		private LanleniaInspectionStep[] LoadOptions()
		{
			// Each IS element becomes one step. Its AcceptanceCriteria children become that step's
			// criteria, kept in document order, and IsOther defaults to false.
			return Manager.LoadConfigurationXElement(MessageProcessor.ConfigurationPackage, ISLibrary + "/ISLibrary.xml")!.Elements("IS").Select(
				i => new LanleniaInspectionStep
				{
					Name = i.AttributeValue(nameof(LanleniaInspectionStep.Name)),
					IsOther = i.AttributeValue(nameof(LanleniaInspectionStep.IsOther), false),
					AcceptanceCriterion = i.Elements("AcceptanceCriteria").Select(ac => new LanleniaAcceptanceCriteria { Name = ac.AttributeValue(nameof(LanleniaAcceptanceCriteria.Name)) }).ToArray(),
				}
			).ToArray();
		}

		private void UpdateInspectionStepOption()
		{
			if (Value == null)
			{
				// Only the item list is emptied; label keys written for an earlier step are left
				// in Imdb.
				Imdb[DataSource + ".ListItems"] = string.Empty;
				return;
			}

			// Item ids are 1-based and written with two digits. For example, criteria A, B and C
			// give ListItems "01,02,03" and the keys DataSource.01.<label source> = A, and so on
			// up to 03 = C.
			var acceptanceCriterion = Value.AcceptanceCriterion.Select((ac, i) => new { Id = i + 1, ac.Name }).ToArray();
			Imdb[DataSource + ".ListItems"] = string.Join(",", acceptanceCriterion.Select(ac => ac.Id.ToString("00")));

			foreach (var ac in acceptanceCriterion)
			{
				Imdb[$"{DataSource}.{ac.Id:00}.{AcceptanceCriteriaLabelDataSource}"] = ac.Name;
			}
		}

		private string? ISLibrary { get; set; }

		public string? DataSource
		{
			get { return _dataSource; }
			set { SetProperty(ref _dataSource, value); }
		}

		public string? Label
		{
			get { return _label; }
			set { SetProperty(ref _label, value); }
		}

		public string? AcceptanceCriteriaLabel
		{
			get { return _acceptanceCriteriaLabel; }
			set { SetProperty(ref _acceptanceCriteriaLabel, value); }
		}

		public string? AcceptanceCriteriaLocalisationId
		{
			get { return _acceptanceCriteriaLocalisationId; }
			set { SetProperty(ref _acceptanceCriteriaLocalisationId, value); }
		}

		public string AcceptanceCriteria
		{
			get { return _acceptanceCriteria!; }
			set { SetProperty(ref _acceptanceCriteria, value); }
		}

		public string? LabelDataSource { get; set; }

		public string? AcceptanceCriteriaLabelDataSource { get; set; }

		public LanleniaInspectionStep? Value
		{
			get { return _value; }
			set
			{
				// Imdb is rewritten only when the value actually changed and initialisation has
				// finished, so the binding that first fills Value from stored data does not
				// overwrite the stored list.
				if (SetProperty(ref _value, value) && !IsInitialising)
				{
					UpdateInspectionStepOption();
				}
			}
		}

		public LanleniaInspectionStep[]? Options
		{
			get { return _options; }
			set { SetProperty(ref _options, value); }
		}

		public int SelectedIndex
		{
			get { return _selectedIndex; }
			set
			{
				if (SetProperty(ref _selectedIndex, value))
				{
					// Both -1 and any index at or past the end clear the value; with Options
					// length 3, index 3 gives null. When Options is null the comparison is false,
					// and Options?[...] also yields null.
					if ((SelectedIndex == -1) || (SelectedIndex >= Options?.Length))
					{
						Value = null;
					}
					else
					{
						Value = Options?[SelectedIndex];
					}
				}
			}
		}
	}
}
