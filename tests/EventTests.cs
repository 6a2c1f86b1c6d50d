/*
 * Tests the event providers over controls: each test subscribes handlers through a provider's
 * event interface, has ComStandIn.Raise call the source interface on every advised sink, and
 * checks what the handlers received along with the sink and connection-point reference counts the
 * control reports. Most tests create providers through the private Events helper so that Dispose
 * cleans them up after the test. Values a handler writes to its ref parameters flow back to the
 * variables passed to Raise.
 */
namespace SymbolIconLib.Tests
{
    using System;
    using System.Collections.Generic;
    using System.Reflection;
    using System.Runtime.InteropServices;
    using StandIn;
    using Xunit;

    /// <summary>
    /// Disposes the event providers a test created once the test ends, as the Windows runtime does
    /// when a control is released. Left to the finalizer thread, Mono may already have finalized
    /// the provider's connection point, and calling it then aborts the process.
    /// </summary>
    public class EventTests : IDisposable
    {
        /// <summary>
        /// xUnit creates a new EventTests instance for each test, so this list only ever holds one
        /// test's providers.
        /// </summary>
        private readonly List<IDisposable> providers = new List<IDisposable>();

        /// <summary>
        /// Creates the provider the same way ComStandIn.Events does and registers it for disposal,
        /// so it relies on every provider being castable to IDisposable.
        /// </summary>
        private TEvent Events<TEvent>(object control)
        {
            TEvent events = ComStandIn.Events<TEvent>(control);
            this.providers.Add((IDisposable) events);
            return events;
        }

        public void Dispose()
        {
            // List.ForEach disposes providers in creation order, and an exception from one Dispose
            // stops the rest.
            this.providers.ForEach(provider => provider.Dispose());
        }

        [Fact]
        public void NodeListEventsReachTheirHandlersAndTheConnectionGoesWithTheLastOne()
        {
            NodeListBox box = new NodeListBox();
            __NodeListBox_Event events = Events<__NodeListBox_Event>(box);
            var received = new List<string>();
            __NodeListBox_OnlstNodeClickedEventHandler click = () => received.Add("click");
            __NodeListBox_OnErrorEventHandler error = (ref string source, ref int number, ref string message) =>
            {
                received.Add(source + " " + number + " " + message);
                number = 0;
                message = "handled";
            };
            events.OnlstNodeClicked += click;
            events.OnError += error;

            string errSource = "NodeList", errMessage = "node not found";
            int errNumber = 91;
            // The events are raised in order, so received should read click first, then the error
            // text.
            ComStandIn.Raise<__NodeListBox>(box, sink => sink.OnlstNodeClicked());
            ComStandIn.Raise<__NodeListBox>(box, sink => sink.OnError(ref errSource, ref errNumber, ref errMessage));

            Assert.Equal(new[] { "click", "NodeList 91 node not found" }, received);
            // The handler set number to 0 and message to "handled", and those writes come back
            // through Raise into these locals.
            Assert.Equal(0, errNumber);
            Assert.Equal("handled", errMessage);

            events.OnlstNodeClicked -= click;
            // After one of the two handlers is removed, one sink is still advised and the
            // connection point is still held.
            Assert.Equal(1, ComStandIn.Sinks(box));
            Assert.NotEqual(0, ComStandIn.PointRefs(box));
            events.OnError -= error;
            // Removing the last handler unadvises the final sink and releases the connection
            // point, so PointRefs drops to 0.
            Assert.Equal(0, ComStandIn.Sinks(box));
            Assert.Equal(0, ComStandIn.PointRefs(box));

            // The next add looks the connection point up again.
            events.OnlstNodeClicked += click;
            // The sink added again receives the click, making a third entry after the two from
            // earlier.
            ComStandIn.Raise<__NodeListBox>(box, sink => sink.OnlstNodeClicked());
            Assert.Equal(3, received.Count);
        }

        [Fact]
        public void SymbolTreeEventsReachOnlyTheirOwnHandler()
        {
            SymbolTreeBox tree = new SymbolTreeBox();
            __SymbolTreeBox_Event events = Events<__SymbolTreeBox_Event>(tree);
            var received = new List<string>();
            events.AfterSymbolSelect += () => received.Add("select");
            events.InputSymbolError += () => received.Add("input");
            events.OnError += (ref string source, ref int number, ref string message) => received.Add("error " + message);

            // The events are raised in a different order than the handlers were added; received
            // follows the raise order, and each event reaches only its own handler.
            ComStandIn.Raise<__SymbolTreeBox>(tree, sink => sink.InputSymbolError());
            ComStandIn.Raise<__SymbolTreeBox>(tree, sink => sink.AfterSymbolSelect());
            string source = "SymbolTree", message = "bad symbol";
            int number = 5;
            ComStandIn.Raise<__SymbolTreeBox>(tree, sink => sink.OnError(ref source, ref number, ref message));

            Assert.Equal(new[] { "input", "select", "error bad symbol" }, received);
        }

