/*
 * Identifies a configuration package and lists the files it contains.
 */
namespace FieldForce.Model
{
    public class ConfigurationPackage
    {
        public string Id { get; set; }

        public ConfigurationPackageFile[] Files { get; set; }

        public ConfigurationPackage()
        {
        }
    }
}
