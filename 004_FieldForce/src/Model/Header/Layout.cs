/*
 * Builds the live header objects for one LayoutDefinition. Each kind of header definition becomes
 * a matching object, and each nested LayoutDefinition becomes a nested Layout built the same way,
 * so the layout tree mirrors the definition tree. Every child gets the same localisation source,
 * Imdb and prefix. Images, damage checks and script buttons also get the manager and message, and
 * script buttons and nested layouts get the message processor. Dispose releases the whole tree
 * before the base class.
 */
using FieldForce.Core;
using FieldForce.ViewModels;
using System;
using System.ComponentModel;
using System.Linq;
using System.Linq.Expressions;

namespace FieldForce.Model.Header
{
    public partial class Layout : FieldForce.Binding.BindableBase
    {
        public HeaderField[] Fields { get; }
        public HeaderLabel[] Labels { get; }
        public HeaderShape[] Shapes { get; }
        public HeaderImage[] Images { get; }
        public HeaderDamageCheck[] DamageChecks { get; }
        public HeaderScriptButton[] ScriptButtons { get; }
        public Layout[] Layouts { get; }
        public LayoutDefinition Definition { get; }
        public string Id { get; }
        public Manager Manager { get; }
        public MessageProcessors.MessageProcessor MessageProcessor { get; }

        public Layout(INotifyPropertyChanged localisationContainer,
            Expression<Func<INotifyPropertyChanged, Localisation>> localisationProperty,
            Manager manager,
            Message message,
            Imdb imdb,
            string id,
            string prefix,
            LayoutDefinition definition,
            MessageProcessors.MessageProcessor messageProcessor = null)
        {
            Imdb = imdb;
            Id = id;
            Prefix = prefix;

            Definition = definition;
            Manager = manager;
            MessageProcessor = messageProcessor;

            // Each array keeps its own kind in the order the definition lists them; the order
            // between different kinds is not kept.
            Fields = definition.Headers.OfType<HeaderFieldDefinition>().Select(d => new HeaderField(localisationContainer, localisationProperty, imdb, prefix, d)).ToArray();
            Labels = definition.Headers.OfType<HeaderLabelDefinition>().Select(d => new HeaderLabel(localisationContainer, localisationProperty, imdb, prefix, d)).ToArray();
            Shapes = definition.Headers.OfType<HeaderShapeDefinition>().Select(d => new HeaderShape(localisationContainer, localisationProperty, imdb, prefix, d)).ToArray();
            Images = definition.Headers.OfType<HeaderImageDefinition>().Select(d => new HeaderImage(localisationContainer, localisationProperty, manager, message, imdb, prefix, d)).ToArray();
            DamageChecks = definition.Headers.OfType<HeaderDamageCheckDefinition>().Select(d => new HeaderDamageCheck(localisationContainer, localisationProperty, manager, message, imdb, prefix, d)).ToArray();
            ScriptButtons = definition.Headers.OfType<HeaderScriptButtonDefinition>().Select(d => new HeaderScriptButton(localisationContainer, localisationProperty, manager, message, messageProcessor, imdb, prefix, d)).ToArray();
            // Nested layouts reuse this layout's id and prefix rather than getting their own.
            Layouts = definition.Headers.OfType<LayoutDefinition>().Select(d => new Layout(localisationContainer, localisationProperty, manager, message, imdb, id, prefix, d, messageProcessor)).ToArray();
        }

        public override void Dispose()
        {
            // Each loop walks a copy of its array. Nested layouts dispose their own children in
            // turn.
            foreach (var p in Fields.ToArray())
            {
                p.Dispose();
            }
            foreach (var p in Labels.ToArray())
            {
                p.Dispose();
            }
            foreach (var p in Shapes.ToArray())
            {
                p.Dispose();
            }
            foreach (var p in Images.ToArray())
            {
                p.Dispose();
            }
            foreach (var p in DamageChecks.ToArray())
            {
                p.Dispose();
            }
            foreach (var p in ScriptButtons.ToArray())
            {
                p.Dispose();
            }
            foreach (var p in Layouts.ToArray())
            {
                p.Dispose();
            }

            // Base disposal runs only after every child has been disposed.
            base.Dispose();
        }
    }
}
