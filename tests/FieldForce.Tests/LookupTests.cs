using System;
using System.IO;
using System.Linq;
using FieldForce.Csv;
using FieldForce.Host;
using FieldForce.Model;
using FieldForce.ViewModels;
using Xunit;

namespace FieldForce.Tests
{
    /// <summary>
    /// The lookups of the Lookups form: data queries on the server, the package and the job,
    /// suggestions, the bank check, and a job made from a template.
    /// </summary>
    public partial class AppTests
    {
        static readonly Guid LookupsJob = Guid.Parse("a5887d4b-76c4-44cd-9210-759917d61fea");

        /// <summary>
        /// Types text into the entry that follows the label.
        /// </summary>
        static void TypeAfter(string label, string text)
        {
            Type($"type {Item(label) + 1} {text}");
        }

        [Fact]
        public void LookupsFillTheirFieldsFromTheServerThePackageAndTheJob()
        {
            LogIn();
            var processor = Open((MessageManagerViewModel)Manager.FetchCurrentViewModel(), LookupsJob);
            var imdb = processor.Message.Imdb;
            Shows("Label: Postcode");

            TypeAfter("Label: Postcode", "ab12cd");
            Until(() => imdb["Site.Postcode"] == "ab12cd", "postcode typed");
            Type($"tap {Item("Label: Postcode") + 2}");
            Shows("9 Kestrel Lane");
            Assert.Equal("Aberdeen", imdb["Site.Town"]);
            Assert.Equal("AB1 2CD", imdb["Site.Postcode"]);

            TypeAfter("Label: Part code", "P200");
            Until(() => imdb["PartCode"] == "P200", "part code typed");
            Type($"tap {Item("Find the part")}");
            Shows("Label: Valve");
            Assert.Equal("12.00", imdb["Part.Price"]);

            TypeAfter("Label: Supplier code", "S1");
            Shows("Find supplier S1");
            Type($"tap {Item("Find supplier S1")}");
            Shows("Nine Fixings, Ltd");
            Assert.Equal("0113 496 0001", imdb["Supplier.Phone"]);

            TypeAfter("Label: Rate band", "B");
            Shows("Label: 55.00");

            TypeAfter("Label: Nearest town", "ches");
            Shows("Label: Chesterfield");
            Assert.Contains("Label: Manchester", Screen.Text);
            Type($"tap {Item("Label: Chester")}");
            Until(() => imdb["Town"] == "Chester", "suggestion taken");

            TypeAfter("Label: Sort code", "08-99-99");
            TypeAfter("Label: Account number", "66374958");
            Until(() => imdb["Bank.SortCode"] == "089999" && imdb["Bank.AccountNumber"] == "66374958", "account typed");
            Type($"tap {Item("Label: Account number") + 2}");
            Shows("Label: Park Row Bank");
            Assert.Equal("1 Park Row, Leeds, LS1 5AB", imdb["Bank.AddressLine"]);
            Assert.Equal("True", imdb["Bank.IsValid"]);

            TypeAfter("Label: Sort code", "089998");
            Until(() => imdb["Bank.IsValid"] != "True", "old details cleared");
            Assert.Null(imdb["Bank.AddressLine"]);
        }

        [Fact]
        public void ALookupThatFindsNothingSaysSo()
        {
            LogIn();
            var processor = Open((MessageManagerViewModel)Manager.FetchCurrentViewModel(), LookupsJob);
            var imdb = processor.Message.Imdb;
            Shows("Label: Postcode");

            TypeAfter("Label: Postcode", "zz99zz");
            Until(() => imdb["Site.Postcode"] == "zz99zz", "postcode typed");
            Type($"tap {Item("Label: Postcode") + 2}");
            Shows("No address was found for ZZ9 9ZZ.");
            Type("1");
            Assert.Null(imdb["Site.Town"]);

            TypeAfter("Label: Part code", "P999");
            Until(() => imdb["PartCode"] == "P999", "part code typed");
            Type($"tap {Item("Find the part")}");
            Shows("Nothing was found.");
            Type("1");

            TypeAfter("Label: Supplier code", "S9");
            Shows("Find supplier S9");
            Type($"tap {Item("Find supplier S9")}");
            Shows("Nothing was found.");
            Type("1");

            TypeAfter("Label: Sort code", "089999");
            TypeAfter("Label: Account number", "66374959");
            Until(() => imdb["Bank.AccountNumber"] == "66374959", "account typed");
            Type($"tap {Item("Label: Account number") + 2}");
            Shows("Failed modulus 10 checking");
            Type("1");
            Assert.NotEqual("True", imdb["Bank.IsValid"]);
            Assert.Null(imdb["Bank.Bank"]);
        }

        [Fact]
        public void AMessageGeneratorMakesALocalJobOnItsTemplate()
        {
            LogIn();
            var processor = Open((MessageManagerViewModel)Manager.FetchCurrentViewModel(), LookupsJob);
            Shows("New site visit");
            Type($"tap {Item("New site visit")}");
            Shows("The job has been created.");
            Type("1");
            var created = Assert.Single(Manager.Messages, m => m.Form == "Visit");
            Assert.Equal(MessageSource.Local, created.MessageSource);
            Assert.Equal("demo-package", created.ConfigurationPackage);
        }

        [Fact]
        public void TheCsvParserReadsQuotedFieldsAndOtherDelimiters()
        {
            var text = "Code,Name\r\n\"S1\",\"Nine \"\"Fixings\"\", Ltd\"\n\nS2,\"Two\nlines\"\n";
            using (var csv = new CsvParser(new StringReader(text)))
            {
                Assert.Equal(new[] { "Code", "Name" }, csv.Read());
                Assert.Equal(new[] { "S1", "Nine \"Fixings\", Ltd" }, csv.Read());
                Assert.Equal(new[] { "S2", "Two\nlines" }, csv.Read());
                Assert.Null(csv.Read());
            }
            using (var tsv = new CsvParser(new StringReader("a\tb,c\t\n"), new CsvConfiguration { Delimiter = "\t" }))
            {
                Assert.Equal(new[] { "a", "b,c", "" }, tsv.Read());
                Assert.Null(tsv.Read());
            }
        }
    }
}
