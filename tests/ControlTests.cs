/*
 * Constructs each control, calls one of its methods, then reads ComStandIn.Calls to check that the
 * call reached the control's default interface.
 */
namespace SymbolIconLib.Tests
{
    using StandIn;
    using Xunit;

    public class ControlTests
    {
        [Fact]
        public void InitReachesTheNodeListAndReturnsItsAnswer()
        {
            NodeListBox box = new NodeListBox();
            Assert.True(box.Init());
            // A count above one would mean Init made more than one call.
            Assert.Equal(1, ComStandIn.Calls(box));
        }

        [Fact]
        public void SetTextDevNameReachesTheSymbolTree()
        {
            SymbolTreeBox tree = new SymbolTreeBox();
            tree.SetTextDevName();
            Assert.Equal(1, ComStandIn.Calls(tree));
        }
    }
}
