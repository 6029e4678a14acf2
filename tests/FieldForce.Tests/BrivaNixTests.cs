using System.Collections.Generic;
using System.Globalization;
using System.Threading.Tasks;
using System.Xml.Linq;
using BrivaNix;
using BrivaNix.Blockly;
using BrivaNix.CoreBlocks.Utils;
using BrivaNix.StartBlocks;
using Xunit;

namespace FieldForce.Tests
{
    public class BrivaNixTests
    {
        static BrivaNixTests()
        {
            BlockFactoryContainer.Register(new StartBlockFactory());
            BlockFactoryContainer.Register(BlocklyFactories.GetCoreBlocksFactory());
        }

        static string Number(decimal n) => $"<block type='math_number' id='n{n}'><field name='NUM'>{n}</field></block>";

        static string Workflow(string statements) =>
            $"<xml xmlns='https://developers.google.com/blockly/xml'><block type='lorsarix_workflow_start' id='start'><statement name='STATEMENTS'>{statements}</statement></block></xml>";

        static Task<WorkflowResult> RunAsync(string xml, IIMDBProvider imdb = null, Dictionary<string, object> parameters = null)
        {
            var blocks = BlocklyWorkflowParser.ParseWorkflowXml(XDocument.Parse(xml));
            return BrivaNixEngine.ExecuteAsync(blocks, new ExecutionState(parameters, imdb));
        }

        static string SetResult(string value) =>
            "<block type='lorsarix_core_set_imdb_value_v1' id='set'><field name='DATASOURCE'>Result</field>" +
            "<value name='IMDB'><block type='lorsarix_core_input_imdb_v1' id='in1'/></value>" +
            $"<value name='VALUE'>{value}</value>";

        const string ReturnImdb = "<block type='lorsarix_core_return_imdb_v1' id='ret'><value name='IMDB'><block type='lorsarix_core_input_imdb_v1' id='in2'/></value></block>";

        [Fact]
        public async Task BlocklyWorkflowComputesBranchesAndReturnsTheStore()
        {
            var xml = Workflow(
                "<block type='variables_set' id='setx'><field name='VAR'>x</field><value name='VALUE'>" +
                $"<block type='math_arithmetic' id='add'><field name='OP'>ADD</field><value name='A'>{Number(2)}</value><value name='B'>{Number(3)}</value></block>" +
                "</value><next><block type='controls_if' id='if'>" +
                "<value name='IF0'><block type='logic_compare' id='cmp'><field name='OP'>GT</field>" +
                $"<value name='A'><block type='variables_get' id='getx'><field name='VAR'>x</field></block></value><value name='B'>{Number(4)}</value></block></value>" +
                $"<statement name='DO0'>{SetResult("<block type='text' id='big'><field name='TEXT'>big</field></block>")}</block></statement>" +
                $"<statement name='ELSE'>{SetResult("<block type='text' id='small'><field name='TEXT'>small</field></block>")}</block></statement>" +
                $"<next>{ReturnImdb}</next></block></next></block>");

            var imdb = new IMDBContainer(new Dictionary<string, string> { ["Name"] = "Bob" });
            var result = await RunAsync(xml, imdb);

            Assert.True(result.Success, string.Join(";", result.Errors));
            Assert.Equal("big", result.ResultData["Result"]);
            Assert.Equal("Bob", result.ResultData["Name"]);

            var power = await RunAsync(Workflow(SetResult($"<block type='math_arithmetic' id='pow'><field name='OP'>POWER</field><value name='A'>{Number(2)}</value><value name='B'>{Number(-1)}</value></block>") + $"<next>{ReturnImdb}</next></block>"), new IMDBContainer(new Dictionary<string, string>()));
            Assert.True(power.Success, string.Join(";", power.Errors));
            Assert.Equal("0.5", power.ResultData["Result"]);
        }

        [Fact]
        public async Task NumbersAreReadAsBlocklyWritesThemWhateverTheLanguage()
        {
            var culture = CultureInfo.CurrentCulture;
            CultureInfo.CurrentCulture = new CultureInfo("de-DE");
            try
            {
                var result = await RunAsync(Workflow(SetResult("<block type='math_number' id='n'><field name='NUM'>12.5</field></block>") + $"<next>{ReturnImdb}</next></block>"), new IMDBContainer(new Dictionary<string, string>()));
                Assert.True(result.Success, string.Join(";", result.Errors));
                Assert.Equal("12.5", result.ResultData["Result"]);
            }
            finally
            {
                CultureInfo.CurrentCulture = culture;
            }
        }

        [Fact]
        public async Task FailingWorkflowsNameTheBlock()
        {
            var result = await RunAsync(Workflow("<block type='variables_set' id='sety'><field name='VAR'>y</field><value name='VALUE'><block type='variables_get' id='getx'><field name='VAR'>x</field></block></value></block>"));
            Assert.False(result.Success);
            Assert.Equal("getx", result.BlockId);

            var parse = Assert.Throws<BrivaNix.Exceptions.BlockParseException>(() =>
                BlocklyWorkflowParser.ParseWorkflowXml(XDocument.Parse(Workflow("<block type='no_such_block' id='odd'/>"))));
            Assert.Equal("odd", parse.BlockId);
        }
    }
}
