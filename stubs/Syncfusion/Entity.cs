// Stands in for the entity tree of Syncfusion.DocIO.DLS (IEntity, ICompositeEntity, Entity and
// ChildEntities): each entity is a view of a WordprocessingML element of DocumentFormat.OpenXml,
// one view per element, so that the same element always gives the same entity.
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using DocumentFormat.OpenXml;
using DocumentFormat.OpenXml.Wordprocessing;
using W = DocumentFormat.OpenXml.Wordprocessing;

namespace Syncfusion.DocIO.DLS
{
	public interface IEntity
	{
		IEntity NextSibling { get; }
	}

	public interface ICompositeEntity : IEntity
	{
		EntityCollection ChildEntities { get; }
	}

	public abstract class Entity : IEntity
	{
		static readonly ConditionalWeakTable<OpenXmlElement, Entity> Views = new ConditionalWeakTable<OpenXmlElement, Entity>();

		protected Entity(OpenXmlElement element)
		{
			Element = element;
		}

		/// <summary>
		/// The element the entity stands for (a field: the run that begins it).
		/// </summary>
		internal OpenXmlElement Element { get; set; }

		/// <summary>
		/// The elements that make the entity, in order; a field has its runs from begin to end.
		/// </summary>
		internal virtual IEnumerable<OpenXmlElement> Elements => new[] { Element };

		/// <summary>
		/// The nearest element above this one that is an entity.
		/// </summary>
		public Entity Owner
		{
			get
			{
				for (var parent = Element?.Parent; parent != null; parent = parent.Parent)
				{
					var owner = For(parent);
					if (owner != null)
						return owner;
				}
				return null;
			}
		}

		public IEntity NextSibling
		{
			get
			{
				var siblings = (Owner as CompositeEntity)?.ChildItems();
				var index = siblings?.IndexOf(this) ?? -1;
				return index >= 0 && index + 1 < siblings.Count ? siblings[index + 1] : null;
			}
		}

		/// <summary>
		/// The entity of the element, made once; null for an element that is no entity (properties,
		/// bookmarks, field codes).
		/// </summary>
		internal static Entity For(OpenXmlElement element)
		{
			if (element == null)
				return null;
			if (Views.TryGetValue(element, out var entity))
				return entity;
			entity = Create(element);
			if (entity != null)
				Views.Add(element, entity);
			return entity;
		}

		/// <summary>
		/// Makes entity the view of its element, for entities made by the library itself.
		/// </summary>
		internal static void Register(Entity entity)
		{
			Views.Remove(entity.Element);
			Views.Add(entity.Element, entity);
		}

		static Entity Create(OpenXmlElement element)
		{
			switch (element)
			{
				case Body body:
					return new WTextBody(body);
				case TableCell cell:
					return new WTableCell(cell);
				case Table table:
					return new WTable(table);
				case TableRow row:
					return new WTableRow(row);
				case Paragraph paragraph:
					return new WParagraph(paragraph);
				case W.Hyperlink hyperlink:
					return new WHyperlinkField(hyperlink);
				case Run run:
					return CreateRunEntity(run);
				default:
					return null;
			}
		}

		static Entity CreateRunEntity(Run run)
		{
			var fieldChar = run.GetFirstChild<FieldChar>();
			if (fieldChar?.FieldCharType?.Value == FieldCharValues.Begin)
			{
				var code = new FieldSpan(run).Code.Trim();
				var keyword = code.Split(' ')[0].ToUpperInvariant();
				switch (keyword)
				{
					case "MERGEFIELD":
						return new WMergeField(run);
					case "FORMCHECKBOX":
						return new WCheckBox(run);
					default:
						return new WField(run, keyword == "HYPERLINK" ? FieldType.FieldHyperlink : FieldType.FieldUnknown);
				}
			}
			if (fieldChar != null)
				return new WFieldMark(run);
			if (run.GetFirstChild<W.Drawing>() != null)
				return new WPicture(run);
			if (run.Elements<W.Break>().Any(b => b.Type?.Value == BreakValues.Page) && run.GetFirstChild<Text>() == null)
				return new Break(run);
			return new WTextRange(run);
		}
	}

	/// <summary>
	/// An entity with children: its ChildEntities are worked out from its element each time.
	/// </summary>
	public abstract class CompositeEntity : Entity, ICompositeEntity
	{
		protected CompositeEntity(OpenXmlElement element) : base(element)
		{
		}

		public EntityCollection ChildEntities => new EntityCollection(this);

		/// <summary>
		/// The entities of the child elements, in order.
		/// </summary>
		internal virtual List<Entity> ChildItems()
		{
			return Element.ChildElements.Select(For).Where(e => e != null).ToList();
		}

		/// <summary>
		/// Puts elements after the last child; a body keeps its section properties last.
		/// </summary>
		internal virtual void AppendChildren(IEnumerable<OpenXmlElement> elements)
		{
			foreach (var element in elements)
				Element.AppendChild(element);
		}

		internal void InsertChild(int index, Entity entity)
		{
			var items = ChildItems();
			var elements = entity.Elements.ToList();
			foreach (var element in elements.Where(e => e.Parent != null))
				element.Remove();
			if (index < items.Count)
			{
				var anchor = items[index].Element;
				foreach (var element in elements)
					anchor.InsertBeforeSelf(element);
			}
			else if (items.Count > 0)
			{
				var anchor = items[items.Count - 1].Elements.Last();
				foreach (var element in Enumerable.Reverse(elements))
					anchor.InsertAfterSelf(element);
			}
			else
			{
				AppendChildren(elements);
			}
		}
	}

	/// <summary>
	/// The children of a composite entity, as they stand when read.
	/// </summary>
	public class EntityCollection : IEnumerable<Entity>
	{
		readonly CompositeEntity _owner;

		internal EntityCollection(CompositeEntity owner)
		{
			_owner = owner;
		}

		public int IndexOf(IEntity entity) => _owner.ChildItems().IndexOf(entity as Entity);

		public void Insert(int index, IEntity entity) => _owner.InsertChild(index, (Entity)entity);

		/// <summary>
		/// Takes the entity's elements out of the document; a field goes with its result.
		/// </summary>
		public void Remove(IEntity entity)
		{
			if (entity is Entity child && child.Owner == _owner)
			{
				foreach (var element in child.Elements.ToList())
					element.Remove();
			}
		}

		public IEnumerator<Entity> GetEnumerator() => _owner.ChildItems().GetEnumerator();

		IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
	}
}
