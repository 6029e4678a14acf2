/*
 * Describes one file in a configuration package by path, size and checksum.
 */
namespace FieldForce.Model
{
    public class ConfigurationPackageFile
    {
        public string Path { get; set; }

        public int Size { get; set; }

        public string Checksum { get; set; }

        public ConfigurationPackageFile()
        {
        }
    }
}
