/*
 * Checks the inspection step held under the prefix and fills in its derived fields. A step must
 * have a Name. A sample step must name its Equipment, and it then becomes a "Sample" response with
 * its materials cleared. Any other step needs at least one material, gets "Single" or "Multiple"
 * from the count, and must have materials that all share one equipment type, which is copied to
 * the step. Each failure returns one localised message, falling back to built-in English text.
 */
using FieldForce.Binding;
using FieldForce.Core;
using FieldForce.Model;
using System.Linq;
using System.Threading.Tasks;

namespace FieldForce.Validation
{
    [Expose(typeof(ScriptAction))]
    public class LanleniaInspectionStepValidation : ScriptAction
    {
        private string SelectInspectionStepLocalisationId { get; set; }

        private string SelectEquipmentLocalisationId { get; set; }

        public string NoMaterialsSelectedLocalisationId { get; set; }

        public string MaterialsNotSameTypeLocalisationId { get; set; }

        public override void Initialise()
        {
            this.SelectInspectionStepLocalisationId = this.Definition.AttributeValue("SelectInspectionStepLocalisationId");
            this.SelectEquipmentLocalisationId = this.Definition.AttributeValue("SelectEquipmentLocalisationId");
            this.NoMaterialsSelectedLocalisationId = this.Definition.AttributeValue("NoMaterialsSelectedLocalisationId");
            this.MaterialsNotSameTypeLocalisationId = this.Definition.AttributeValue("MaterialsNotSameTypeLocalisationId");
        }

        public override Task<string[]> ExecuteAsync(Imdb imdb, string prefix)
        {
            if (string.IsNullOrEmpty(imdb[BindableBase.PrefixDataSource(prefix, "Name")]))
            {
                return Task.FromResult(new[] { this.MessageProcessorViewModel.CurrentLocalisation.FetchValue(this.SelectInspectionStepLocalisationId, "You must select an inspection step") });
            }

            // The comparison is exact, so "true" or any other text takes the materials branch.
            if (imdb[BindableBase.PrefixDataSource(prefix, "IsSample")] == "True")
            {
                if (string.IsNullOrEmpty(imdb[BindableBase.PrefixDataSource(prefix, "Equipment")]))
                {
                    return Task.FromResult(new[] { this.MessageProcessorViewModel.CurrentLocalisation.FetchValue(this.SelectEquipmentLocalisationId, "You must select the equipment") });
                }

                // The sample fields are written only after the equipment check passes, so an early
                // return leaves them as they were.
                imdb[BindableBase.PrefixDataSource(prefix, "ResponseType")] = "Sample";

                // Clear any materials that may be attached to the item
                imdb[BindableBase.PrefixDataSource(prefix, "Material")] = string.Empty;
                imdb[BindableBase.PrefixDataSource(prefix, "Material.Items")] = string.Empty;
            }
            else
            {
                var items = imdb[BindableBase.PrefixDataSource(prefix, "Material.Items")].CsvSplit();

                if (!items.Any())
                {
                    return Task.FromResult(new[] { this.MessageProcessorViewModel.CurrentLocalisation.FetchValue(this.NoMaterialsSelectedLocalisationId, "No materials have been selected") });
                }

                // One material gives "Single", and two or more give "Multiple".
                string responseType = items.Count() == 1 ? "Single" : "Multiple";
                imdb[BindableBase.PrefixDataSource(prefix, "ResponseType")] = responseType;

                // Ensure all the same equipment type
                var equipmentTypes = items.Select(mi => imdb["Materials." + mi + ".Equipment"]).ToArray();
                var equipmentType = equipmentTypes.First();

                // Every entry is compared with the first, so one material without equipment fails
                // when the others have some. ResponseType has already been written at this point,
                // so a failure here leaves it set.
                if (equipmentTypes.Any(et => equipmentType != et))
                {
                    return Task.FromResult(new[] { this.MessageProcessorViewModel.CurrentLocalisation.FetchValue(this.MaterialsNotSameTypeLocalisationId, "Not all materials are of the same equipment type") });
                }

                imdb[BindableBase.PrefixDataSource(prefix, "Equipment")] = equipmentType;
            }

            return Task.FromResult(new string[] { });
        }
    }
}
