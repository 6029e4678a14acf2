/*
 * Renders a group action by rendering each child action in order, passing the same data, prefix
 * and canvas to every child.
 */
using FieldForce.Core;
using FieldForce.Model.Builder;
using FieldForce.ViewModels;
using SkiaSharp;
using System.Threading.Tasks;

namespace FieldForce.ImageBuilderActionRenderers
{
    [Expose(typeof(ImageBuilderActionRenderer), "Group")]
    public class GroupRenderer : ImageBuilderActionRenderer<Group>
    {
        protected override async Task RenderAsync(MessageProcessorViewModel messageProcessorViewModel, FieldForce.Model.Imdb imdb, string prefix, SKCanvas canvas, Group action)
        {
            foreach (var item in action.Actions)
            {
                // The child's runtime type name selects its renderer from the container, matching
                // the names given in Expose. Children are awaited one at a time, so later children
                // draw on top of earlier ones.
                await Container.Resolve<ImageBuilderActionRenderer>(item.GetType().Name).RenderAsync(messageProcessorViewModel, imdb, prefix, canvas, item);
            }
        }
    }
}
