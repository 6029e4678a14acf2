/*
 * Turns an annotation control into one template for the control itself, followed by one template
 * per filtered defect. It asks the hub to rebuild whenever the filtered defect list changes. Each
 * defect is wrapped with its annotation in a small value-equal pair, so pairs built on separate
 * refreshes compare equal.
 */
using System;
using System.Collections.Generic;
using FieldForce.Core;

namespace FieldForce.ControlBindings
{
	[Expose(typeof(ControlBinding), "Annotation")]
	public class AnnotationBinding : ControlBinding<Controls.Annotation>
	{
		/// <summary>
		/// Only a change to FilteredDefects matters. Other property names are ignored, so edits to
		/// other annotation properties don't rebuild the templates.
		/// </summary>
		public override void OnPropertyChanged(string propertyName)
		{
			switch (propertyName)
			{
				case nameof(Control.FilteredDefects):
					ControlBindingHub.Refresh();
					break;
			}
		}

		/// <summary>
		/// Lazy iterator that runs only when the hub enumerates it. For a control of type
		/// Annotation with two filtered defects it yields "Annotation", then "Annotation_Defect"
		/// twice.
		/// </summary>
		public override IEnumerable<Templates.Template> ProcessTemplates()
		{
			yield return new TemplateAnnotation { TemplateName = Control.GetType().Name, Item = Control };

			foreach (var defect in Control.FilteredDefects)
			{
				yield return new TemplateAnnotationItem { TemplateName = Control.GetType().Name + "_Defect", Item = new AnnotationItem { Annotation = Control, Defect = defect } };
			}
		}

		public class AnnotationItem:IEquatable<AnnotationItem>
		{
			public Controls.Annotation Annotation { get; set; }
			public Controls.Annotation.Defect Defect { get; set; }

            public override bool Equals(object obj)
            {
                return Equals(obj as AnnotationItem);
            }

            public bool Equals(AnnotationItem other)
            {
                return other != null &&
                       EqualityComparer<Controls.Annotation>.Default.Equals(Annotation, other.Annotation) &&
                       EqualityComparer<Controls.Annotation.Defect>.Default.Equals(Defect, other.Defect);
            }

            public override int GetHashCode()
            {
                // hash = (seed × m + hash(Annotation)) × m + hash(Defect), wrapping on overflow in
                // the default unchecked context; a null member contributes 0.
                var hashCode = -2067953972;
                hashCode = hashCode * -1521134295 + EqualityComparer<Controls.Annotation>.Default.GetHashCode(Annotation);
                hashCode = hashCode * -1521134295 + EqualityComparer<Controls.Annotation.Defect>.Default.GetHashCode(Defect);
                return hashCode;
            }

            public static bool operator ==(AnnotationItem left, AnnotationItem right)
            {
                // The default comparer handles nulls before calling Equals, so two nulls are equal
                // and null never equals an instance.
                return EqualityComparer<AnnotationItem>.Default.Equals(left, right);
            }

            public static bool operator !=(AnnotationItem left, AnnotationItem right)
            {
                return !(left == right);
            }
        }
	}

	public class TemplateAnnotation:Templates.Template<Controls.Annotation>
	{
		
	}

	public class TemplateAnnotationItem : Templates.Template<AnnotationBinding.AnnotationItem>
	{

	}
}
