/*
 * Groups BinaryFile items under one string id, with a description and creation time; the array
 * stays null unless set.
 */
using System;

namespace FormsService.Rest.Model
{
    public class ConfigurationPackage
    {
        public string Id { get; set; }

        public string Description { get; set; }

        public DateTime Created { get; set; }

        public BinaryFile[] ConfigurationItems { get; set; }
    }
}
