using FieldForce.Binding;
using FieldForce.Model;
using Xunit;

namespace FieldForce.Tests
{
    /// <summary>
    /// The rules of a job's values that forms, scripts and lists rest on.
    /// </summary>
    public class ImdbTests
    {
        [Fact]
        public void MergeFillsFieldsUnderThePrefixAndPrefixesClimbWithDotDot()
        {
            var imdb = new Imdb(new System.Collections.Generic.Dictionary<string, string> { ["Order.Lines.3.Qty"] = "2", ["Order.Total"] = "9", ["Name"] = "Acme" });
            Assert.Equal("2 of 9 for Acme", imdb.Merge("Order.Lines.3.", "{Qty} of {../Total} for {/Name}"));
            Assert.Equal("none: ", imdb.Merge("", "none: {Missing}"));
            Assert.Equal("Order.Total", BindableBase.PrefixDataSource("Order.Lines.3.", "../Total"));
            Assert.Equal(2.5f, imdb.TryParse("", "{Missing}", 2.5f));
        }

        [Fact]
        public void ALayerKeepsItsEditsApartUntilSavedAndAStoredKeyReadsThroughUnlessRemoved()
        {
            var job = new Imdb(new System.Collections.Generic.Dictionary<string, string> { ["A"] = "1", ["B"] = "2" });
            var layer = new Imdb(null, job);
            layer["A"] = "changed";
            layer.Remove("B");
            Assert.Equal("1", job["A"]);
            Assert.Null(layer["B"]);
            job["C"] = "3";
            Assert.Equal("3", layer["C"]);

            var clone = new Imdb(null, job, true);
            job["C"] = "4";
            Assert.Equal("3", clone["C"]);

            layer.SaveChanges();
            Assert.Equal("changed", job["A"]);
            Assert.False(job.ContainsKey("B"));
        }
    }
}