        [Fact]
        public void MachineListEventsCarryTheirArguments()
        {
            // The control is created directly from the source interface's GUID rather than through
            // a control class.
            object list = ComStandIn.Control(typeof(__MachineListBox).GUID);
            __MachineListBox_Event events = Events<__MachineListBox_Event>(list);
            var received = new List<string>();
            events.OnlstMachineClick += (ref string name, ref string address) => received.Add(name + "@" + address);
            events.OnError += (ref string source, ref int number, ref string message) => received.Add(source + " " + number + " " + message);

            string machine = "PLC1", address = "127.0.0.1", errSource = "MachineList", errMessage = "offline";
            int errNumber = 7;
            // Both ref strings reach the handler, which joins them with "@".
            ComStandIn.Raise<__MachineListBox>(list, sink => sink.OnlstMachineClick(ref machine, ref address));
            ComStandIn.Raise<__MachineListBox>(list, sink => sink.OnError(ref errSource, ref errNumber, ref errMessage));

            Assert.Equal(new[] { "PLC1@127.0.0.1", "MachineList 7 offline" }, received);
        }

        [Fact]
        public void DataTypeBoxRaisesOnDataTypeChanged()
        {
            object box = ComStandIn.Control(typeof(__DataTypeTextBox).GUID);
            int changes = 0;
            Events<__DataTypeTextBox_Event>(box).OnDataTypeChanged += () => changes++;
            ComStandIn.Raise<__DataTypeTextBox>(box, sink => sink.OnDataTypeChanged());
            Assert.Equal(1, changes);
        }

        [Fact]
        public void NumericUpDownRaisesValueChanged()
        {
            object spinner = ComStandIn.Control(typeof(__NumericUpDown).GUID);
            int changes = 0;
            Events<__NumericUpDown_Event>(spinner).ValueChanged += () => changes++;
            ComStandIn.Raise<__NumericUpDown>(spinner, sink => sink.ValueChanged());
            Assert.Equal(1, changes);
        }

        [Fact]
        public void DisposingTheProviderUnadvisesEverySinkAndReleasesTheConnectionPoint()
        {
            NodeListBox box = new NodeListBox();
            // This provider is not registered through Events, because the test disposes it
            // explicitly below.
            __NodeListBox_Event events = ComStandIn.Events<__NodeListBox_Event>(box);
            int received = 0;
            events.OnlstNodeClicked += () => received++;
            events.OnError += (ref string source, ref int number, ref string message) => received++;

            ((IDisposable) events).Dispose();

            // After Dispose, no sinks and no connection-point references remain, and the raise
            // that follows reaches no handler.
            Assert.Equal(0, ComStandIn.Sinks(box));
            Assert.Equal(0, ComStandIn.PointRefs(box));
            ComStandIn.Raise<__NodeListBox>(box, sink => sink.OnlstNodeClicked());
            Assert.Equal(0, received);
        }

        [Fact]
        public void RemovingAHandlerThatWasNeverAddedChangesNothing()
        {
            object spinner = ComStandIn.Control(typeof(__NumericUpDown).GUID);
            __NumericUpDown_Event events = Events<__NumericUpDown_Event>(spinner);
            int changes = 0;
            // Each lambda is a separate delegate, so removing one that was never added, or one
            // that differs from the added one, removes nothing; one sink stays, and the single
            // raise brings changes to 1.
            events.ValueChanged -= () => changes++;
            events.ValueChanged += () => changes++;
            events.ValueChanged -= () => changes--;
            Assert.Equal(1, ComStandIn.Sinks(spinner));
            ComStandIn.Raise<__NumericUpDown>(spinner, sink => sink.ValueChanged());
            Assert.Equal(1, changes);
        }

        [Fact]
        public void SubscribingOnAControlWithoutTheSourceInterfaceThrowsToTheCaller()
        {
            object box = ComStandIn.Control(typeof(__DataTypeTextBox).GUID);
            // Creating the provider succeeds; the mismatch only appears on the first add, when the
            // provider looks up a connection point for the NumericUpDown source interface on a
            // control that serves only DataTypeTextBox.
            __NumericUpDown_Event events = Events<__NumericUpDown_Event>(box);
            Assert.ThrowsAny<COMException>(() => events.ValueChanged += () => { });
            // The failed subscription leaves no sink advised.
            Assert.Equal(0, ComStandIn.Sinks(box));
        }

        [Fact]
        public void AProviderOverAnObjectThatIsNoConnectionPointContainerThrows()
        {
            // Activator.CreateInstance in ComStandIn.Events wraps the constructor's exception, so
            // the InvalidCastException from treating a plain object as a connection point
            // container arrives as the inner exception.
            var error = Assert.Throws<TargetInvocationException>(() => Events<__NodeListBox_Event>(new object()));
            Assert.IsType<InvalidCastException>(error.InnerException);
        }
    }
}
